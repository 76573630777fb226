/*
 * Loading screen. It restarts music if enabled, then starts an async load: Splash when CHK_HOME is
 * 1, with a bottom banner ad, or PlayArea_Final otherwise, with the banner hidden. It clears
 * CHK_HOME and holds the new scene back while a coroutine fills the slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyMobile;

public class Loading_Script : MonoBehaviour
{
    private AsyncOperation async;

    public Slider SliderBar;
    private float counter;
    public Text Count_TXT;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1f;

        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            AudioListener.volume = 1f;

            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().BG_Play();
            }
        }
  

        #region Load Scene

        if (PlayerPrefs.GetInt("CHK_HOME") == 1)
        {
            async = Application.LoadLevelAsync("Splash");
            AdManager.ShowBannerAd(BannerAdPosition.Bottom, BannerAdSize.Banner);
        }
        else
        {
            async = Application.LoadLevelAsync("PlayArea_Final");       
            AdManager.HideBannerAd();
        }

        PlayerPrefs.SetInt("CHK_HOME", 0);
        #endregion

        StartCoroutine(LoadNewScene());
        // Setting this after StartCoroutine still works because the coroutine waits before its
        // first step. Until that coroutine turns activation back on, the loaded scene is not
        // shown.
        async.allowSceneActivation = false;
    }

    void Update()
    {
        SliderBar.value = counter;
    }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(0.01f);


        counter += 1;

        // One step per wait of at least 0.01 s, so reaching 98 takes about a second or more.
        if (counter >= 98)
        {
            async.allowSceneActivation = true;
            StopCoroutine(LoadNewScene());
        }
        else
        {
            StartCoroutine(LoadNewScene());
        }
    }
}
