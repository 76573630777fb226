using UnityEngine;

public class RESET_LAST_POINT : MonoBehaviour {

    public bool Col_Enter;
    public GameObject Save_Particle;
    public bool CAM_FPS;
    public bool CAM_NORMAL;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Any collider entering moves the shared respawn marker to this point. CAM_FPS and CAM_NORMAL
    /// each fire once and then clear.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Col_Enter = true;

        GameObject go = GameObject.Find("CAR_RESET_POS");
        if (go)
        {
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
        }


        // The particle goes, and is let go at once, so the save effect and sound play only on the
        // first pass, however many colliders enter before it is gone.
        if (Save_Particle != null)
        {
            Destroy(Save_Particle, 0.2f);
            Save_Particle = null;
            PlayArea.SavePointAnimationPlay = 1;
            GameObject sound = GameObject.Find("SOUND");
            if (sound)
            {
                sound.GetComponent<Sound_Manager>().PointCollect_Sound();
            }
        }

        if (CAM_FPS)
        {
            CAM_FPS = false;
            if (FindObjectOfType<RCC_Camera>())
            {
                FindObjectOfType<RCC_Camera>().ChangeCamera_First();
            }


            GameObject changeCamera = GameObject.Find("Change_Camera");
            if (changeCamera)
            {
                changeCamera.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }


        if (CAM_NORMAL)
        {
            CAM_NORMAL = false;
            if (FindObjectOfType<RCC_Camera>())
            {
                FindObjectOfType<RCC_Camera>().ChangeCamera_Default();
            }

            GameObject changeCamera = GameObject.Find("Change_Camera");
            if (changeCamera)
            {
                changeCamera.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
        }
    }
}
