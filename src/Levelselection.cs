/*
 * Runs the flavour selection screen. Start sets up shared GameManager state, ads and lock images.
 * Levels stores the pressed button and loads the next scene. unlockItem acts on the button that
 * Levels last stored, so Levels must run before it.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	float xPos;
	int unlockItemNo;

	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.isComeFromGameplay = true;

		iTween.MoveTo (GameObject.Find ("Flavours"), iTween.Hash ("x", 6.52f, "y", 0.58f, "time", 1f, "delay", 5.2f
			, "islocal", true
			, "easeType", iTween.EaseType.easeInOutBounce
			, "onComplete", string.Empty
			, "oncompletetarget", this.gameObject
			)
		);

		StartCoroutine (GameManager.Instance.showDialgue ());

		// Store's back button loads GameManager.Instance.sceneNo, so opening the store from here
		// returns to scene 2.
		GameManager.Instance.sceneNo = 2;

		if (!PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS)) {
			adsManager.Instance.showAdmobIntertitial ();
		}
			
		// With all flavours bought, every object tagged lockimg is deactivated.
		if (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS)) {

			GameObject[] lockimg = GameObject.FindGameObjectsWithTag ("lockimg");
			foreach (GameObject g in lockimg) {
				g.SetActive (false);
			}
		}
		
	}

	public void Levels (int btnNo)
	{
		unlockItemNo = btnNo;

		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		GameManager.Instance.selectedFlavour = btnNo;
		
		// Buttons 7 to 12 need the all-flavours unlock. For example, btnNo 9 with the flag false
		// loads scene 6, and with the flag true loads scene 3.
		if (btnNo == 7 || btnNo == 8 || btnNo == 9 || btnNo == 10 || btnNo == 11 || btnNo == 12) {
			if (!PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS)) {
				Application.LoadLevel (6);
			} else {
				Application.LoadLevel (3);
			}
		} else {
			Application.LoadLevel (3);
		}
		
	}

	public void backBtn ()
	{
		Application.LoadLevel (1);
	}

	public void unlockItem ()
	{
		// This only acts when the stored state is 1. Setting it to 2 makes a repeat call do
		// nothing, and the renderer of the first child of Unlock4, Unlock5 or Unlock6 is hidden.
		if ((unlockItemNo == 4) && (Preferences.Instance.UnlockFlavour1==1)) {
			Preferences.Instance.UnlockFlavour1 = 2;
			GameObject.Find ("Unlock" + unlockItemNo).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		} else if ((unlockItemNo == 5) && (Preferences.Instance.UnlockFlavour2==1)) {
			Preferences.Instance.UnlockFlavour2 = 2;
			GameObject.Find ("Unlock" + unlockItemNo).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		} else if ((unlockItemNo == 6) && (Preferences.Instance.UnlockFlavour3==1)) {
			Preferences.Instance.UnlockFlavour3 = 2;
			GameObject.Find ("Unlock" + unlockItemNo).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		}
	}
}
