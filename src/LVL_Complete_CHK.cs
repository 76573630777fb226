/*
 * Works out when the car is parked. Each wheel tag that enters or leaves this trigger sets or
 * clears a 0/1 flag. Once all four flags are 1, a self-restarting coroutine counts the shared
 * static counter down from 5 to 0, one step per second, and then sets PlayArea.CHK_LEVEL_Complete.
 * A wheel leaving puts counter back to 6 and stops the count. PlayArea reads counter each frame to
 * draw the parking bar.
 */
using UnityEngine;
using System.Collections;

public class LVL_Complete_CHK : MonoBehaviour {

    private int FL, FR, RL, RR;
    /// <summary>
    /// Static so PlayArea can read it: 6 means idle, 5 down to 1 means counting, and 0 means the
    /// park succeeded.
    /// </summary>
    public static float counter = 6;

	void Start ()
    {
        counter = 6;
        FL = FR = RL = RR = 0;		
	}
	
	
	void Update ()
    {
        // Requiring counter >= 6 starts the chain only once, because counter drops to 5 straight
        // away and later frames skip this branch. After success counter stays at 0, so the count
        // does not start again.
        if (FL == 1 && FR == 1 && RL == 1 && RR == 1 && counter >= 6)
        {
            counter = 5;
            StartCoroutine(LVL_COMP());
        }        

        else if (FL == 0 || FR == 0 || RL == 0 || RR == 0)
        {
            counter = 6;
            // A wheel is out, so the running chain stops here and a wheel coming back starts a
            // fresh count.
            StopAllCoroutines();
        }
	}

    IEnumerator LVL_COMP()
    {
        Debug.Log("Count" + counter);
        yield return new WaitForSeconds(1.0f);

        // Trace: 5→4→3→2→1→0 over five one-second waits, so all four wheels must stay inside for
        // about five seconds. Each pass starts the next pass before ending.
        if (counter <= 5)
        {
            counter--;
            if(counter <= 0)
            {
                StopCoroutine(LVL_COMP());
           
                    PlayArea.CHK_LEVEL_Complete = 1;
                    Debug.Log("Level... Completed....");
            }
            else
            {
                StartCoroutine(LVL_COMP());
            }
        }
        else
        {
            StopCoroutine(LVL_COMP());
            counter = 6;
        }

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL"))
        {
            FL = 1;
        }

        if (other.gameObject.CompareTag("FR_WHEEL"))
        {
            FR = 1;
        }

        if (other.gameObject.CompareTag("RL_WHEEL"))
        {
            RL = 1;
        }

        if (other.gameObject.CompareTag("RR_WHEEL"))
        {
            RR = 1;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL"))
        {
            FL = 0;
            counter = 6;
            StopAllCoroutines();
        }

        if (other.gameObject.CompareTag("FR_WHEEL"))
        {
            FR = 0;
            counter = 6;
            StopAllCoroutines();
        }

        if (other.gameObject.CompareTag("RL_WHEEL"))
        {
            RL = 0;
            counter = 6;
            StopAllCoroutines();
        }

        if (other.gameObject.CompareTag("RR_WHEEL"))
        {
            RR = 0;
            counter = 6;
            StopAllCoroutines();
        }
    }

}
