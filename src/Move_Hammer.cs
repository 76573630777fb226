/*
 * Swings an object about its local X axis. A coroutine flips Move every three seconds. While Move
 * is true, Update turns the object by -value each frame as long as its X angle is at most 80.
 * Otherwise it turns by +value each frame until the angle falls between 260 and 270. Speed depends
 * on frame rate, because the step is applied per frame.
 */
using UnityEngine;
using System.Collections;

public class Move_Hammer : MonoBehaviour {

    private float st, end;
    public float value;
    public bool up;
    private bool Move = true;
    public bool down = true;

    // Use this for initialization
    void Start()
    {
        st = 90;
        end = 270;

        StartCoroutine(Delay_Move());
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("..." + transform.localEulerAngles.x);

        if (Move)
        {
            if (transform.localEulerAngles.x <= 80)
            {
                transform.Rotate(-value,0,0);
            }
        }
        else
        {
            if((transform.localEulerAngles.x <= 270) && (transform.localEulerAngles.x >= 260))
            {
                
            }
            else
            {
                transform.Rotate(value, 0, 0);
            }
           
        }
    }

    IEnumerator Delay_Move()
    {
        yield return new WaitForSeconds(3.0f);

        Move = false;

        yield return new WaitForSeconds(3.0f);

        Move = true;

        StartCoroutine(Delay_Move());
    }




}
