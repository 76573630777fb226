using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Singleton that owns the interstitial and the rewarded video for the whole session and keeps
/// living across scene loads.
/// </summary>
public class AdsManager1 : MonoBehaviour
{
	#region Public Fields

	public string InterstitialId;
	public string BannerId;
	public string rewardId;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	public RewardBasedVideoAd rewardBasedVideo;

    public int gameoverToShowAd;
	public static AdsManager1 Instance { get; set;}
	public static int gameoverCounter;
	public static bool isLoad;
	public static bool IsReadyAd;
	#endregion

	#region Unity Methods

	void Awake()
	{
			// A second copy destroys itself and stops there, so no ads or subscriptions are doubled.
			if (Instance != null)
			{
				
				Destroy(gameObject);
				return;
			}
			else
			{
				Instance = this;
			}
			
			DontDestroyOnLoad(gameObject);
			
			bannerView = new BannerView(BannerId, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd(createAdRequest());
			
			// The interstitial must exist before LoadVideo, which starts the first load. Its
			// handlers are subscribed once, here.
			interstitial = new InterstitialAd(InterstitialId);
			interstitial.OnAdFailedToLoad += HandleInterStialFailedToLoad;
			interstitial.OnAdClosed += HandleInterStialAdClosed;
			LoadVideo();

			// The rewarded video's handlers are subscribed once, here, before its first load.
			// Get singleton reward based video ad reference.
			this.rewardBasedVideo = RewardBasedVideoAd.Instance;

			// Called when an ad request has successfully loaded.
			this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
			// Called when an ad request failed to load.
			this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
			// Called when an ad is shown.
			this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
			// Called when the ad starts to play.
			this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
			// Called when the user should be rewarded for watching a video.
			this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			// Called when the ad is closed.
			this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
			// Called when the ad click caused the user to leave the application.
			this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

			RequestRewardBasedVideo();
	}

	/// <summary>
	/// Loads a rewarded video; its handlers were subscribed once, in Awake.
	/// </summary>
	public void RequestRewardBasedVideo()
	{
		this.rewardBasedVideo.LoadAd(this.createAdRequest(), rewardId);

		Debug.Log("Relaoding Video...");
	}
	
	
	
	AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}
	
	public void ShowRewardBasedVideo()
	{
		// Showing only when IsLoaded is true; otherwise the call just logs and the player gets
		// nothing.
		if (this.rewardBasedVideo.IsLoaded())
		{
			this.rewardBasedVideo.Show();
		}
		else
		{
			MonoBehaviour.print("Reward based video ad is not ready yet.");
		}
	}
	
	
	public bool isRewardAdLoad() {
		if (rewardBasedVideo.IsLoaded()) {
			return true;
		}
		
		return false;
		
	}
	
	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
	}
	
	/// <summary>
	/// The retry is gated by a stored flag, so only one automatic reload is ever attempted per
	/// install, not per session.
	/// </summary>
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleRewardBasedVideoFailedToLoad event received with message: "
				+ args.Message);
		
		// IsReadyAd is cleared on a failed load and set only in the rewarded handler, so readers
		// see true only after a reward was granted.
		IsReadyAd = false;
		if (PlayerPrefs.GetInt("notLoad", 0) == 0) {
			PlayerPrefs.SetInt("notLoad",1);
			RequestRewardBasedVideo();
		}
	}
	
	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
	}
	
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
	}
	
	/// <summary>
	/// Amount and type come from the ad unit's reward settings; here they are only logged.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		IsReadyAd = true;
		MonoBehaviour.print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
		
	}
	
	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
	}
	void Update() {
	}
	
	/// <summary>
	/// Called again after every close or failed load; it only loads.
	/// </summary>
	public void LoadVideo()
	{
		// Load the interstitial with an empty ad request.
		interstitial.LoadAd(createAdRequest());
	}
	/// <summary>
	/// Reloads ten seconds after a failure, so an offline device does not ask again and again.
	/// </summary>
	public void HandleInterStialFailedToLoad(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
		Invoke("LoadVideo", 10f);
	}
	/// <summary>
	/// An interstitial can be shown only once, so a new load starts as soon as it closes.
	/// </summary>
	public void HandleInterStialAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
		LoadVideo();
	}
	
	
	/// <summary>
	/// Does nothing when no interstitial is loaded yet.
	/// </summary>
	public void ShowVideo()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		
	}

	public void RemoveBanner()
	{
		bannerView.Hide();
	}
	#endregion
}
