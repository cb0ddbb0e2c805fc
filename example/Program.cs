// Starts the game through the host and plays a round as a player would, printing what the game
// logs, the scenes it loads, the addresses it opens and what the ads and the store answer.
using System;
using UnityEngine;

public static class Program {
	static void Step (string what) {
		Console.WriteLine ("-- " + what);
	}

	public static void Main () {
		Host.Echo = true;
		Step ("start");
		Host.Boot ();
		Host.RunFor (5);
		Console.WriteLine ("first start: UNLOCK_ALL " + PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL) + ", UNLOCK_ALL_FLAVOURS "
			+ PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS) + ", UNLOCK_REMOVEADS " + PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS)
			+ ", isFirstTime " + PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME));
		Console.WriteLine ("midIcecream at local y " + GameObject.Find ("midIcecream").transform.localPosition.y);
	}
}
