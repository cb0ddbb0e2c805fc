/*
 * Checks the first start's flags and intro, and when ad lines appear in the log, comparing against
 * counts taken before each step so that lines from earlier loads don't count. Host.Boot is called
 * directly where the flags the game sets itself on a first start are under test.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class StartAndAdsTests : Play {
	[Fact]
	public void FirstStartSetsFlagsRunsTheIntroAndShowsAds () {
		Host.Boot ();
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME));
		Assert.True (PlayerPrefs.HasKey (AppConstants.UNLOCK_ALL) && PlayerPrefs.HasKey (AppConstants.UNLOCK_ALL_FLAVOURS));
		// UNLOCK_REMOVEADS is read with a default of true, so false here proves the first start
		// stored it as false rather than leaving it unset.
		Assert.False (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL) || PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS) || PlayerPrefsX.GetBool (AppConstants.UNLOCK_REMOVEADS, true));
		Host.RunFor (3.5f);
		Assert.Equal (-2f, Find ("midIcecream").transform.localPosition.y, 3);
		Assert.Equal (0.45f, Find ("1").transform.localPosition.y, 3);
		Assert.Equal (1, Count ("Ads: banner shown"));
		Assert.Equal (1, Count (Interstitial));

		PlayerPrefsX.SetBool (AppConstants.UNLOCK_ALL_FLAVOURS, true);
		Host.Boot (false);
		Assert.True (PlayerPrefsX.GetBool (AppConstants.UNLOCK_ALL_FLAVOURS));
	}

	[Fact]
	public void EveryScreenShowsItsAdWhileAdsAreNotRemoved () {
		Boot ();
		Assert.Equal ("Ads: banner shown", Host.Log.Find (l => l.StartsWith ("Ads: banner s")));
		// The live counts are compared again at the end, so moving between screens must leave
		// exactly as many banner and interstitial objects as the boot made.
		int shown = Count (Interstitial), banners = BannerView.Live, interstitials = InterstitialAd.Live;
		Go (2);
		Go (6);
		Go (3);
		Host.Tap ("nextBtn");
		Engine.Frame ();
		Assert.Equal (shown + 3, Count (Interstitial));
		Assert.Equal (1, Count ("AppLovin: interstitial shown"));
		Host.Tap ("replayBtnPressed");
		Assert.Equal (shown + 4, Count (Interstitial));
		Engine.Frame ();
		Assert.Equal (shown + 5, Count (Interstitial));
		Assert.Equal (new[] { banners, interstitials }, new[] { BannerView.Live, InterstitialAd.Live });
	}

	[Fact]
	public void RemovedAdsHideTheBannerAndNoScreenShowsAds () {
		Boot ();
		PlayerPrefsX.SetBool (AppConstants.UNLOCK_REMOVEADS, true);
		Engine.Frame ();
		Assert.Equal (1, Count ("Ads: banner hidden"));

		Boot (AppConstants.UNLOCK_REMOVEADS);
		Host.RunFor (1);
		Go (2);
		Go (6);
		Go (3);
		Host.Tap ("nextBtn");
		Engine.Frame ();
		Host.Tap ("replayBtnPressed");
		Host.RunFor (1);
		Assert.Empty (Host.Exceptions);
		Assert.DoesNotContain (Host.Log, l => l.StartsWith ("Ads:") || l.StartsWith ("AppLovin:"));
	}
}
