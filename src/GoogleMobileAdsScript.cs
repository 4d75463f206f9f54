using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class GoogleMobileAdsScript : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	public bool CofreG;

	public void Start()
	{

		string appId = "YOUR_ADMOB_APP_ID";

		// Initialize the Google Mobile Ads SDK.
		MobileAds.Initialize(appId);

		rewardBasedVideo = RewardBasedVideoAd.Instance;

		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
	}

	public void RequestBanner()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId ="YOUR_ANDROID_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Clean up banner before reusing
		if (bannerView != null)
		{
			bannerView.Destroy();
		}

		// Create an instance of a banner view first.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a banner ad.
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

	}

	// Destroys the banner.
	public void DestroyBanner()
	{
		if (bannerView != null)
		{
			bannerView.Destroy();
		}
	}

	public void RequestInterstitial()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif


		// Clean up interstitial before using it
		if (interstitial != null)
		{
			interstitial.Destroy();
		}

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void RequestRewardBasedVideo()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_REWARDED_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}

	// Shows the ad.
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet");
		}
	}

	// Shows the ad.
	public void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			print("Reward based video ad is not ready yet");
		}
	}



	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print(
			"HandleRewardBasedVideoFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoClosed event received");

	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print(
			"HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString() + " " + type);

		if (CofreG) {
			FindObjectOfType<ControlTienda> ().CofreRecompensa ();



		} else {
			FindObjectOfType<ControlInter> ().ContVideo ();

		}
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}
}
