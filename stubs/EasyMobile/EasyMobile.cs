// Stand-in for the EasyMobile package (not the package itself): ads and the native share sheet,
// with only the members that the scripts call. What a player would see is printed as one line.
using System;
using UnityEngine;

namespace EasyMobile
{
	public enum BannerAdPosition { Bottom }

	public enum BannerAdSize { Banner }

	public enum RewardedAdNetwork { Default }

	public enum AdLocation { Default }

	public static class AdManager
	{
		public static event Action<RewardedAdNetwork, AdLocation> RewardedAdCompleted;

		public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size)
		{
			Engine.Say("banner ad shown at the " + position);
		}

		public static void HideBannerAd() { Engine.Say("banner ad hidden"); }

		public static void ShowInterstitialAd() { Engine.Say("interstitial ad shown"); }

		/// <summary>
		/// Plays the video to its end, then raises RewardedAdCompleted.
		/// </summary>
		public static void ShowRewardedAd()
		{
			Engine.Say("rewarded video ad played");
			if (RewardedAdCompleted != null)
				RewardedAdCompleted(RewardedAdNetwork.Default, AdLocation.Default);
		}

		internal static void Reset() { RewardedAdCompleted = null; }
	}

	public static class MobileNativeShare
	{
		public static void ShareURL(string url, string subject)
		{
			Engine.Say("share sheet opens: " + url.Replace("\n", " "));
		}
	}
}
