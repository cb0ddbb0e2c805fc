/*
 * Runs a menu screen. On start it slides the logo, decorations, central item and controls in with
 * staggered spring tweens, and a coroutine then scales three cups in turn. If the remove-ads flag
 * is unset it sets up ads and shows a banner and an interstitial. The play button tweens items
 * off-screen, and the end of that tween loads scene 2. Other buttons open web pages, restore
 * purchases or load scene 6.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class game : MonoBehaviour
{
	private AudioSource thisAudio;
	public GameObject[] scenes;
	public GameObject controlBtn;

	private string folder = "frame dumps";
	
	private float xPos;
	private int rot,rot2;
	private int tempFileCount = 0;
	private int frameCount;



	void Start()
	{
		thisAudio = GetComponent<AudioSource>();
		
		// Delays run from 0.5s to 2.5s so the elements spring in one after another; "islocal"
		// makes each target a local-space coordinate.
		iTween.MoveTo(GameObject.Find("logo"), iTween.Hash("x", 0.07336092f, "time", 1f, "islocal", true, "delay", 0.5f,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));
		iTween.MoveTo(GameObject.Find("1"), iTween.Hash("y", 0.45f, "time", 1f, "islocal", true,"delay", 1.5f,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));
		iTween.MoveTo(GameObject.Find("1 (3)"), iTween.Hash("x", -0.78f, "time", 1f, "islocal", true,"delay", 1.8f,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));
		// -600/300 evaluates to -2.0.
		iTween.MoveTo(GameObject.Find("midIcecream"), iTween.Hash("y", -600.0f/300.0f, "time", 1f, "islocal", true, "delay", 2f,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));
		iTween.MoveTo(GameObject.Find("Controls"), iTween.Hash("y", 39.2f, "time", 1f, "islocal", true,"delay", 2.5f,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));
		
		// Runs alongside the entry tweens; its first 4.5s wait starts after the last entry tween
		// (2.5s delay plus 1s) has ended.
		StartCoroutine(icecreamScaleUp());



		GameManager.Instance.sceneNo = 1;

		// Ads are initialised and shown only while the purchase flag is false.
		if (!PlayerPrefsX.GetBool ("UNLOCK_REMOVEADS")) {
		
						adsManager.Instance.intializeAllAds ();
						adsManager.Instance.visibleAdmob ();
						adsManager.Instance.showAdmobIntertitial ();
				}


  

	}

	void Update()
	{
		// Checked every frame so the banner is hidden if the flag turns true while this screen is
		// open.
		if (PlayerPrefsX.GetBool ("UNLOCK_REMOVEADS")) {
			adsManager.Instance.hideAdmob();
		}
	}
	private void stopWheels()
	{
		GameObject.Find("tye1").GetComponent<rotateSomething>().enabled = false;
		GameObject.Find("tye2").GetComponent<rotateSomething>().enabled = false;
	}
	private void nextScene()
	{
		
		xPos = 0.0f;
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", xPos, "time", 1.0f,  "easeType", "spring","onComplete", "PlayEffect", "oncompletetarget", transform.gameObject));
		
		
	}
	
	
	
	
	
	private void PlayEffect()
	{}
	
	
	public void PlayPressed()
	{
		thisAudio.Play();
		controlBtn.SetActive(false);

		// iTween calls nextLevel by name on this object when this 1-second tween ends, so the
		// scene change waits for the exit animation; 411/300 is 1.37.
		iTween.MoveTo(GameObject.Find("midIcecream"), iTween.Hash("y", 411.0f/300.0f, "time", 1f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce,"onComplete", "nextLevel", "oncompletetarget", transform.gameObject));
		iTween.MoveTo(GameObject.Find("logo"), iTween.Hash("y", -813.0f/300.0f, "time", 1f, "islocal", true,"easeType", iTween.EaseType.spring,"onComplete", "", "oncompletetarget", transform.gameObject));

		
	}

	private void nextLevel()
	{
		// Loads build index 2.
		Application.LoadLevel(2);
	}

	public void gameBTN()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.exampledev.egg.catcher");
	}

	public void moreFunPressed()
	{
		thisAudio.Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDev");
	}
	public void resstoreBtn()
	{
		Soomla.Store.SoomlaStore.RestoreTransactions();
	}
	public void likeusBtn()
	{
		thisAudio.Play();
		Application.OpenURL("https://www.facebook.com/exampleDev/?fref=ts");
		
	}

	public IEnumerator icecreamScaleUp()
	{
		// The logo's moveleftAndRight component is enabled at once, before the first wait.
		GameObject.Find("logo").GetComponent<moveleftAndRight>().enabled = true;
		yield return new WaitForSeconds(4.5f);
		// Cups start 0.5s apart with different durations: (2) ends at 5.3s, (1) at 6.1s, (3) at
		// 6.5s after the coroutine starts.
		iTween.ScaleTo(GameObject.Find("PopcornCup (2)"), iTween.Hash( "x", 1f, "y", 0.9f,"time", 0.8f, "easeType", "linear","onComplete", "", "oncompletetarget", transform.gameObject));		
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("PopcornCup (1)"), iTween.Hash("x", 1f, "y", 0.9f,"time", 1.1f, "easeType", "linear","onComplete", "", "oncompletetarget", transform.gameObject));
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("PopcornCup (3)"), iTween.Hash("x", 1f, "y", 0.9f,"time", 1f, "easeType", "linear","onComplete", "", "oncompletetarget", transform.gameObject));


	}

	public void storeBtn()
	{

			// Loads build index 6 directly, without the button sound.
			Application.LoadLevel(6);
		}
	}
