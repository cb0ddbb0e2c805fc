using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// This is a plain lazily created singleton, not a MonoBehaviour, so Unity never calls its Start or
/// Update.
/// </summary>
public class adsManager{
	
	private static adsManager instance;
	
	private BannerView banner;
	private InterstitialAd interstitial;

	private adsManager()
	{
	}

	public static adsManager Instance
	{
		get 
		{
			if (instance == null) 
			{
				instance = new adsManager();
			}
			return instance;

		}
                            
	}

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}



	/// <summary>
	/// Call this before any show or hide method, because those use the objects created here.
	/// </summary>
	public void intializeAllAds()
	{
		RequestAdmob ();
		RequestInterstitial ();
		initializeAppLovin ();
		
	}

	public void RequestAdmob()
	{
		Debug.Log ("admob is shwoing");

		string id = "ca-app-pub-0000000000000000/0000000000";

		// The banner of an earlier request is destroyed, so that banners don't pile up on screen.
		if (banner != null) banner.Destroy ();
		// Create a 320x50 banner at the top of the screen.
		banner = new BannerView(id, AdSize.Banner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		banner.LoadAd(request);
		banner.Show ();
	}

	public void RequestInterstitial()
	{
		Debug.Log ("admob interstitial is showing");

		string id = "ca-app-pub-0000000000000000/1111111111";
		// As with the banner, the previous interstitial is destroyed before it is replaced.
		if (interstitial != null) interstitial.Destroy ();
		interstitial = new InterstitialAd (id);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);
	}

	public void visibleAdmob()
	{
		// The banner must first have been created by RequestAdmob.
		banner.Show ();
	}
	public void hideAdmob()
	{
		if (banner != null) banner.Hide ();
	}

	/// <summary>
	/// RequestInterstitial must have run first, because it creates the interstitial used here.
	/// </summary>
	public void showAdmobIntertitial()
	{
		// An interstitial that is still loading is shown once it has loaded.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			interstitial.OnAdLoaded += (sender, args) => interstitial.Show ();
		}
	}

	public void showleadBoltIntertitial()
	{

	}//showleadBoltIntertitial



	//app lovin


	private void initializeAppLovin()
	{
		AppLovin.InitializeSdk ();
	}

	public void showAppLovin()
	{
		AppLovin.ShowInterstitial ();
	}


}
