/*
 * Pays out rewards after rewarded video ads. Each public trigger records the reward kind in
 * WATCH_VIDEO_CALL (1 coins, 2 continue, 3 double cash) and arms VIDEO_COMPLETE_CHECK before
 * showing the ad. The completion handler, subscribed in Start, consumes both flags and applies
 * that reward.
 */
using UnityEngine;

using EasyMobile;

public class Video_ADS_Call : MonoBehaviour {



	// Use this for initialization
	void Start () {
		AdManager.RewardedAdCompleted += RewardedAdCompletedHandler;
	}

	// The event is static, so a destroyed copy lets go of it.
	void OnDestroy () {
		AdManager.RewardedAdCompleted -= RewardedAdCompletedHandler;
	}
	
	void RewardedAdCompletedHandler (RewardedAdNetwork network, AdLocation location)
	{
   		// The armed flag ignores completions not started by the triggers below. It is cleared
   		// first, so one ad pays out at most once.
   		if(PlayerPrefs.GetFloat("VIDEO_COMPLETE_CHECK") == 1)
        {
			PlayerPrefs.SetFloat("VIDEO_COMPLETE_CHECK", 0);
			if(PlayerPrefs.GetFloat("WATCH_VIDEO_CALL") == 1)
			{
				PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 0);
                // Kind 1 adds 500 coins, so 1000 becomes 1500. Kinds 2 and 3 call PlayArea on
                // "RCCCanvas" only if that object is found.
                PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + 500);
            }
			else if(PlayerPrefs.GetFloat("WATCH_VIDEO_CALL") == 2)
			{
				PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 0);
				GameObject canvas = GameObject.Find("RCCCanvas");
                if (canvas) { canvas.GetComponent<PlayArea>().Watch_Video_Continue_Car(); }
            }
			else if(PlayerPrefs.GetFloat("WATCH_VIDEO_CALL") == 3)
			{
				PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 0);
				GameObject canvas = GameObject.Find("RCCCanvas");
                if (canvas) { canvas.GetComponent<PlayArea>().BT_DoubleCash(); }           
            }

		}
		
	}

    void Update()
	{

	}
	
	public void Video_To_FreeCoin()
	{
		PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 1);
		PlayerPrefs.SetFloat("VIDEO_COMPLETE_CHECK", 1);
        AdManager.ShowRewardedAd();
        
    }
		
	public void Video_To_Countinue_Level()
	{
		PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 2);
		PlayerPrefs.SetFloat("VIDEO_COMPLETE_CHECK", 1);
        AdManager.ShowRewardedAd();
    }

	public void Video_To_DoubleCash()
	{
		PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 3);
		PlayerPrefs.SetFloat("VIDEO_COMPLETE_CHECK", 1);
        AdManager.ShowRewardedAd();
    }


}
