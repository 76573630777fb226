/*
 * Checks the branches that the jobs rest on: stored progress, a wheel leaving the bay, refused
 * purchases, reset limits, the rate prompt's answers and a rewarded ad that fails to load. Each
 * test sets PlayerPrefs directly to reach its state quickly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ReturningPlayerKeepsProgress()
	{
		// The base constructor already started the game, so the engine is reset and the prefs are
		// set before a second start; with DEFAULT_VALUES present, the stored 50 gold replaces the
		// first-launch 1000.
		Engine.Reset();
		PlayerPrefs.SetInt("DEFAULT_VALUES", 100);
		PlayerPrefs.SetInt("LVL_NO", 2);
		PlayerPrefs.SetInt("LVL_COMPLETED", 3);
		PlayerPrefs.SetInt("CURRENT_GOLD", 50);
		Player.Start();
		Assert.Equal("50", Get<Text>("Coin_TXT").text);
		Assert.Equal(new[] { true, true, true, false }, new[] { 1, 2, 3, 4 }.Select(i => Get<Button>("LVL_BTN_" + i).interactable));
		Assert.Null(GameObject.Find("Lock_Obj_3"));
		Assert.NotNull(GameObject.Find("Lock_Obj_4"));
		Assert.Null(GameObject.Find("SelectedLvl_Obj_1"));
		Assert.NotNull(GameObject.Find("SelectedLvl_Obj_2"));
		Said();
		Do("tap Main Camera BT_Level_4");
		// A tap on an off button only reports it, and the scene and LVL_NO stay the same.
		Assert.Equal("LVL_BTN_4 is off\n", Said());
		Assert.Equal(new[] { "Splash", "2" }, new[] { SceneManager.ActiveScene, "" + Pref("LVL_NO") });
	}

	[Fact]
	public void WheelLeavingStopsTheCountAndReplayingUnlocksNothing()
	{
		PlayerPrefs.SetInt("LVL_COMPLETED", 3);
		Play(1);
		Do("enter Parking_Bay FL_WHEEL", "enter Parking_Bay FR_WHEEL", "enter Parking_Bay RL_WHEEL", "enter Parking_Bay RR_WHEEL", "wait 2");
		Do("exit Parking_Bay RL_WHEEL", "wait 4");
		// Leaving the bay stops the count, sets the counter to 6 and hides the bar.
		Assert.Equal(6f, LVL_Complete_CHK.counter);
		Assert.Null(GameObject.Find("Complete_Obj_Bar"));
		Assert.False(Get<Canvas>("LVL_Complete_Can").enabled);
		// Leaving and re-entering restarts the full five seconds, so 4.9 seconds later one second
		// still shows and completion waits for the next second.
		Do("enter Parking_Bay RL_WHEEL", "wait 2.5", "exit Parking_Bay RL_WHEEL", "enter Parking_Bay RL_WHEEL", "wait 4.9");
		Assert.Equal("1", Get<Text>("Comp_ParkCount_TXT").text);
		Assert.False(Get<Canvas>("LVL_Complete_Can").enabled);
		Do("wait 1");
		Assert.True(Get<Canvas>("LVL_Complete_Can").enabled);
		Assert.Equal(0f, Get<Image>("Comp_FillBar").fillAmount);
		Assert.Equal(1, Count(Log.ToString(), "Level... Completed...."));
		// Replaying level 1 leaves LVL_COMPLETED at 3.
		Assert.Equal(3, Pref("LVL_COMPLETED"));
	}

	[Fact]
	public void ShopRefusesWithoutCoinsOrPastTheMaximum()
	{
		Canvas notEnough = Get<Canvas>("NotEnough_Can");
		PlayerPrefs.SetInt("CURRENT_GOLD", 200);
		// 200 gold is too little for this upgrade or for colour 3, so the panel opens and nothing
		// is bought.
		Do("tap Main Camera BT_Upgrade_Engine");
		Assert.True(notEnough.enabled);
		Assert.Equal(new[] { 200, 4000 }, new[] { Pref("CURRENT_GOLD"), Pref("CAR_1_ENGINE") });
		Do("tap Main Camera BT_NotEnough_Close", "tap Main Camera BT_Color_3");
		Assert.True(notEnough.enabled);
		Assert.Equal(0, Pref("CAR_1_COLOR_TEXTURE_3"));
		Do("tap Main Camera BT_NotEnough_Close");
		Assert.False(notEnough.enabled);
		PlayerPrefs.SetInt("CURRENT_GOLD", 10000);
		PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT", 10);
		// After the short wait the full slot of 10 turns the button off, and the tap neither buys
		// nor opens the panel.
		Do("wait 0.02", "tap Main Camera BT_Upgrade_Speed");
		Assert.False(Get<Button>("Upgrade_BT_2").interactable);
		Assert.False(notEnough.enabled);
		Assert.Equal(new[] { 10000, 160 }, new[] { Pref("CURRENT_GOLD"), Pref("CAR_1_SPEED") });
		// Reset_Upgrade sets the stats to 3000, 100 and 2500, clears the slot and takes back
		// bought colours.
		Do("tap Main Camera BT_Color_4", "tap Main Camera Reset_Upgrade", "wait 0.02");
		Assert.Equal(new[] { 3000, 100, 2500, 0 }, new[] { "CAR_1_ENGINE", "CAR_1_SPEED", "CAR_1_BRAKE", "CAR_1_COLOR_TEXTURE_4" }.Select(Pref));
		Assert.Equal(0f, PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT"));
		Assert.True(Get<Button>("Upgrade_BT_2").interactable);
		Assert.NotNull(GameObject.Find("ColorPrice_Value_4"));
	}

	[Fact]
	public void CarResetNeedsLowSpeedAndResetsLeft()
	{
		Play(1);
		RCC_CarControllerV3 car = Get<RCC_CarControllerV3>("Car");
		car.transform.position = new Vector3(0, 0, 45);
		car.speed = 20;
		Do("tap RCCCanvas RESET_CAR");
		// At speed 20 the reset is refused and no reset is spent.
		Assert.Equal(45f, car.transform.position.z);
		Assert.Equal(3, Pref("Car_RESET_3TIME"));
		car.speed = 0;
		Do("tap RCCCanvas RESET_CAR", "tap RCCCanvas RESET_CAR", "tap RCCCanvas RESET_CAR", "wait 0.2");
		Assert.Equal(0, Pref("Car_RESET_3TIME"));
		Assert.False(Get<Canvas>("LVL_Failed_Can").enabled);
		// With no resets left, one more tap fails the level.
		Do("tap RCCCanvas RESET_CAR", "wait 0.2");
		Assert.True(Get<Canvas>("LVL_Failed_Can").enabled);
		Do("tap SOUND Video_To_Countinue_Level");
		Assert.False(Get<Canvas>("LVL_Failed_Can").enabled);
		Do("tap RCCCanvas RESET_CAR", "wait 0.2");
		Said();
		// The continue video was already used in this level, so its button is off and the failed
		// panel stays.
		Do("tap SOUND Video_To_Countinue_Level");
		Assert.Equal("WatchVideo_BT is off\n", Said());
		Assert.True(Get<Canvas>("LVL_Failed_Can").enabled);
	}

	[Fact]
	public void RatePromptLaterNeverAndTheLastTrack()
	{
		PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
		Play(10);
		Park();
		Canvas rate = Get<Canvas>("RateUS_Can");
		// Later leaves RATE_CLICK at 0, so the prompt returns; Never sets it to 1, and after that
		// the same counter no longer prompts.
		Do("tap RCCCanvas BT_Next", "tap RCCCanvas BT_RateUS_Later");
		Assert.False(rate.enabled);
		Assert.Equal(0, Pref("RATE_CLICK"));
		PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
		Do("tap RCCCanvas BT_Next");
		Assert.True(rate.enabled);
		Do("tap RCCCanvas BT_RateUS_Never");
		Assert.False(rate.enabled);
		Assert.Equal(1, Pref("RATE_CLICK"));
		PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
		Do("tap RCCCanvas BT_Next");
		// Next on level 10 returns to the menu and leaves LVL_NO at 10.
		Assert.Equal("Splash", SceneManager.ActiveScene);
		Assert.Equal(10, Pref("LVL_NO"));
	}

	[Fact]
	public void FailedRewardedLoadRetriesOncePerInstall()
	{
		// An empty rewardId makes loading fail: the first failure sets notLoad and logs three
		// retries, and a later request logs only one.
		AdsManager1.Instance.rewardId = string.Empty;
		Do("tap AdsManager RequestRewardBasedVideo");
		Assert.Equal(1, Pref("notLoad"));
		Assert.Equal(3, Count(Log.ToString(), "Relaoding Video..."));
		Do("tap AdsManager RequestRewardBasedVideo");
		Assert.Equal(4, Count(Log.ToString(), "Relaoding Video..."));
		Assert.False(AdsManager1.Instance.isRewardAdLoad());
	}
}
