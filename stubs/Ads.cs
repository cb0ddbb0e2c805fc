// Stand-ins for Google Mobile Ads (GoogleMobileAds.Api) and the AppLovin SDK: they keep and print
// what is loaded, shown, hidden and destroyed; nothing goes to the network. An interstitial has
// loaded at the end of the frame in which it was asked for; Live counts the ad views not destroyed.
using System;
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
		public static int Live { get; private set; }
		readonly string adUnitId;
		bool loaded, shown, destroyed;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			Live++;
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

		public void Destroy () {
			if (!destroyed) {
				destroyed = true;
				Live--;
				Debug.Log ("Ads: banner destroyed");
			}
		}

		void Set (bool visible) {
			if (loaded && !destroyed && shown != visible) {
				shown = visible;
				Debug.Log ("Ads: banner " + (visible ? "shown" : "hidden"));
			}
		}
	}

	public class InterstitialAd {
		public static int Live { get; private set; }
		public event EventHandler<EventArgs> OnAdLoaded;
		readonly string adUnitId;
		bool loaded, destroyed;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
			Live++;
		}

		public void LoadAd (AdRequest request) {
			Engine.endOfFrame.Add (() => {
				if (!destroyed) {
					loaded = true;
					Debug.Log ("Ads: interstitial " + adUnitId + " loaded");
					OnAdLoaded?.Invoke (this, EventArgs.Empty);
				}
			});
		}

		public bool IsLoaded () {
			return loaded && !destroyed;
		}

		public void Show () {
			if (IsLoaded ()) {
				Debug.Log ("Ads: interstitial shown");
			}
		}

		public void Destroy () {
			if (!destroyed) {
				destroyed = true;
				Live--;
				Debug.Log ("Ads: interstitial destroyed");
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
