using UnityEngine;

/// <summary>
/// Spins the object around Z by 2 degrees per frame, so speed depends on frame rate; Left takes
/// priority over Right.
/// </summary>
public class Rotate_Image : MonoBehaviour {
	public bool Left = false;
	public bool Right = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Left)
		{
			transform.Rotate(0,0,2 );
		}

		else if (Right)
		{
			transform.Rotate(0,0, -2);
		}
	}
}
