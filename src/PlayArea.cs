/*
 * Runs a level's HUD and outcome. Other scripts set static flags here: Level_Manager sets the time
 * and coins, LVL_Complete_CHK sets completion, Over_Collision sets game over, and save points
 * request an animation. Update polls these flags every frame and counts the timer down.
 * CHK_ALERT_OPEN lets only one end screen or pause open at a time and stops the timer while it is
 * set. Cars are frozen by making their rigidbodies kinematic. Coroutines then play sounds, show
 * the result canvas, pay coins and show an interstitial ad. Button handlers cover pause, restart,
 * next level, car reset, continue and the rate prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayArea : MonoBehaviour {

    public Canvas LVL_Complete_Can;
    public Canvas LVL_Failed_Can;
    public Canvas Pause_Can;
    public Canvas RateUS_Can;
    
    public static float timeLeft = 300f;

    /// <summary>
    /// 0/1 flags written by other scripts and cleared in Start. Static fields outlive a scene load,
    /// so without that reset a replay would end at once.
    /// </summary>
    public static int CHK_LEVEL_Complete, CHK_GameOver;
    /// <summary>
    /// 1 while pause or an end screen is up; this stops the timer and blocks any further end
    /// screen.
    /// </summary>
    private int CHK_ALERT_OPEN;
    /// <summary>
    /// One-shot request: another script sets it to 1, and Update plays the animation and sets it
    /// back to 0.
    /// </summary>
    public static int SavePointAnimationPlay;

    public static int LVL_Coin;
    private float minutes, seconds;

    public static int Total_LVL_Coin;
    /// <summary>
    /// Elapsed play time; it only advances while the countdown runs.
    /// </summary>
    private float timeCount;
    private float C_minutes, C_seconds;

    public Text LVL_NO_TXT;
    public Text Time_TXT, LVLCoin_TXT, LVLComp_Time_TXT, LVLComp_TotalCoin_TXT, LVLComp_Track_TXT, CarReset_TXT;
    public Button DoubleCash_BT, WatchVideo_BT, Pause_BT;

    public RCC_CarControllerV3[] carControllers;

    public GameObject Complete_Obj_Bar;
    public Image Comp_FillBar;
    public Text Comp_ParkCount_TXT;

    public Animation SavePoint_Animation;


    // Use this for initialization
    void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1f;
        SavePointAnimationPlay = 0;
        AudioListener.volume = 1f;
        // CAR_SOUND follows the SOUND setting while driving. It is set to 1 when a run ends and
        // copied back from SOUND on continue.
        PlayerPrefs.SetInt("CAR_SOUND", PlayerPrefs.GetInt("SOUND"));
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().PlayareaBG_Sound();
            }
        }


        CHK_LEVEL_Complete = 0;
        CHK_GameOver = 0;
        CHK_ALERT_OPEN = 0;

        // Three car resets per run, spent in RESET_CAR.
        PlayerPrefs.SetInt("Car_RESET_3TIME", 3);

        Total_LVL_Coin = 0;
        LVL_Coin = 0;
        timeLeft = 520f;
        timeCount = 0f;

        // Resets the shared parking counter so the completion bar starts hidden.
        LVL_Complete_CHK.counter = 6;

        // Found once here, so only cars present at Start are frozen or reset by the handlers
        // below.
        carControllers = FindObjectsOfType<RCC_CarControllerV3>();

    }
	
	// Update is called once per frame
	void Update ()
    {
        // The bar shows while the parking count runs. For example, counter 3 gives fill 3/5 = 0.6
        // and text "3". After success counter stays at 0, so the bar stays up, empty.
        if (LVL_Complete_CHK.counter <= 5)
        {
            Complete_Obj_Bar.SetActive(true);
            Comp_FillBar.fillAmount = LVL_Complete_CHK.counter / 5;
            Comp_ParkCount_TXT.text = string.Empty + LVL_Complete_CHK.counter;
        }
        else
        {
            Complete_Obj_Bar.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Car_FallDown") == 1)
        {
            Pause_BT.interactable = false;
        }
        else
        {
            Pause_BT.interactable = true;
        }

        if (SavePointAnimationPlay == 1)
        {
            SavePointAnimationPlay = 0;
            SavePoint_Animation.Play();
        }


        // The timer runs only while no pause or end screen is open. For example, 125.7 s left
        // shows 02:05. When time runs out the display pins at 00:00; while paused it keeps its
        // last value.
        if (timeLeft > 0 && CHK_ALERT_OPEN == 0)
        {
            timeLeft -= Time.deltaTime;
            minutes = Mathf.Floor(timeLeft / 60);
            seconds = Mathf.Floor(timeLeft % 60);

            timeCount += Time.deltaTime;
            C_minutes = Mathf.Floor(timeCount / 60);
            C_seconds = timeCount % 60;
        }
        else if(timeLeft <= 0)
        {
            minutes = 0;
            seconds = 0;
        }

        Time_TXT.text = "TIME  -  " + minutes.ToString("00") + ":" + seconds.ToString("00");
        LVL_NO_TXT.text = "TRACK - " + PlayerPrefs.GetInt("LVL_NO");

        LVLComp_Track_TXT.text = "Track  " + PlayerPrefs.GetInt("LVL_NO");
        LVLCoin_TXT.text = string.Empty + LVL_Coin;
        // The time bonus is twice the whole seconds left, so 87.9 s gives 174. LVL_Complete pays
        // the same amount.
        LVLComp_Time_TXT.text = string.Empty + ((int)timeLeft * 2);
        LVLComp_TotalCoin_TXT.text = string.Empty + Total_LVL_Coin;

        CarReset_TXT.text = string.Empty + PlayerPrefs.GetInt("Car_RESET_3TIME");


        // Completion is checked before game over and timeout. Each check sets CHK_ALERT_OPEN, so
        // if several conditions fire in one frame only the first opens a screen.
        if (CHK_ALERT_OPEN == 0 && CHK_LEVEL_Complete == 1)
        {
            CHK_ALERT_OPEN = 1;

            
            foreach (RCC_CarControllerV3 carController in carControllers)            
            {
                if (carController.canControl)
                {                       
                    carController.GetComponent<Rigidbody>().isKinematic = true;                        
                }
            }

            PlayerPrefs.SetInt("CAR_SOUND", 1);
            StartCoroutine(LVL_Complete());
        }

        if (CHK_ALERT_OPEN == 0 && CHK_GameOver == 1)
        {
            CHK_ALERT_OPEN = 1;


            foreach (RCC_CarControllerV3 carController in carControllers)
            {
                if (carController.canControl)
                {
                    carController.GetComponent<Rigidbody>().isKinematic = true;
                }
            }
            PlayerPrefs.SetInt("CAR_SOUND", 1);
            StartCoroutine(GameOver());
        }


        // A timeout leaves CHK_GameOver at 0, so GameOver's final mute is skipped for this path.
        if (CHK_ALERT_OPEN == 0 && timeLeft <= 0)
        {
            CHK_ALERT_OPEN = 1;


            foreach (RCC_CarControllerV3 carController in carControllers)
            {
                if (carController.canControl)
                {
                    carController.GetComponent<Rigidbody>().isKinematic = true;
                }
            }

            StartCoroutine(GameOver());
        }
     

    }

    #region Button Events

    /// <summary>
    /// Time.timeScale is not touched. The run stops through the alert flag, which halts the timer
    /// and end checks, and through kinematic car bodies.
    /// </summary>
    public void BT_Pause()
    {
        BT_Sound();

        AudioListener.volume = 0f;
        CHK_ALERT_OPEN = 1;

        foreach (RCC_CarControllerV3 carController in carControllers)
        {
            if (carController.canControl)
            {
                carController.GetComponent<Rigidbody>().isKinematic = true;
            }
        }

        Pause_Can.enabled = true;
    }

    public void BT_Resume()
    {
        AudioListener.volume = 1f;

        BT_Sound();
        CHK_ALERT_OPEN = 0;
        foreach (RCC_CarControllerV3 carController in carControllers)
        {
            if (carController.canControl)
            {
                carController.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        Pause_Can.enabled = false;
    }

    /// <summary>
    /// Goes through the Loading scene. With CHK_HOME at 0, Loading_Script sends it on to
    /// PlayArea_Final with the same LVL_NO.
    /// </summary>
    public void BT_Restart()
    {
        BT_Sound();
        Time.timeScale = 1f;
        Application.LoadLevel("Loading");
    }

    public void BT_Home()
    {
        BT_Sound();
        Time.timeScale = 1f;
        Application.LoadLevel("Splash");
    }

    /// <summary>
    /// The rate prompt takes over when the player has not rated and at least three levels have been
    /// completed since it last showed. In that case this press does not advance, and Next must be
    /// pressed again. After level 10 the game returns to Splash; otherwise LVL_NO goes up by one.
    /// </summary>
    public void BT_Next()
    {
        BT_Sound();


        if ((PlayerPrefs.GetInt("RATE_CLICK") == 0) && (PlayerPrefs.GetInt("RATE_ALERT_OPEN") >= 3))
        {
            PlayerPrefs.SetInt("RATE_ALERT_OPEN", 0);
            BT_RateUS_Open();
        }
        else
        {
            if (PlayerPrefs.GetInt("LVL_NO") == 10)
            {
                Application.LoadLevel("Splash");
            }
            else
            {
                PlayerPrefs.SetInt("LVL_NO", PlayerPrefs.GetInt("LVL_NO") + 1);
                Application.LoadLevel("Loading");
            }
            
        }
    }

    #endregion

    #region Enumerators

    /// <summary>
    /// Pays the reward and shows the success screen. Example: LVL_Coin 280 with 40.6 s left gives
    /// 280 + 40 × 2 = 360, which is added to CURRENT_GOLD. LVL_COMPLETED grows only when the level
    /// played is at or beyond it, so replaying an earlier level unlocks nothing. It also counts one
    /// more completion toward the rate prompt. After the ad has had three seconds, all audio is
    /// muted.
    /// </summary>
    IEnumerator LVL_Complete()
    {

            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().LVL_Complete_Sound();

                go.GetComponent<Sound_Manager>().BG_Sound.volume = 0f;
                go.GetComponent<Sound_Manager>().Playarea_BG.volume = 0f;
            }



        yield return new WaitForSeconds(0.1f);
        LVL_Complete_Can.enabled = true;
        Total_LVL_Coin = LVL_Coin + ((int)timeLeft * 2);

        PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + Total_LVL_Coin);


        if (PlayerPrefs.GetInt("LVL_NO") >= PlayerPrefs.GetInt("LVL_COMPLETED"))
        {
            PlayerPrefs.SetInt("LVL_COMPLETED", PlayerPrefs.GetInt("LVL_COMPLETED") + 1);
        }

        PlayerPrefs.SetInt("RATE_ALERT_OPEN", PlayerPrefs.GetInt("RATE_ALERT_OPEN") + 1);


        yield return new WaitForSeconds(0.5f);

        EasyMobile.AdManager.ShowInterstitialAd();

        yield return new WaitForSeconds(3f);



        AudioListener.volume = 0f;

    }

    /// <summary>
    /// Shows the failed screen and an ad but pays nothing. The final mute happens only if
    /// CHK_GameOver is still 1, so a continue within those seconds, which clears it, keeps the
    /// sound.
    /// </summary>
    IEnumerator GameOver()
    {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().GameOver_Sound();

                go.GetComponent<Sound_Manager>().BG_Sound.volume = 0f;
                go.GetComponent<Sound_Manager>().Playarea_BG.volume = 0f;
            }



        yield return new WaitForSeconds(0.1f);
        LVL_Failed_Can.enabled = true;

        yield return new WaitForSeconds(0.5f);

        EasyMobile.AdManager.ShowInterstitialAd();

        yield return new WaitForSeconds(2f);

        if (CHK_GameOver == 1)
        {
            AudioListener.volume = 0f;
        }
    }

    #endregion

    #region Button Events

    /// <summary>
    /// The reward was already added once in LVL_Complete, so adding Total_LVL_Coin again doubles
    /// it. For example, 360 becomes a further +360 in gold and a displayed 720. The button is then
    /// disabled so this happens once.
    /// </summary>
    public void BT_DoubleCash()
    {
        PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + Total_LVL_Coin);
        Total_LVL_Coin *= 2;
        DoubleCash_BT.interactable = false;       
        DoubleCash_BT.GetComponent<Scale_Animation>().enabled = false;
    }

    /// <summary>
    /// Acts only on controllable cars moving slower than 5. Each reset spends one of the three
    /// allowed. A slow car with none left ends the run, and a faster car is left alone.
    /// </summary>
    public void RESET_CAR()
    {
        foreach (RCC_CarControllerV3 carController in carControllers)
        {
            if (carController.canControl)
            {
                if ((PlayerPrefs.GetInt("Car_RESET_3TIME") > 0) && (carController.speed < 5))
                {
                    PlayerPrefs.SetInt("Car_RESET_3TIME", (PlayerPrefs.GetInt("Car_RESET_3TIME") - 1));


                    BT_Sound();
                    carController.ResetCar_USER();
                    GameObject go = GameObject.Find("Gear");
                    if (go)
                    {
                        go.GetComponent<RCC_UIDashboardButton>().Default_Gear_On_Reset();
                    }
                }
                else if((PlayerPrefs.GetInt("Car_RESET_3TIME") <= 0) && carController.speed < 5)
                {
                    CHK_GameOver = 1;
                }

            }
        }
    }

    /// <summary>
    /// Clears both flags so the timer and end checks resume, then restores sound. A run with 30 s
    /// or less left gets 60 s, so a timeout at 0 becomes 60 while 45 s stays 45. The button is
    /// disabled afterwards, so this works once per run.
    /// </summary>
    public void Watch_Video_Continue_Car()
    {
        BT_Sound();

        LVL_Failed_Can.enabled = false;

        CHK_ALERT_OPEN = 0;

        CHK_GameOver = 0;

        AudioListener.volume = 1f;
        PlayerPrefs.SetInt("CAR_SOUND", PlayerPrefs.GetInt("SOUND"));
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().PlayareaBG_Sound();
            }
        }

        if (timeLeft <= 30)
        {
            timeLeft = 60f;
        }

        foreach (RCC_CarControllerV3 carController in carControllers)
        {
            if (carController.canControl)
            {
                carController.ResetCar_USER();
            }
        }
        GameObject gear = GameObject.Find("Gear");
        if (gear)
        {
            gear.GetComponent<RCC_UIDashboardButton>().Default_Gear_On_Reset();
        }

        WatchVideo_BT.interactable = false;
        WatchVideo_BT.GetComponent<Scale_Animation>().enabled = false;
    }

    /// <summary>
    /// Resetting RATE_ALERT_OPEN before this call means the prompt comes back after three more
    /// completions.
    /// </summary>
    private void BT_RateUS_Open()
    {
        BT_Alert_Sound();

        RateUS_Can.enabled = true;
    }

    /// <summary>
    /// RateUS_Share on the SOUND object opens the store page and sets RATE_CLICK, which ends future
    /// prompts.
    /// </summary>
    public void BT_RateUS_YES()
    {
        BT_Sound();

        RateUS_Can.enabled = false;

        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<RateUS_Share>().User_RateUS_Click();
        }
    }

    public void BT_RateUS_Later()
    {
        BT_Sound();

        RateUS_Can.enabled = false;
    }

    /// <summary>
    /// Setting RATE_CLICK to 1 keeps BT_Next from ever showing the prompt again, unlike Later.
    /// </summary>
    public void BT_RateUS_Never()
    {
        BT_Sound();

        RateUS_Can.enabled = false;
        PlayerPrefs.SetInt("RATE_CLICK", 1);
    }

    /// <summary>
    /// Looks up the SOUND object on each call and plays nothing if it is absent.
    /// </summary>
    private void BT_Sound()
    {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().BT_CLICK_Sound();
            }
  
    }

    private void BT_Alert_Sound()
    {

            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().Alert_Open_Sound();
            }
    }


    #endregion
}
