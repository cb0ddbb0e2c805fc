// Helpers for the tests: each test starts the game through the host, as the example does.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {
	protected Play () {
		Market.Paid.Clear ();
	}

	/// <summary>A first start into the title, or with flags a later start with those set.</summary>
	protected static void Boot (params string[] flags) {
		PlayerPrefs.DeleteAll ();
		foreach (string flag in flags.Append (AppConstants.IS_FIRST_TIME)) {
			PlayerPrefsX.SetBool (flag, true);
		}
		Host.Boot (flags.Length == 0);
	}

	/// <summary>Loads a scene as Application.LoadLevel does and runs its first frame.</summary>
	protected static void Go (int level) {
		Application.LoadLevel (level);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>Runs frames until done holds, for at most the given time.</summary>
	protected static bool Within (float seconds, Func<bool> done) {
		for (float t = 0; t < seconds && !done (); t += Engine.FrameTime) {
			Engine.Frame ();
		}
		return done ();
	}

	protected static int Count (string line) {
		return Host.Log.Count (l => l == line);
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static string Sprite (string name) {
		return Find (name).GetComponent<tk2dSprite> ().CurrentSprite.name;
	}

	protected static bool ButtonsOn () {
		return Find ("Scene1").GetComponentsInChildren<tk2dButton> ().All (b => b.enabled);
	}

	protected const string Interstitial = "Ads: interstitial shown";
}
