// Starts the game through the host and plays a round as a player would, printing what the game
// logs, the scenes it loads, the addresses it opens and what the ads and the store answer.
using System;
using UnityEngine;

public static class Program {
	static void Step (string what) {
		Console.WriteLine ("-- " + what);
	}

	/// <summary>
	/// Pairs the key with PlayerPrefsX.GetBool, which is true only when the stored int is 1, so
	/// each part reads as "name True" or "name False".
	/// </summary>
	static string Flag (string name) {
		return name + " " + PlayerPrefsX.GetBool (name);
	}

	public static void Main () {
		Host.Echo = true;
		Step ("start: the title and its intro");
		// Boot's newInstall defaults to true, so PlayerPrefs start empty and the four flags
		// printed below are the values of a first start.
		Host.Boot ();
		// At 1/60 s a frame this is Ceiling(300 - 0.001) = 300 frames.
		Host.RunFor (5);
		Console.WriteLine ("first start: " + Flag (AppConstants.UNLOCK_ALL) + ", " + Flag (AppConstants.UNLOCK_ALL_FLAVOURS) + ", "
			+ Flag (AppConstants.UNLOCK_REMOVEADS) + ", " + Flag (AppConstants.IS_FIRST_TIME));
		Console.WriteLine ("midIcecream at local y " + GameObject.Find ("midIcecream").transform.localPosition.y);

		Step ("the store: remove the ads, then back");
		Host.Tap ("storeBtn");
		Host.RunFor (1);
		// Market.Paid is never filled in this program, so any purchase that reaches
		// StoreInventory.BuyItem is logged as not paid and nothing is granted.
		Host.Tap ("buyItem", 2);
		Console.WriteLine (Flag (AppConstants.UNLOCK_REMOVEADS));
		Host.Tap ("backBtn");
		Host.RunFor (3.5f);
		Host.Tap ("resstoreBtn");

		Step ("the links");
		Host.Tap ("moreFunPressed");
		Host.Tap ("likeusBtn");
		Host.Tap ("gameBTN");

		Step ("play: the flavour choice");
		Host.Tap ("PlayPressed");
		Host.RunFor (1.5f);
		Host.RunFor (6.5f);
		Host.Tap ("Levels", 9);
		Host.RunFor (1);
		Host.Tap ("backBtn");
		Host.RunFor (6.5f);
		// Send runs no frame, so Levels with 5 and unlockItem are both handled before the single
		// frame that Tap then runs.
		Host.Send ("Levels", 5);
		Host.Tap ("unlockItem");
		Console.WriteLine ("flavour " + GameManager.Instance.selectedFlavour + ", Preferences.UnlockFlavour2 " + Preferences.Instance.UnlockFlavour2);

		Step ("the stove");
		Host.RunFor (6.5f);
		Vector3 bowl = GameObject.Find ("bowl").transform.position;
		for (int i = 0; i < 5; i++) {
			// Item 4 is built at x 12, apart from the others, so it gets 3 s rather than 0.5 s
			// before it is dragged.
			Host.RunFor (i == 4 ? 3 : 0.5f);
			Host.Drag ("item" + i, bowl);
			Host.RunFor (1.5f);
		}
		Host.Tap ("startStove");
		Host.RunFor (9.5f);
		Host.Drag ("item5", bowl);
		Host.RunFor (1.5f);
		for (int round = 1; round <= 3; round++) {
			Host.Tap ("cornBtnPressed");
			Host.RunFor (16);
		}
		Console.WriteLine ("next at local x " + GameObject.Find ("next").transform.localPosition.x);
		Host.Tap ("nextBtn");

		Step ("decorate and eat");
		Host.RunFor (6.5f);
		Host.Tap ("btnSelectionnnnn", 1);
		Host.RunFor (0.5f);
		Host.Tap ("onItemsPresss", 2);
		Host.Tap ("btnSelectionnnnn", 4);
		Host.RunFor (0.5f);
		Host.Tap ("onItemsPresss", 1);
		Vector3 treat = GameObject.Find ("dummyRect").transform.position;
		// The second click, offset by (1, 1), lands at (-3, 1) and stays inside dummyRect's 4 by 4
		// box centred at x -4, which spans x -6 to -2 and y -2 to 2.
		Host.Click (treat);
		Host.Click (treat + new Vector3 (1, 1));
		Console.WriteLine ("toppings placed: " + GameObject.FindGameObjectsWithTag ("custom").Length);
		Host.Tap ("screenshot");
		Host.Tap ("nextBtn");
		Host.RunFor (6.5f);
		Host.Tap ("lickBtn", 3);
		Host.RunFor (2.5f);
		Host.Tap ("lickBtn", 2);
		Host.Click (treat);
		Host.Tap ("eatBtn");
		Host.Tap ("capimage");
		Host.RunFor (2.5f);
		Host.Tap ("replayBtnPressed");
		Host.RunFor (1);
		// Exceptions holds the exception lines logged since Boot cleared it, including those
		// Engine.Invoke logs for script callbacks that threw.
		Step ("done: " + Host.Exceptions.Count + " exceptions");
	}
}
