// Stand-in for the GoogleMobileAds package (not the package itself): the ads that AdsManager1
// loads and shows. A load succeeds at once, save a rewarded video asked for with no ad unit id.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

		public void LoadAd(AdRequest request) { Engine.Say("banner view shown at the " + position); }

		public void Hide() { Engine.Say("banner view hidden"); }
	}

	public class InterstitialAd
	{
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// Shows a loaded ad until the player closes it; it stays unloaded until the next LoadAd.
		/// </summary>
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Engine.Say("interstitial ad shown");
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; private set; }
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		bool loaded;

		static RewardBasedVideoAd() { Reset(); }

		internal static void Reset() { Instance = new RewardBasedVideoAd(); }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded)
				Raise(OnAdLoaded, EventArgs.Empty);
			else
				Raise(OnAdFailedToLoad, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// Plays a loaded video to its end and rewards; it stays unloaded until the next LoadAd.
		/// </summary>
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Engine.Say("rewarded video ad played");
			Raise(OnAdOpening, EventArgs.Empty);
			Raise(OnAdStarted, EventArgs.Empty);
			Raise(OnAdRewarded, new Reward { Type = "Reward", Amount = 1 });
			Raise(OnAdClosed, EventArgs.Empty);
		}

		void Raise<T>(EventHandler<T> handler, T args)
		{
			if (handler != null)
				handler(this, args);
		}
	}
}
