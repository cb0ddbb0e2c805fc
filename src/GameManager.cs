/*
 * Keeps game-wide choices and flags in one lazily created object reached through Instance, so
 * values set in one scene can be read in later ones. Two coroutines drive iTween moves: one swings
 * a particle object between two points, the other shows a character while Scene1's buttons are
 * disabled. This class is not a MonoBehaviour, so a MonoBehaviour must run these coroutines with
 * StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class GameManager {
	private static GameManager instance;
    public int sceneNo;
    public string CandySelected;
    public int candyShapeSelected;
    public Vector3 objInitialpos;
	public bool isComeFromGameplay=false;
	public int selectedFlavour = 0;
    public int selectedMeat = 0;
	public int AdToggle;
	public bool isAdInialize;
	public int Arrcount=0;
	public bool isChickenBroth=false;
	public Color colorSelected;
	public int ItemSelected;
	public int selectedMould=2;
	private GameManager(){}
	public static GameManager Instance
	{
		get
		{
			// The object is created on first access and then kept by the static field.
			if (instance==null)
			{
				instance=new GameManager();
			}
			return instance;
		}
	}
	public IEnumerator particleFunc(GameObject particles)
	{
		iTween.MoveTo(particles,iTween.Hash("x",-1.91f, "y",-6.83f, "time",1f,"easeType","linear"));
		// Each move lasts 1 second but the wait is only 0.6 seconds, so the next MoveTo starts
		// before the last one ends.
		yield return new WaitForSeconds(0.6f);
		iTween.MoveTo(particles,iTween.Hash("x",5.53f, "y",0.61f, "time",1f,"easeType","linear"));
		yield return new WaitForSeconds(0.6f);
		iTween.MoveTo(particles,iTween.Hash("x",-1.91f, "y",-6.83f, "time",1f,"easeType","linear"));

	}
	public IEnumerator showDialgue()
	{
		// The same array is re-enabled at the end, so buttons added under Scene1 in the meantime
		// are left untouched.
		tk2dButton[] buttons = GameObject.Find("Scene1").GetComponentsInChildren<tk2dButton>();
		foreach (tk2dButton button in buttons) {
			button.enabled=false;
		}
		GameObject.Find("blacksheet").GetComponent<SpriteRenderer>().enabled=false;
		// The collider stays on while the sprite is hidden, so the sheet blocks clicks without
		// being seen.
		GameObject.Find("blacksheet").GetComponent<BoxCollider>().enabled=true;
		iTween.MoveTo(GameObject.Find("Character"),iTween.Hash("y",-1.66f,"time",1f,"easeType",iTween.EaseType.spring));
		yield return new WaitForSeconds(5f);
		GameObject.Find("blacksheet").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("blacksheet").GetComponent<BoxCollider>().enabled=false;
		iTween.MoveTo(GameObject.Find("Character"),iTween.Hash("x",-16.61f,"time",0.4f,"easeType","linear"));
		yield return new WaitForSeconds(1f);
		// islocal makes these coordinates relative to the parent.
		iTween.MoveTo(GameObject.Find("Character"),iTween.Hash("x",0.1226158f, "y",9.17f,"islocal",true,"time",0.1f,"easeType","linear"));	
		
		foreach (tk2dButton button in buttons) {
			button.enabled=true;
		}
	}
}
