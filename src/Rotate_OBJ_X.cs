using UnityEngine;

public class Rotate_OBJ_X : MonoBehaviour {

    public bool right;
    public bool Left = true;
    public float Value = 0.1f; 
// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Rotation stops whenever timeScale is anything but exactly 1.
        if (Time.timeScale == 1f)
        {
            // Left defaults to true and takes priority over right.
            if (Left)
            {
                transform.Rotate(Value, 0, 0);
            }
            else if (right)
            {
                transform.Rotate(-Value, 0, 0);
            }
        }
	}
}
