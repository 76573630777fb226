using UnityEngine;

public class Rotation_Obj : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Turns by a fixed amount per frame, so the speed follows the frame rate.
        transform.Rotate(0f, 0.2f, 0f);
	}
}
