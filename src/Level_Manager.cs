/*
 * Sets up the scene for the level stored under the LVL_NO preference. It activates the matching
 * track object, sets PlayArea's static time limit and a random coin reward, and picks the skybox
 * and lighting. Levels 3, 6 and 9 turn off the directional light and turn on both car lights, and
 * leave ambient light alone. Levels 2 and 5 turn off the directional light but still set gray
 * ambient light. A value outside 1 to 10 only gets the track step.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour {

    /// <summary>
    /// Indexed 0 to 3 below, so at least four skybox materials are needed.
    /// </summary>
    public Material[] Sky;
    public GameObject[] Lvl_Track;
    public GameObject Dir_Light;
    /// <summary>
    /// Needs at least two entries; only levels 3, 6 and 9 use it.
    /// </summary>
    public GameObject[] Car_Light_Obj;

	// Use this for initialization
	void Start ()
    {
        LVL_Track_Enable();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LVL_Track_Enable()
    {

        // Expected to run from 1 up to Lvl_Track.Length, since the track index is LVL_NO - 1.
        // GetInt returns 0 for an unset key, which would give index -1.
        int LVL_NO_CHK = PlayerPrefs.GetInt("LVL_NO");

        if(Lvl_Track[(LVL_NO_CHK - 1)] != null)
        {
            Lvl_Track[(LVL_NO_CHK - 1)].SetActive(true);
        }


        if (LVL_NO_CHK == 1)
        {
            PlayArea.timeLeft = 250f;
            // Random.Range with int bounds leaves out the upper bound, so level 1 pays 250 to 299
            // coins before the time bonus PlayArea adds.
            PlayArea.LVL_Coin = Random.Range(250, 300);
            RenderSettings.skybox = Sky[1];

           RenderSettings.ambientLight = Color.gray;
         
        }


        if (LVL_NO_CHK == 2)
        {
            PlayArea.timeLeft = 310f;
            PlayArea.LVL_Coin = Random.Range(370,420);
            RenderSettings.skybox = Sky[3];
            Dir_Light.SetActive(false);

            RenderSettings.ambientLight = Color.gray;
        }

        if (LVL_NO_CHK == 3)
        {
            PlayArea.timeLeft = 420f;
            PlayArea.LVL_Coin = Random.Range(450, 530);
            RenderSettings.skybox = Sky[2];
            Dir_Light.SetActive(false);

            Car_Light_Obj[0].SetActive(true);
            Car_Light_Obj[1].SetActive(true);
        }

        if (LVL_NO_CHK == 4)
        {
            PlayArea.timeLeft = 600f;
            PlayArea.LVL_Coin = Random.Range(550, 620);
            RenderSettings.skybox = Sky[1];

            RenderSettings.ambientLight = Color.gray;
        }

        if (LVL_NO_CHK == 5)
        {
            PlayArea.timeLeft = 510f;
            PlayArea.LVL_Coin = Random.Range(650, 750);
            RenderSettings.skybox = Sky[3];
            Dir_Light.SetActive(false);

            RenderSettings.ambientLight = Color.gray;
        }

        if (LVL_NO_CHK == 6)
        {
            PlayArea.timeLeft = 610f;
            PlayArea.LVL_Coin = Random.Range(800, 920);
            RenderSettings.skybox = Sky[2];
            Dir_Light.SetActive(false);

            Car_Light_Obj[0].SetActive(true);
            Car_Light_Obj[1].SetActive(true);
        }

        if (LVL_NO_CHK == 7)
        {
            PlayArea.timeLeft = 560f;
            PlayArea.LVL_Coin = Random.Range(925, 1050);
            RenderSettings.skybox = Sky[0];

            RenderSettings.ambientLight = Color.gray;
        }

        if (LVL_NO_CHK == 8)
        {
            PlayArea.timeLeft = 690f;
            PlayArea.LVL_Coin = Random.Range(1100, 1300);
            RenderSettings.skybox = Sky[0];

            RenderSettings.ambientLight = Color.gray;
        }

        if (LVL_NO_CHK == 9)
        {
            PlayArea.timeLeft = 1050f;
            PlayArea.LVL_Coin = Random.Range(1320, 1500);
            RenderSettings.skybox = Sky[2];
            Dir_Light.SetActive(false);

            Car_Light_Obj[0].SetActive(true);
            Car_Light_Obj[1].SetActive(true);
        }

        if (LVL_NO_CHK == 10)
        {
            PlayArea.timeLeft = 900f;
            PlayArea.LVL_Coin = Random.Range(1500, 1800);
            RenderSettings.skybox = Sky[0];
            RenderSettings.ambientLight = Color.gray;
        }
    }

}
