// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api). There is no ad network: LoadAd makes
// an ad loaded and says so; Show plays out its events and leaves it unloaded.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	// What the banner, the interstitial and the rewarded video share.
	public class Ad
	{
		// Without a network nothing fails to load or leaves the app: those two events are never raised.
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded;

		protected void Load()
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		protected void Play(Action whileOpen)
		{
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			whileOpen();
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() => loaded = false;
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) => Load();
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => Load();
		public void Show() => Play(() => { });
	}

	public class RewardBasedVideoAd : Ad
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) => Load();

		public void Show() => Play(() =>
		{
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
		});
	}
}
