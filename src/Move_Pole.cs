/*
 * Moves an object between its starting local height and a height value below it (down) or above it
 * (up), switching target every second. Update closes 10% of the remaining gap each frame, so the
 * motion eases in and only approaches each end.
 */
using UnityEngine;
using System.Collections;

public class Move_Pole : MonoBehaviour {

    private float st, end;
    public float value;
    public bool up;
    private bool Move = true;
    public bool down = true;

	// Use this for initialization
	void Start ()
    {
        // If neither down nor up is set, end keeps its default of 0 and the object heads toward
        // local y 0.
        st = transform.localPosition.y;

        if (down)
        {
            end = transform.localPosition.y - value;
        }
        else if(up)
        {
            end = transform.localPosition.y + value;
        }

        StartCoroutine(Delay_Move());
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Move)
        {
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, st, transform.localPosition.z), 0.1f);
        }
        else
        {
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, end, transform.localPosition.z), 0.1f);
        }
	}

    IEnumerator Delay_Move()
    {
        yield return new WaitForSeconds(1.0f);

        Move = false;

        yield return new WaitForSeconds(1.0f);

        Move = true;

        StartCoroutine(Delay_Move());
    }
}
