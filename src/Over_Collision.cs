/*
 * Ends the run on contact: touching or entering this object with any wheel or the car body sets
 * PlayArea.CHK_GameOver. PlayArea.Update turns that into the failed screen on its next frame
 * unless an end screen is already open. Having both handlers lets the object work as a solid or a
 * trigger collider.
 */
using UnityEngine;

public class Over_Collision : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    #region Collision Detection

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL") || other.gameObject.CompareTag("FR_WHEEL") || other.gameObject.CompareTag("RL_WHEEL") || other.gameObject.CompareTag("RR_WHEEL") || other.gameObject.CompareTag("CAR_BODY"))
        {
            PlayArea.CHK_GameOver = 1;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL") || other.gameObject.CompareTag("FR_WHEEL") || other.gameObject.CompareTag("RL_WHEEL") || other.gameObject.CompareTag("RR_WHEEL") || other.gameObject.CompareTag("CAR_BODY"))
        {
            PlayArea.CHK_GameOver = 1;
        }
    }


    #endregion
}
