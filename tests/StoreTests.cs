/*
 * Exercises the store scene, level 6, through its buttons. Market.Paid holds the product IDs
 * treated as paid, and Play's constructor empties it before each test, so every test starts with
 * nothing paid.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : Play {
	[Fact]
	public void StoreOpensWithAnAdAndGoesBackWhereItCameFrom () {
		Boot ();
		int shown = Count (Interstitial);
		Host.Tap ("storeBtn");
		Engine.Frame ();
		Assert.Equal (6, Application.loadedLevel);
		Assert.Equal (shown + 1, Count (Interstitial));
		Host.Tap ("backBtn");
		Assert.Equal (1, Application.loadedLevel);
		Go (2);
		Host.Tap ("Levels", 10);
		Host.Tap ("backBtn");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing () {
		Boot ();
		Go (6);
		for (int i = 1; i <= 4; i++) {
			Host.Tap ("buyItem", i);
		}
		Assert.True (Find ("btnClick").GetComponent<AudioSource> ().isPlaying);
		// Four taps log only three purchase starts, in this order; Substring(25) drops the
		// 25-character "OnMarketPurchaseStarted: " prefix.
		Assert.Equal (new[] { "all_flavours", "remove_ads", "unlock_all" }, Host.Log.FindAll (l => l.StartsWith ("OnMarketPurchaseStarted: ")).ConvertAll (l => l.Substring (25)));
		Assert.Equal (3, Host.Log.FindAll (l => l.EndsWith (" not paid")).Count);
		Assert.False (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL) || PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS) || PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS));
	}

	[Fact]
	public void PaidPurchasesGrantWhatEachItemNames () {
		Market.Paid.UnionWith (Host.PurchaseIDs);
		// Columns follow UNLOCK_ALL, UNLOCK_ALL_FLAVOURS and UNLOCK_REMOVEADS: item 1 grants
		// flavours, item 2 removes ads and item 3 grants all three. Boot inside the loop clears
		// PlayerPrefs, so each item's grants are seen alone.
		bool[][] granted = { new[] { false, true, false }, new[] { false, false, true }, new[] { true, true, true } };
		for (int i = 1; i <= 3; i++) {
			Boot ();
			Go (6);
			Host.Tap ("buyItem", i);
			Assert.Equal (granted[i - 1], new[] { PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL), PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS), PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS) });
		}
	}

	[Fact]
	public void RestoreGrantsOnlyWhatIsPaid () {
		Boot ();
		Host.Tap ("resstoreBtn");
		Assert.False (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS));
		Market.Paid.Add ("all_flavours");
		Host.Tap ("resstoreBtn");
		Assert.True (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS));
	}
}
