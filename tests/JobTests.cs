/*
 * Drives the player-facing features end to end through GameTest's command helpers, starting from
 * the menu with the first-launch prefs and checking PlayerPrefs, the state of named scene objects,
 * and the printed lines for sounds, ads and pages. Most level tests go through Play, which unlocks
 * a level, taps its button and waits past the two-second loading scene, and Park, which runs the
 * five-second bay count. Waits are set slightly past each threshold so the stepped clock has
 * surely crossed it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing that the game offers a player.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuOpensWithFirstLaunchDefaults()
	{
		string[] keys = { "LVL_NO", "LVL_COMPLETED", "CURRENT_GOLD", "CAR_1_ENGINE", "CAR_1_SPEED", "CAR_1_BRAKE", "CAR_1_COLOR_TEXTURE_1", "CONTROL_NO" };
		// Keys and values pair by position, so a changed first-launch default must change both
		// arrays together.
		Assert.Equal(new[] { 1, 1, 1000, 4000, 160, 3000, 1, 3 }, keys.Select(Pref));
		Assert.Equal("1000", Get<Text>("Coin_TXT").text);
		Assert.True(Get<Button>("LVL_BTN_1").interactable);
		Assert.Null(GameObject.Find("Lock_Obj_1"));
		Assert.False(Get<Button>("LVL_BTN_2").interactable);
		Assert.NotNull(GameObject.Find("Lock_Obj_2"));
		Assert.NotNull(GameObject.Find("SelectedLvl_Obj_1"));
		string said = Said();
		Assert.Contains("banner ad shown at the Bottom", said);
		Assert.Contains("animation Main Camera plays", said);
		Assert.Contains("sound Menu_Music plays", said);
	}

	[Fact]
	public void SoundAndMusicButtonsFlipTheirSettings()
	{
		Said();
		Do("tap Main Camera Sound_BT");
		// The Sound button flips SOUND and CAR_SOUND together, and 1 means off, as the OFF texture
		// shows.
		Assert.Equal(new[] { 1, 1 }, new[] { Pref("SOUND"), Pref("CAR_SOUND") });
		Assert.Equal("Sound_OFF", Get<RawImage>("Sound2").texture.name);
		Assert.Equal("sound Click plays\n", Said());
		Do("tap Main Camera Music_BT");
		Assert.Equal(1, Pref("MUSIC"));
		Assert.Equal("Music_OFF", Get<RawImage>("Music").texture.name);
		Assert.Equal("sound Menu_Music stops\n", Said());
		Do("tap Main Camera Music_BT", "tap Main Camera Sound_BT");
		// A second tap on each button puts all three keys back to 0, the on state, and restarts
		// the menu music.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Pref("MUSIC"), Pref("SOUND"), Pref("CAR_SOUND") });
		Assert.Equal("Sound_ON", Get<RawImage>("Sound").texture.name);
		Assert.Equal("Music_ON", Get<RawImage>("Music2").texture.name);
		Assert.Equal("sound Menu_Music plays\n", Said());
	}

	[Fact]
	public void MenuScreensAndQuit()
	{
		Canvas home = Get<Canvas>("Splash_Can"), levels = Get<Canvas>("LevelSelect_Can"), quit = Get<Canvas>("Quit_Can");
		Do("tap Main Camera BT_Play_Click", "key escape");
		// Escape on the level screen leaves that screen open and opens no quit panel.
		Assert.Equal(new[] { false, true, false }, new[] { home.enabled, levels.enabled, quit.enabled });
		Do("tap Main Camera BT_LVLSelect_Back");
		Assert.Equal(new[] { true, false }, new[] { home.enabled, levels.enabled });
		Do("tap Main Camera BT_CarSelect_NEXT");
		Assert.True(levels.enabled);
		Do("tap Main Camera BT_CarSelect_Back");
		Assert.Equal(new[] { true, false }, new[] { home.enabled, levels.enabled });
		Said();
		Do("key escape");
		Assert.True(quit.enabled);
		Assert.Equal("sound Alert plays\n", Said());
		Do("tap Main Camera BT_Quit_NO");
		Assert.False(quit.enabled);
		Do("tap Main Camera BT_Quit_YES");
		Assert.True(Engine.quit);
		Assert.Contains("the game quits", Said());
	}

	[Fact]
	public void LevelButtonLoadsTheLevelThroughLoading()
	{
		// Level 3 is unlocked first because a tap on a locked button only reports that the button
		// is off.
		Unlock(3);
		Said();
		Do("tap Main Camera BT_Level_3");
		Assert.Equal(3, Pref("LVL_NO"));
		Assert.Equal("Loading", SceneManager.ActiveScene);
		Do("wait 1.9");
		// Loading takes two seconds: at 1.9 the bar is in the 90s but the scene has not switched,
		// and the next 0.1 crosses the threshold; the range allows for the clock's step.
		Assert.InRange(Get<Slider>("Loading_Bar").value, 92, 97);
		Assert.Equal("Loading", SceneManager.ActiveScene);
		Do("wait 0.1");
		Assert.Equal("PlayArea_Final", SceneManager.ActiveScene);
		string said = Said();
		Assert.Contains("banner ad hidden", said);
		Assert.EndsWith("sound PlayArea_Music plays\n", said);
		// With CHK_HOME at 1, the Restart tap ends in the menu instead of the level, and the flag
		// is set back to 0.
		PlayerPrefs.SetInt("CHK_HOME", 1);
		Do("tap RCCCanvas BT_Restart", "wait 2.1");
		Assert.Equal("Splash", SceneManager.ActiveScene);
		Assert.Equal(0, Pref("CHK_HOME"));
		Assert.Contains("banner ad shown at the Bottom", Said());
	}

	[Fact]
	public void LevelSetUpShowsTrackClockAndCoins()
	{
		Play(3);
		Assert.NotNull(GameObject.Find("Track_3"));
		Assert.Null(GameObject.Find("Track_1"));
		Assert.Equal("Sky_3", RenderSettings.skybox.name);
		Assert.Null(GameObject.Find("Directional Light"));
		Assert.NotNull(GameObject.Find("Car_Light_2"));
		// The level's coin reward is random within this range and is shown unchanged on its label.
		Assert.InRange(PlayArea.LVL_Coin, 450, 529);
		Assert.Equal("" + PlayArea.LVL_Coin, Get<Text>("LVLCoin_TXT").text);
		Assert.Equal("TRACK - 3", Get<Text>("LVL_NO_TXT").text);
		Assert.Equal("3", Get<Text>("CarReset_TXT").text);
		Do("wait 10");
		// Ten seconds of waiting take ten seconds off the clock, and the lower bound allows for
		// frames already run; 409.x seconds is 6 whole minutes and 49 seconds, so the label reads
		// 06:49.
		Assert.InRange(PlayArea.timeLeft, 409.8f, 410f);
		Assert.Equal("TIME  -  06:49", Get<Text>("Time_TXT").text);
	}

	[Fact]
	public void ParkingFiveSecondsCompletesTheLevel()
	{
		Play(1);
		// Two seconds into the five-second count, 3 seconds remain and the bar is 3/5 = 0.6 full;
		// the further 3.8 seconds pass the end.
		Do("enter Parking_Bay FL_WHEEL", "enter Parking_Bay FR_WHEEL", "enter Parking_Bay RL_WHEEL", "enter Parking_Bay RR_WHEEL", "wait 2.02");
		Assert.NotNull(GameObject.Find("Complete_Obj_Bar"));
		Assert.Equal("3", Get<Text>("Comp_ParkCount_TXT").text);
		Assert.Equal(0.6f, Get<Image>("Comp_FillBar").fillAmount, 3);
		Said();
		Do("wait 3.8");
		Assert.True(Get<Canvas>("LVL_Complete_Can").enabled);
		Assert.True(Get<Rigidbody>("Car").isKinematic);
		// The cast applies before the doubling: 500 level coins with 123.7 seconds left give 500 +
		// 123 * 2 = 746.
		Assert.Equal(PlayArea.LVL_Coin + (int)PlayArea.timeLeft * 2, PlayArea.Total_LVL_Coin);
		// Completion adds the total to the 1000 starting gold, raises LVL_COMPLETED to 2, which
		// unlocks level 2, and counts one completion toward the rate prompt.
		Assert.Equal(new[] { 1000 + PlayArea.Total_LVL_Coin, 2, 1 }, new[] { Pref("CURRENT_GOLD"), Pref("LVL_COMPLETED"), Pref("RATE_ALERT_OPEN") });
		Assert.Equal("sound Level_Complete plays\ninterstitial ad shown\n", Said());
	}

	[Fact]
	public void HazardOrClockFailsTheLevel()
	{
		Play(1);
		// Each cause meets a fresh level 1, because the Restart tap and 2.1-second wait at the end
		// of the loop reload it; the message argument names the cause that failed.
		foreach (string cause in new[] { "hit Hammer CAR_BODY", "enter Pole RR_WHEEL", "wait 250" })
		{
			Said();
			Do(cause, "wait 0.7");
			Assert.True(Get<Canvas>("LVL_Failed_Can").enabled, cause);
			Assert.True(Get<Rigidbody>("Car").isKinematic);
			Assert.Equal("sound Game_Over plays\ninterstitial ad shown\n", Said());
			Do("tap RCCCanvas BT_Restart", "wait 2.1");
		}
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Play(2);
		Do("tap RCCCanvas BT_Pause");
		// The clock is read after the Pause tap and must not move during the one-second wait.
		float frozen = PlayArea.timeLeft;
		Do("wait 1");
		Assert.Equal(frozen, PlayArea.timeLeft);
		Assert.True(Get<Canvas>("Pause_Can").enabled);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Get<Rigidbody>("Car").isKinematic);
		Do("tap RCCCanvas BT_Resume");
		Assert.False(Get<Canvas>("Pause_Can").enabled);
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Get<Rigidbody>("Car").isKinematic);
		// No wait follows Resume, so the clock has to have moved by the time that tap returns.
		Assert.True(PlayArea.timeLeft < frozen);
		Do("tap RCCCanvas BT_Restart");
		Assert.Equal("Loading", SceneManager.ActiveScene);
		Do("wait 2.1");
		Assert.Equal("TRACK - 2", Get<Text>("LVL_NO_TXT").text);
		Said();
		Do("tap RCCCanvas BT_Home");
		Assert.Equal("Splash", SceneManager.ActiveScene);
		// Going home leaves exactly one sound manager in the menu.
		Assert.Single(Object.FindObjectsOfType<Sound_Manager>());
		Do("wait 0.02");
		Assert.Contains("sound Menu_Music plays", Said());
	}

	[Fact]
	public void NextLevelOrRatePrompt()
	{
		Play(1);
		Park();
		Do("tap RCCCanvas BT_Next");
		Assert.Equal(2, Pref("LVL_NO"));
		Do("wait 2.1");
		Assert.Equal("TRACK - 2", Get<Text>("LVL_NO_TXT").text);
		// A completion adds one to RATE_ALERT_OPEN, as 0 became 1 in the parking test, so 2
		// becomes 3 and Next opens the prompt instead of loading level 3; the counter is cleared
		// and LVL_NO stays at 2.
		PlayerPrefs.SetInt("RATE_ALERT_OPEN", 2);
		Park();
		Do("tap RCCCanvas BT_Next");
		Assert.True(Get<Canvas>("RateUS_Can").enabled);
		Assert.Equal(0, Pref("RATE_ALERT_OPEN"));
		Assert.Equal(2, Pref("LVL_NO"));
		Said();
		Do("tap RCCCanvas BT_RateUS_YES");
		Assert.False(Get<Canvas>("RateUS_Can").enabled);
		Assert.Equal(1, Pref("RATE_CLICK"));
		Assert.Contains("web page opens: https://play.google.com/store/apps/details?id=com.example.carparking", Said());
	}

	[Fact]
	public void SavePointsAndCarReset()
	{
		Play(1);
		Said();
		// After 0.2 seconds the save point has moved the reset position to its z of 30, removed
		// its particle and locked the camera in first person.
		Do("enter Save_Point_1 CAR_BODY", "wait 0.2");
		Assert.Equal(30f, GameObject.Find("CAR_RESET_POS").transform.position.z);
		Assert.Null(GameObject.Find("Save_Particle_1"));
		Assert.False(Get<Button>("Change_Camera").interactable);
		Assert.Equal("sound Save_Point plays\ncamera: first person\nanimation SavePoint_Animation plays\n", Said());
		// A save point counts only once, so entering it again prints nothing.
		Do("enter Save_Point_1 CAR_BODY");
		Assert.Equal(string.Empty, Said());
		RCC_CarControllerV3 car = Get<RCC_CarControllerV3>("Car");
		car.transform.position = new Vector3(0, 0, 45);
		// A speed of 4 is low enough for a reset, while RuleTests shows that 20 is refused.
		car.speed = 4;
		Get<RCC_UIDashboardButton>("Gear").gear = 3;
		Do("tap RCCCanvas RESET_CAR");
		Assert.Equal(30f, car.transform.position.z);
		// The reset moves the car back to the save point, spends one of three resets and puts the
		// gear back to its default.
		Assert.Equal(2, Pref("Car_RESET_3TIME"));
		Assert.Equal(RCC_UIDashboardButton.DefaultGear, Get<RCC_UIDashboardButton>("Gear").gear);
		Do("enter Save_Point_2 CAR_BODY");
		Assert.True(Get<Button>("Change_Camera").interactable);
		Assert.Contains("camera: default", Said());
	}

	[Fact]
	public void RewardedVideosGiveTheirRewards()
	{
		// The free-coin video adds 500 to the 1000 starting gold, and it works from the menu.
		Do("tap SOUND Video_To_FreeCoin");
		Assert.Equal(1500, Pref("CURRENT_GOLD"));
		Play(1);
		RCC_CarControllerV3 car = Get<RCC_CarControllerV3>("Car");
		Do("enter Save_Point_1 CAR_BODY");
		// The car is moved past the save point so that continuing has a distance to undo.
		car.transform.position = new Vector3(0, 0, 35);
		Do("hit Hammer CAR_BODY", "wait 1", "tap SOUND Video_To_Countinue_Level");
		Assert.False(Get<Canvas>("LVL_Failed_Can").enabled);
		// Continuing gives at least 60 seconds, puts the car back at the save point, unfreezes it,
		// restores the music and turns the video button off.
		Assert.True(PlayArea.timeLeft >= 60);
		Assert.Equal(30f, car.transform.position.z);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1f, Get<Sound_Manager>("SOUND").Playarea_BG.volume);
		Assert.False(Get<Button>("WatchVideo_BT").interactable);
		Park();
		int gold = Pref("CURRENT_GOLD"), total = PlayArea.Total_LVL_Coin;
		Do("tap SOUND Video_To_DoubleCash");
		// Double cash pays the level total again and doubles the recorded total.
		Assert.Equal(gold + total, Pref("CURRENT_GOLD"));
		Assert.Equal(2 * total, PlayArea.Total_LVL_Coin);
		Assert.False(Get<Button>("DoubleCash_BT").interactable);
	}

	[Fact]
	public void UpgradeShopBuysLevelsColoursAndControls()
	{
		Said();
		Do("tap Main Camera BT_Upgrade_Engine", "tap Main Camera BT_Upgrade_Speed", "tap Main Camera BT_Upgrade_Brake");
		// Three upgrades cost 700 of the 1000 gold: engine rises by 200, speed by 9 and brake by
		// 600, and the labels show each next price.
		Assert.Equal(300, Pref("CURRENT_GOLD"));
		Assert.Equal(new[] { 4200, 169, 3600 }, new[] { "CAR_1_ENGINE", "CAR_1_SPEED", "CAR_1_BRAKE" }.Select(Pref));
		Assert.Equal(new[] { "240 $", "275 $", "260 $" }, new[] { 1, 2, 3 }.Select(i => Get<Text>("BUY_TXT_Value_" + i).text));
		// One of the ten slots is filled for each stat, so the bar reads 0.1 and the label reads
		// 1/10.
		Assert.Equal(0.1f, Get<Image>("Fill_Bar_2").fillAmount, 3);
		Assert.Equal("1/10", Get<Text>("Fill_Value_3").text);
		Assert.Contains("sound Buy plays", Said());
		// The first tap buys colour 2 for 250 gold and removes its price; the second tap on an
		// owned colour costs nothing.
		Do("tap Main Camera BT_Color_2", "tap Main Camera BT_Color_2");
		Assert.Equal(50, Pref("CURRENT_GOLD"));
		Assert.Null(GameObject.Find("ColorPrice_Value_2"));
		// The control choice cycles 3, 1, 2, 3.
		Do("tap Main Camera Controll_Click");
		Assert.Equal(1, Pref("CONTROL_NO"));
		Assert.Equal("Control_1", Get<RawImage>("Control_BT").texture.name);
		Do("tap Main Camera Controll_Click", "tap Main Camera Controll_Click");
		Assert.Equal(3, Pref("CONTROL_NO"));
		Assert.Equal("Control_3", Get<RawImage>("Control_BT2").texture.name);
		// Free coin gives 500 and keeps its button off for less than 2.5 seconds.
		Do("tap Main Camera BT_FreeCoin");
		Assert.Equal(550, Pref("CURRENT_GOLD"));
		Assert.False(Get<Button>("FreeCoin_BT").interactable);
		Do("wait 2.5");
		Assert.True(Get<Button>("FreeCoin_BT").interactable);
	}

	[Fact]
	public void UpgradesDriveTheCar()
	{
		Do("tap Main Camera BT_Upgrade_Engine", "tap Main Camera BT_Upgrade_Brake");
		Play(1);
		RCC_CarControllerV3 car = Get<RCC_CarControllerV3>("Car");
		// The car takes the upgraded engine and brake, while speed, not upgraded here, stays at
		// 160.
		Assert.Equal(new[] { 4200f, 160f, 3600f }, new[] { car.engineTorque, car.maxspeed, car.brake });
	}

	[Fact]
	public void ShareRateAndMoreGames()
	{
		Said();
		Do("tap Main Camera BT_Share", "tap Main Camera BT_RateUS", "tap Main Camera BT_MoreGame");
		string said = Said();
		Assert.Contains("share sheet opens: Download Car Parking https://play.google.com/store/apps/details?id=com.example.carparking", said);
		Assert.Contains("web page opens: https://play.google.com/store/apps/details?id=com.example.carparking", said);
		Assert.Contains("web page opens: https://play.google.com/store/apps/developer?id=", said);
		Assert.Equal(1, Pref("RATE_CLICK"));
	}

	[Fact]
	public void AdManagerKeepsOneInstanceAndItsAds()
	{
		AdsManager1 ads = AdsManager1.Instance;
		// IsReadyAd is cleared first so that the later assertion shows a rewarded video set it.
		AdsManager1.IsReadyAd = false;
		Said();
		Do("tap AdsManager ShowVideo", "tap AdsManager ShowVideo", "tap AdsManager RemoveBanner");
		Assert.Equal("interstitial ad shown\ninterstitial ad shown\nbanner view hidden\n", Said());
		Assert.Equal(2, Count(Log.ToString(), "HandleRewardBasedVideoLeftApplication"));
		Play(1);
		Do("tap RCCCanvas BT_Home", "wait 0.02");
		// After a trip to a level and back, the menu holds one ad manager, and it is the same
		// object as before.
		Assert.Same(ads, Assert.Single(Object.FindObjectsOfType<AdsManager1>()));
		Do("tap AdsManager ShowRewardBasedVideo");
		Assert.True(AdsManager1.IsReadyAd);
		Assert.Equal(1, Count(Log.ToString(), "HandleRewardBasedVideoRewarded"));
		// A shown rewarded video is used up, so a second show only logs that it is not ready.
		Assert.False(ads.isRewardAdLoad());
		Do("tap AdsManager ShowRewardBasedVideo");
		Assert.Contains("Reward based video ad is not ready yet.", Log.ToString());
	}

	[Fact]
	public void MovingObstaclesAndAnimatedPieces()
	{
		Transform show = GameObject.Find("Show_Car").transform;
		float turned = show.localEulerAngles.y;
		Do("wait 1");
		// The show car turns 10 degrees a second, and the prompt's alpha follows a one-second
		// ping-pong of the game time.
		Assert.Equal(turned + 10f, show.localEulerAngles.y, 2);
		Assert.Equal(Mathf.PingPong(Time.time, 1f), Get<RawImage>("Tap_Prompt").color.a, 3);
		Do("tap Main Camera BT_Level_1");
		// The level tap opens the loading scene, so this Spinner is the loading screen's, turning
		// back 100 degrees a second; after the wait the level's objects are looked up again.
		float spin = GameObject.Find("Spinner").transform.localEulerAngles.z;
		Do("wait 0.2");
		Assert.Equal(spin - 20f, GameObject.Find("Spinner").transform.localEulerAngles.z, 2);
		Do("wait 2");
		Transform hammer = GameObject.Find("Hammer").transform, pole = GameObject.Find("Pole").transform;
		Transform spinner = GameObject.Find("Spinner").transform, roller = GameObject.Find("Roller").transform;
		float z = spinner.localEulerAngles.z, x = roller.localEulerAngles.x;
		// Angles are kept from 0 to 360, so 359 means the hammer sits 1 degree below zero.
		Assert.Equal(359f, hammer.localEulerAngles.x, 2);
		Do("wait 1.5");
		// The level's spinner and roller each turn 5 degrees a second.
		Assert.Equal(z + 7.5f, spinner.localEulerAngles.z, 2);
		Assert.Equal(x + 7.5f, roller.localEulerAngles.x, 2);
		Assert.InRange(pole.localPosition.y, -2f, -1f);
		Assert.True(GameObject.Find("DoubleCash_BT").transform.localScale.x > 1f);
		Do("wait 2");
		Assert.InRange(hammer.localEulerAngles.x, 1f, 80f);
		Do("hit Ball_2 CAR_BODY");
		// Hitting a ball frees only that ball, and the trigger frees the other one.
		Assert.Equal(new[] { true, false }, new[] { Get<Rigidbody>("Ball_1").isKinematic, Get<Rigidbody>("Ball_2").isKinematic });
		Do("hit Ball_Trigger CAR_BODY");
		Assert.False(Get<Rigidbody>("Ball_1").isKinematic);
	}
}
