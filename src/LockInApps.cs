/*
 * On first run the flag reads as its false default. The flag is then set, and all three unlock
 * flags are stored as false.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (!PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME, false)) {
			PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);

			PlayerPrefsX.SetBool (AppConstants.UNLOCK_ALL, false);
			PlayerPrefsX.SetBool (AppConstants.UNLOCK_ALL_FLAVOURS, false);
			PlayerPrefsX.SetBool (AppConstants.UNLOCK_REMOVEADS, false);

		}

	}
	
}
