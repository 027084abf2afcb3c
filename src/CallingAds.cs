using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class CallingAds : MonoBehaviour {

	private static CallingAds instance = null;
	public static CallingAds Instance{
		get{return instance;}	
	}

	private InterstitialAd interstitial;
	private bool showAdsOnce = true;
	private bool loadAdsOnce = true;

	void Awake(){
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);	
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Application.loadedLevelName == "GameOver")
		{
			if(interstitial.IsLoaded() && showAdsOnce == true)
			{
				CallForAds();
				loadAdsOnce = true;
			}
		}

		if(Application.loadedLevelName != "GameOver")
		{
			if(loadAdsOnce == true)
			{
				#if UNITY_ANDROID
				string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
				#elif UNITY_IPHONE
				string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
				#else
				string adUnitId = "unexpected_platform";
				#endif
				
				// Initialize an InterstitialAd.
				this.interstitial = new InterstitialAd(adUnitId);
				
				// Register for ad events.
				this.interstitial.AdLoaded += HandleInterstitialLoaded;
				this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
				this.interstitial.AdOpened += HandleInterstitialOpened;
				this.interstitial.AdClosing += HandleInterstitialClosing;
				this.interstitial.AdClosed += HandleInterstitialClosed;
				this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

				AdRequest request = new AdRequest.Builder().Build();

				this.interstitial.LoadAd(request);

				showAdsOnce = true;
				loadAdsOnce = false;
			}
		}
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	private void CallForAds()
	{
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show();
			showAdsOnce = false;
		}
	}

	void OnApplicationQuit()
	{
		interstitial.Destroy();
	}

	#region Intersitital ad callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		interstitial.Destroy();
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion

}
