/*
 * Runs the main menu. On start it seeds first-run PlayerPrefs values, sets the sound and music
 * icons from the saved flags, and unlocks level buttons up to LVL_COMPLETED. Every frame it
 * refreshes the coin text and highlights the marker for LVL_NO. Button handlers switch canvases,
 * flip the saved sound and music flags, and forward work to components on a GameObject named
 * "SOUND". A level button stores its number in LVL_NO and then loads the "Loading" scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class Splash : MonoBehaviour {
	
	
	public Canvas LevelSelect_Can;
	public Canvas Splash_Can;
	public Canvas Quit_Can;
	public Canvas NotEnough_Can;
	public Animation Home_Anim;
	public RawImage Sound;
	public RawImage Music;
	public RawImage Sound2;
	public RawImage Music2;
	
	public Texture Sound_ON;
	public Texture Sound_OFF;
	public Texture Music_ON;
	public Texture Music_OFF;
	
	public Button[] LVL_BTN;
	public GameObject[] Lock_Obj;
	public GameObject[] SelectedLvl_Obj;
	public Text Coin_TXT;
	
	// Use this for initialization
	void Start () {


		// DEFAULT_VALUES reads 0 when it was never set, so this seed runs once per install.
		// Setting it to 100 marks the seed as done, and saved progress is never overwritten here
		// afterwards.
		if(PlayerPrefs.GetInt("DEFAULT_VALUES") == 0)
		{
			PlayerPrefs.SetInt("LVL_NO", 1);
			PlayerPrefs.SetInt("LVL_COMPLETED", 1);
			PlayerPrefs.SetInt("CURRENT_GOLD", 1000);
            PlayerPrefs.SetInt("DEFAULT_VALUES", 100);
		}
		AudioListener.volume = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        CheckSound_Music();
		// Button i unlocks when LVL_COMPLETED >= i+1. For example, with LVL_COMPLETED 3, indices
		// 0–2 (levels 1–3) are interactable and the rest show their lock. Lock_Obj needs at least
		// as many entries as LVL_BTN.
		for(int i = 0; i < LVL_BTN.Length; i++)
		{
			if(PlayerPrefs.GetInt("LVL_COMPLETED") >= i + 1)
			{
				LVL_BTN[i].interactable = true;
				Lock_Obj[i].SetActive(false);
			}
			else
			{
				LVL_BTN[i].interactable = false;
				Lock_Obj[i].SetActive(true);
			}
		}
		
		Home_Anim.Play ();

		EasyMobile.AdManager.ShowBannerAd (EasyMobile.BannerAdPosition.Bottom, EasyMobile.BannerAdSize.Banner);
	}
	
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the quit prompt only from the home canvas, and not again while the
			// prompt is already showing.
			if(Splash_Can.enabled && Quit_Can.enabled == false)
				BT_Quit ();
		}
		
		// Coins and the selected level are read again every frame, so values changed elsewhere,
		// such as ad rewards, appear without any extra call.
		Coin_TXT.text = string.Empty + PlayerPrefs.GetInt("CURRENT_GOLD");
		
		int SelectedLvl = PlayerPrefs.GetInt("LVL_NO");
		
		// LVL_NO is one-based and must lie in 1..SelectedLvl_Obj.Length; for example, LVL_NO 4
		// maps to index 3. All markers are reset only when the wanted one is hidden, so a steady
		// selection costs one check per frame.
		if(SelectedLvl_Obj[SelectedLvl-1].activeSelf == false)
		{
			for(int j=0; j < SelectedLvl_Obj.Length; j++)
			{
				SelectedLvl_Obj[j].SetActive (false);
            }
			SelectedLvl_Obj[SelectedLvl-1].SetActive (true);
		}
		
		
	}




    /// <summary>
    /// SOUND and MUSIC store 0 for on and 1 for off, and both icon pairs follow that. CAR_SOUND
    /// copies SOUND, and background music is started or stopped through Sound_Manager when the
    /// "SOUND" object exists.
    /// </summary>
    void CheckSound_Music()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
			Sound.texture = Sound_ON;
			Sound2.texture = Sound_ON;
            PlayerPrefs.SetInt("CAR_SOUND", 0);
        }
        else
        {
			Sound.texture = Sound_OFF;
			Sound2.texture = Sound_OFF;

            PlayerPrefs.SetInt("CAR_SOUND", 1);
        }

        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
			Music.texture = Music_ON;
			Music2.texture = Music_ON;
			GameObject so = GameObject.Find("SOUND");
			if(so) { so.GetComponent<Sound_Manager>().BG_Play(); }
		}
        else
        {
			Music.texture = Music_OFF;
			Music2.texture = Music_OFF;
			GameObject so = GameObject.Find("SOUND");
			if(so) { so.GetComponent<Sound_Manager>().BG_Stop(); }
		}
    }


	/// <summary>
	/// The click sound plays before the flag flips, so pressing the button to turn sound off still
	/// gives feedback. SOUND and CAR_SOUND flip together, keeping them equal as CheckSound_Music
	/// does.
	/// </summary>
	public void Sound_BT()
	{
		BT_Sound ();
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			PlayerPrefs.SetInt("SOUND", 1);
			PlayerPrefs.SetInt("CAR_SOUND", 1);
			Sound.texture = Sound_OFF;
			Sound2.texture = Sound_OFF;
		}
		else
		{
			PlayerPrefs.SetInt("SOUND", 0);
			PlayerPrefs.SetInt("CAR_SOUND", 0);
			Sound.texture = Sound_ON;
			Sound2.texture = Sound_ON;
		}

	}
	
	/// <summary>
	/// This is the same 0-on, 1-off toggle for MUSIC, and it also starts or stops background
	/// playback right away.
	/// </summary>
	public void Music_BT()
	{
		BT_Sound ();
		if(PlayerPrefs.GetInt("MUSIC") == 0)
		{
			PlayerPrefs.SetInt("MUSIC", 1);
            Music.texture = Music_OFF;
			Music2.texture = Music_OFF;
			GameObject so = GameObject.Find("SOUND");
			if(so) { so.GetComponent<Sound_Manager>().BG_Stop(); }
		}
        else
		{
			PlayerPrefs.SetInt("MUSIC", 0);
            Music.texture = Music_ON;
			Music2.texture = Music_ON;
			GameObject so = GameObject.Find("SOUND");
			if(so) { so.GetComponent<Sound_Manager>().BG_Play(); }
		}
    }

	
	

	public void BT_Play_Click()
	{
		BT_Sound ();
		Splash_Can.enabled = false;
		LevelSelect_Can.enabled = true;
	}
	

	
	public void BT_CarSelect_Back()
	{
		BT_Sound ();
		Splash_Can.enabled = true;
		LevelSelect_Can.enabled = false;
		Home_Anim.Play ();
	}
	
	/// <summary>
	/// This only enables level select and leaves Splash_Can as it is.
	/// </summary>
	public void BT_CarSelect_NEXT()
	{
		BT_Sound ();
		LevelSelect_Can.enabled = true;
	}

	public void BT_LVLSelect_Back()
	{
		BT_Sound ();
		LevelSelect_Can.enabled = false;
		Splash_Can.enabled = true;
		Home_Anim.Play ();
	}
	

	
	public void BT_RateUS()
	{
		BT_Sound ();
		GameObject so = GameObject.Find("SOUND");
		// The rate, more-games and share handlers forward to RateUS_Share on the same "SOUND"
		// object and do nothing when that object is absent.
		if(so) { so.GetComponent<RateUS_Share>().User_RateUS_Click(); }
    }
	
	public void BT_MoreGame()
	{
		BT_Sound ();
		GameObject so = GameObject.Find("SOUND");
		if(so) { so.GetComponent<RateUS_Share>().User_MoreGame_Click(); }
    }
	
	public void BT_Share()
	{
		BT_Sound ();
		GameObject so = GameObject.Find("SOUND");
		if(so) { so.GetComponent<RateUS_Share>().User_Share_TextURL(); }
    }
	
	
	public void BT_Quit()
	{
		BT_Alert_Sound ();
		Quit_Can.enabled = true;
	}
	
	public void BT_Quit_YES()
	{
		BT_Sound ();
		Application.Quit ();
    }
	
	public void BT_Quit_NO()
	{
		BT_Sound ();
		Quit_Can.enabled = false;
    }

	
	public void BT_NotEnough_Open()
	{
		BT_Alert_Sound ();
		NotEnough_Can.enabled = true;
    }
	
	public void BT_NotEnough_Close()
	{
		BT_Sound ();
		NotEnough_Can.enabled = false;
    }
	
	/// <summary>
	/// Each BT_Level_N stores its number in LVL_NO before calling this, so the next scene can read
	/// which level to start.
	/// </summary>
	void BT_Play()
	{
        BT_Sound ();
		Application.LoadLevel ("Loading");
	}
	
	public void BT_Level_1()
	{
        PlayerPrefs.SetInt("LVL_NO", 1);
        BT_Play ();
	}
	
	public void BT_Level_2()
	{
        PlayerPrefs.SetInt("LVL_NO", 2);
        BT_Play ();
	}

	public void BT_Level_3()
	{
        PlayerPrefs.SetInt("LVL_NO", 3);
        BT_Play ();
    }
	
	public void BT_Level_4()
	{
        PlayerPrefs.SetInt("LVL_NO", 4);
        BT_Play ();
    }
	public void BT_Level_5()
	{
        PlayerPrefs.SetInt("LVL_NO", 5);
        BT_Play ();
    }
	public void BT_Level_6()
	{
        PlayerPrefs.SetInt("LVL_NO", 6);
        BT_Play ();
    }
	public void BT_Level_7()
	{
        PlayerPrefs.SetInt("LVL_NO", 7);
        BT_Play ();
    }
	public void BT_Level_8()
	{
        PlayerPrefs.SetInt("LVL_NO", 8);
        BT_Play ();
    }
	public void BT_Level_9()
	{
        PlayerPrefs.SetInt("LVL_NO", 9);
        BT_Play ();
    }
	public void BT_Level_10()
	{
        PlayerPrefs.SetInt("LVL_NO", 10);
        BT_Play ();
    }

	/// <summary>
	/// Both sound helpers look the object up by name on every call and skip silently if it is
	/// missing.
	/// </summary>
	void BT_Sound()
	{
		GameObject so = GameObject.Find("SOUND");
		if(so) { so.GetComponent<Sound_Manager>().BT_CLICK_Sound(); }
	}
	
	void BT_Alert_Sound()
	{
		GameObject so = GameObject.Find("SOUND");
		if(so) { so.GetComponent<Sound_Manager>().Alert_Open_Sound(); }
	}
}
