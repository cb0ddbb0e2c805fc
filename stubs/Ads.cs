// Stand-ins for Google Mobile Ads (GoogleMobileAds.Api) and the AppLovin SDK: they keep and print
// what is loaded, shown and hidden; nothing goes to the network.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		readonly string adUnitId;
		bool loaded, shown;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			Debug.Log ("Ads: banner " + adUnitId + " loaded");
		}

		public void Show () {
			Set (true);
		}

		public void Hide () {
			Set (false);
		}

		void Set (bool visible) {
			if (loaded && shown != visible) {
				shown = visible;
				Debug.Log ("Ads: banner " + (visible ? "shown" : "hidden"));
			}
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			Debug.Log ("Ads: interstitial " + adUnitId + " loaded");
		}

		public void Show () {
			if (loaded) {
				Debug.Log ("Ads: interstitial shown");
			}
		}
	}
}

public class AppLovin {
	static bool initialized;

	public static void InitializeSdk () {
		initialized = true;
		Debug.Log ("AppLovin: SDK initialized");
	}

	public static void ShowInterstitial () {
		if (initialized) {
			Debug.Log ("AppLovin: interstitial shown");
		}
	}
}
