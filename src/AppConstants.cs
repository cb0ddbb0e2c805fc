/*
 * Names the PlayerPrefsX keys under which the first-run flag and each purchased unlock are stored
 * as booleans.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	public const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

	public const string IS_FIRST_TIME = "isFirstTime";
	public const string UNLOCK_ALL = "UNLOCK_ALL";
	public const string UNLOCK_ALL_FLAVOURS = "UNLOCK_ALL_FLAVOURS";
	public const string UNLOCK_REMOVEADS = "UNLOCK_REMOVEADS";

}
