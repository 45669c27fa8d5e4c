/*
 * Keeps one scene-wide ad manager for the Google Mobile Ads SDK. Awake sets the static Instance
 * and initializes the SDK. Start hooks the rewarded-video events and preloads an interstitial and
 * a rewarded video, and ShowAd is the entry point other code calls. Interstitial and rewarded ads
 * reload themselves after they close, while the banner is only created when ShowAd(Banner) asks
 * for it. Rewards reach the rest of the game through the static OnRewardReceive delegate.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using Stores;

public class GoogleMgr : MonoBehaviour {

	public static GoogleMgr Instance;

	private RewardBasedVideoAd rewardBasedVideo;
	private InterstitialAd Interstitial;
	private BannerView bannerView;
	private BannerView mBanner;

	/// <summary>
	/// Listeners subscribe here; when no one has subscribed, DispatchOnRewardReceive raises
	/// nothing.
	/// </summary>
	public static System.Action OnRewardReceive;
	public static void DispatchOnRewardReceive()
	{
		if(OnRewardReceive != null)
		{
			OnRewardReceive();
		}
	}

	public enum AdType
	{
		Banner,
		Interstial,
		RewardAd
	}

	public void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else if (Instance != this)
		{
			Destroy (gameObject);
		}

		string app_id = (Application.platform == RuntimePlatform.Android) 
			? "YOUR_ADMOB_APP_ID" 
			: "YOUR_ADMOB_APP_ID";

		MobileAds.Initialize(app_id);
	}

	// Use this for initialization
	void Start () {

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// The handlers are attached once here; each later RequestRewardAd only reloads this same
		// shared object.
		rewardBasedVideo.OnAdRewarded += HandleRewardReceived;
		rewardBasedVideo.OnAdClosed += HandleRewardClosed;

		RequestIntertialAd ();
		RequestRewardAd ();
	}

	void RequestBanner()
	{
		string banner_id = (Application.platform == RuntimePlatform.Android) 
            ? "YOUR_BANNER_AD_UNIT_ID" 
            : "YOUR_BANNER_AD_UNIT_ID";

		// Clean up banner ad before creating a new one.
		if (bannerView != null)
		{
			bannerView.Destroy();
		}

		// Banner Ad
		bannerView = new BannerView(banner_id, AdSize.Banner, AdPosition.Bottom);

		AdRequest request = new AdRequest.Builder().Build ();
		bannerView.LoadAd(request);
	}

	void RequestIntertialAd()
	{
		string inter_id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		Interstitial = new InterstitialAd (inter_id);
        // Each call builds a new InterstitialAd, so the close handler is attached to that new
        // object; HandleInterClose then destroys it and requests the next one.
        Interstitial.OnAdClosed += HandleInterClose;
        AdRequest request = new AdRequest.Builder ().Build ();
		Interstitial.LoadAd (request);
	}

    public void HandleInterClose(object sender, EventArgs args)
    {
        Interstitial.Destroy();
        RequestIntertialAd();
    }
    
	void RequestRewardAd()
	{
		string reward_id = (Application.platform == RuntimePlatform.Android) 
			? "YOUR_REWARDED_AD_UNIT_ID"
			: "YOUR_REWARDED_AD_UNIT_ID";
		
		AdRequest request = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd(request, reward_id);
	}	

	public void HandleRewardReceived(object sender, EventArgs args)
	{
		DispatchOnRewardReceive();
	}

	public void HandleRewardClosed(object sender, EventArgs args)
	{
		RequestRewardAd (); 
	}

	public void ShowAd(AdType type)
	{
		switch (type)
		{
			case AdType.Banner :
				// Each call destroys any previous banner and loads a fresh one at the bottom of
				// the screen.
				RequestBanner ();
				bannerView.Show ();
				break;

			case AdType.Interstial :
				if (Interstitial.IsLoaded ())
				{
					Interstitial.Show ();
				}
				else
				{
					// A call that finds the ad not loaded shows nothing, drops that ad and starts a
					// new load. A later call may then show it.
					Interstitial.Destroy ();
					RequestIntertialAd ();
				}
				break;

			case AdType.RewardAd :
				if (rewardBasedVideo.IsLoaded ())
				{
					rewardBasedVideo.Show ();
				}
				else
				{
					// Nothing is shown when the video is not ready; this request lets a later call
					// show it.
					RequestRewardAd ();
				}
				break;

			default : break;
		}
			
	}

	/// <summary>
	/// bannerView is only assigned in RequestBanner, so this expects a banner to have been shown
	/// first.
	/// </summary>
	public void DestoryBanner()
	{
		bannerView.Destroy();
	}
}
