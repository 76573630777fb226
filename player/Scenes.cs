// The scenes that the scripts load, built as the engine would build them from its scene files:
// the objects that the scripts look up by name, every public field that they use, and the
// starting state that they expect. Art and sound are blank placeholders with names only.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, in code. Register puts one builder per scene name into
/// SceneManager.Builders; Engine.Open calls that builder after clearing every object not kept, then
/// runs Awake on the new scripts. Make and Part create objects, and each object joins
/// Engine.objects in creation order, which is the order Show lists them. Scripts join
/// Engine.scripts in the order they are added, which is the order Start and Update run. Register
/// also fills PressedThrough, which the console's tap command reads to refuse a method whose button
/// is not interactable. Register must run before the first Engine.Open, or the builder lookup
/// throws.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The button that each of these methods is pressed through, by method name, as a scene file
	/// joins a button to the method that it calls.
	/// </summary>
	public static readonly Dictionary<string, string> PressedThrough = new Dictionary<string, string>();

	public static void Register()
	{
		SceneManager.Builders["Splash"] = Splash;
		SceneManager.Builders["Loading"] = Loading;
		SceneManager.Builders["PlayArea_Final"] = PlayArea_Final;
		// BT_Level_1 through BT_Level_10 map to LVL_BTN_1 through LVL_BTN_10, the names that
		// Parts<Button>("LVL_BTN", 10) gives in Splash, so a tap ending in BT_Level_3 checks
		// whether LVL_BTN_3 is interactable.
		for (int i = 1; i <= 10; i++)
			Through("LVL_BTN_" + i, "BT_Level_" + i);
		Through("Upgrade_BT_1", "BT_Upgrade_Engine");
		Through("Upgrade_BT_2", "BT_Upgrade_Speed");
		Through("Upgrade_BT_3", "BT_Upgrade_Brake");
		Through("FreeCoin_BT", "BT_FreeCoin");
		Through("Pause_BT", "BT_Pause");
		// One button can carry several methods; both names here look up WatchVideo_BT.
		Through("WatchVideo_BT", "Video_To_Countinue_Level", "Watch_Video_Continue_Car");
		Through("DoubleCash_BT", "Video_To_DoubleCash", "BT_DoubleCash");
	}

	static void Through(string button, params string[] methods)
	{
		// A later Through for the same method replaces the earlier button, since the indexer
		// overwrites the entry.
		foreach (string method in methods)
			PressedThrough[method] = button;
	}

	/// <summary>
	/// An inactive object is skipped by GameObject.Find and FindObjectsOfType, and its scripts get
	/// no Start or Update until it is activated, though Awake still runs at load.
	/// </summary>
	static GameObject Make(string name, bool active = true, string tag = "Untagged", float z = 0f)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.tag = tag;
		// Only z is set, so objects line up along one axis; Show prints "at (0, 0, 20)" for z 20
		// and nothing for z 0.
		go.transform.position = new Vector3(0, 0, z);
		return go;
	}

	static GameObject[] Makes(string name, int count, bool active)
	{
		// The range starts at 1, so Makes("Ball", 2, true) gives Ball_1 and Ball_2; ToArray
		// creates them once, now, rather than on each enumeration.
		return Enumerable.Range(1, count).Select(i => Make(name + "_" + i, active)).ToArray();
	}

	static T Part<T>(string name) where T : Component, new()
	{
		// Each part gets its own object named for it, and AddComponent copies that name onto the
		// component.
		return new GameObject(name).AddComponent<T>();
	}

	static T[] Parts<T>(string name, int count) where T : Component, new()
	{
		return Enumerable.Range(1, count).Select(i => Part<T>(name + "_" + i)).ToArray();
	}

	static Canvas Screen(string name, bool open)
	{
		Canvas canvas = Part<Canvas>(name);
		// Show reports this flag as open or closed.
		canvas.enabled = open;
		return canvas;
	}

	static AudioSource Source(GameObject go, string clip)
	{
		// Each call adds another AudioSource to the same object, so SOUND ends up holding three.
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		return source;
	}

	static void Splash()
	{
		// Splash and CAR_UPGRADE share this object, so a SendMessage to "Main Camera" reaches
		// both.
		GameObject cam = Make("Main Camera");
		Splash menu = cam.AddComponent<Splash>();
		CAR_UPGRADE shop = cam.AddComponent<CAR_UPGRADE>();
		menu.Home_Anim = cam.AddComponent<Animation>();
		menu.Splash_Can = Screen("Splash_Can", true);
		menu.LevelSelect_Can = Screen("LevelSelect_Can", false);
		menu.Quit_Can = Screen("Quit_Can", false);
		menu.NotEnough_Can = Screen("NotEnough_Can", false);
		menu.Sound = Part<RawImage>("Sound");
		menu.Sound2 = Part<RawImage>("Sound2");
		menu.Music = Part<RawImage>("Music");
		menu.Music2 = Part<RawImage>("Music2");
		menu.Sound_ON = new Texture("Sound_ON");
		menu.Sound_OFF = new Texture("Sound_OFF");
		menu.Music_ON = new Texture("Music_ON");
		menu.Music_OFF = new Texture("Music_OFF");
		menu.LVL_BTN = Parts<Button>("LVL_BTN", 10);
		menu.Lock_Obj = Makes("Lock_Obj", 10, true);
		menu.SelectedLvl_Obj = Makes("SelectedLvl_Obj", 10, false);
		menu.Coin_TXT = Part<Text>("Coin_TXT");

		shop.Fill_Bar = Parts<Image>("Fill_Bar", 3);
		shop.Fill_Value = Parts<Text>("Fill_Value", 3);
		shop.BUY_TXT_Value = Parts<Text>("BUY_TXT_Value", 3);
		shop.ColorPrice_Value = Makes("ColorPrice_Value", 6, true);
		shop.Coin_TXT = Part<Text>("Shop_Coin_TXT");
		shop.Coin_TXT2 = Part<Text>("Shop_Coin_TXT2");
		shop.Control_BT = Part<RawImage>("Control_BT");
		shop.Control_BT2 = Part<RawImage>("Control_BT2");
		shop.Control_IMG = Enumerable.Range(1, 3).Select(i => new Texture("Control_" + i)).ToArray();
		shop.FreeCoin_BT = Part<Button>("FreeCoin_BT");
		shop.Upgrade_BT = Parts<Button>("Upgrade_BT", 3);

		// Reopening Splash builds this object again, and Sound_Manager's Awake destroys the new
		// copy along with its RateUS_Share and Video_ADS_Call, leaving the kept one. The destroy
		// only takes effect at the Sweep that ends Open, so the copy's other scripts still get
		// Awake first.
		GameObject sound = Make("SOUND");
		Sound_Manager sm = sound.AddComponent<Sound_Manager>();
		sm.BG_Sound = Source(sound, "Menu_Music");
		sm.Playarea_BG = Source(sound, "PlayArea_Music");
		sm.FX_Sound = Source(sound, "FX");
		sm.BT_Click = new AudioClip("Click");
		sm.BT_Buy = new AudioClip("Buy");
		sm.Alert_Open = new AudioClip("Alert");
		sm.LVL_Complete = new AudioClip("Level_Complete");
		sm.GameOver = new AudioClip("Game_Over");
		sm.PointCollect = new AudioClip("Save_Point");
		sound.AddComponent<RateUS_Share>();
		sound.AddComponent<Video_ADS_Call>();

		AdsManager1 ads = Part<AdsManager1>("AdsManager");
		ads.InterstitialId = "interstitial-placeholder";
		ads.BannerId = "banner-placeholder";
		ads.rewardId = "rewarded-placeholder";

		Part<Rotation_Obj>("Show_Car");
		Part<RawImage>("Tap_Prompt").gameObject.AddComponent<Image_Open_Close>();
	}

	static void Loading()
	{
		Loading_Script loading = Part<Loading_Script>("Loading");
		loading.SliderBar = Part<Slider>("Loading_Bar");
		loading.Count_TXT = Part<Text>("Count_TXT");
		Part<Rotate_Image>("Spinner");
	}

	/// <summary>
	/// PlayArea is made before Level_Manager, so its Start runs first and the level's own clock and
	/// coins win.
	/// </summary>
	static void PlayArea_Final()
	{
		// Every screen below starts closed; the scripts open them.
		PlayArea play = Part<PlayArea>("RCCCanvas");
		play.LVL_Complete_Can = Screen("LVL_Complete_Can", false);
		play.LVL_Failed_Can = Screen("LVL_Failed_Can", false);
		play.Pause_Can = Screen("Pause_Can", false);
		play.RateUS_Can = Screen("RateUS_Can", false);
		play.LVL_NO_TXT = Part<Text>("LVL_NO_TXT");
		play.Time_TXT = Part<Text>("Time_TXT");
		play.LVLCoin_TXT = Part<Text>("LVLCoin_TXT");
		play.LVLComp_Time_TXT = Part<Text>("LVLComp_Time_TXT");
		play.LVLComp_TotalCoin_TXT = Part<Text>("LVLComp_TotalCoin_TXT");
		play.LVLComp_Track_TXT = Part<Text>("LVLComp_Track_TXT");
		play.CarReset_TXT = Part<Text>("CarReset_TXT");
		play.Comp_ParkCount_TXT = Part<Text>("Comp_ParkCount_TXT");
		play.DoubleCash_BT = Part<Button>("DoubleCash_BT");
		play.DoubleCash_BT.gameObject.AddComponent<Scale_Animation>();
		play.WatchVideo_BT = Part<Button>("WatchVideo_BT");
		play.WatchVideo_BT.gameObject.AddComponent<Scale_Animation>();
		play.Pause_BT = Part<Button>("Pause_BT");
		// Made inactive, so GameObject.Find cannot reach it until a script activates it.
		play.Complete_Obj_Bar = Make("Complete_Obj_Bar", false);
		play.Comp_FillBar = Part<Image>("Comp_FillBar");
		play.SavePoint_Animation = Part<Animation>("SavePoint_Animation");

		Level_Manager level = Part<Level_Manager>("Level_Manager");
		// Show prints whichever of these RenderSettings.skybox holds, and Open resets the skybox
		// to none on each load.
		level.Sky = Enumerable.Range(1, 4).Select(i => new Material("Sky_" + i)).ToArray();
		level.Lvl_Track = Makes("Track", 10, false);
		level.Dir_Light = Make("Directional Light");
		level.Car_Light_Obj = Makes("Car_Light", 2, false);

		// Enter, exit and hit commands name the CAR_BODY tag to pass the car's Collider;
		// FindObjectsOfType returns the first active match in object order.
		GameObject car = Make("Car", true, "CAR_BODY");
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<Car_Upgrade_Check>();
		foreach (string wheel in new[] { "FL", "FR", "RL", "RR" })
			Make(wheel + "_Wheel", true, wheel + "_WHEEL").AddComponent<Collider>();
		// ResetCar_USER finds this point by name and copies its position and rotation, so it has
		// to stay active.
		Make("CAR_RESET_POS");
		Part<RCC_UIDashboardButton>("Gear");
		Part<Button>("Change_Camera");
		Part<RCC_Camera>("Car_Camera");

		// The z values order the course: hammer 20, save point 30, pole 40, spinner 50, save point
		// 60, roller 70, ball trigger 80, parking bay 90.
		Make("Parking_Bay", true, "Untagged", 90f).AddComponent<LVL_Complete_CHK>();
		GameObject hammer = Make("Hammer", true, "Untagged", 20f);
		hammer.AddComponent<Over_Collision>();
		hammer.AddComponent<Move_Hammer>().value = 1f;
		GameObject pole = Make("Pole", true, "Untagged", 40f);
		pole.AddComponent<Over_Collision>();
		pole.AddComponent<Move_Pole>().value = 2f;
		GameObject spinner = Make("Spinner", true, "Untagged", 50f);
		spinner.AddComponent<Over_Collision>();
		spinner.AddComponent<Rotate_OBJ>();
		GameObject roller = Make("Roller", true, "Untagged", 70f);
		roller.AddComponent<Over_Collision>();
		roller.AddComponent<Rotate_OBJ_X>();

		RESET_LAST_POINT fps = Make("Save_Point_1", true, "Untagged", 30f).AddComponent<RESET_LAST_POINT>();
		fps.Save_Particle = Make("Save_Particle_1");
		// Each save point sets a different one of the two flags.
		fps.CAM_FPS = true;
		RESET_LAST_POINT normal = Make("Save_Point_2", true, "Untagged", 60f).AddComponent<RESET_LAST_POINT>();
		normal.Save_Particle = Make("Save_Particle_2");
		normal.CAM_NORMAL = true;

		Ball_Move_Start balls = Make("Ball_Trigger", true, "Untagged", 80f).AddComponent<Ball_Move_Start>();
		balls.Ball = Makes("Ball", 2, true);
		foreach (GameObject ball in balls.Ball)
		{
			// Kinematic bodies print as frozen, so Show lists each ball as frozen until something
			// changes it.
			ball.AddComponent<Rigidbody>().isKinematic = true;
			ball.AddComponent<Ball_Move>();
		}
	}
}
