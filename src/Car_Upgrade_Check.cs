using UnityEngine;

/// <summary>
/// Applies the saved upgrade values to the car controller once, at start, so purchases show up only
/// on the next spawn.
/// </summary>
public class Car_Upgrade_Check : MonoBehaviour {
	
		// Use this for initialization
	void Start () {

		// The int preference values are used as they are; before first launch has set them, they
		// read as 0.
		GetComponent<RCC_CarControllerV3>().engineTorque = PlayerPrefs.GetInt("CAR_1_ENGINE");
		GetComponent<RCC_CarControllerV3>().maxspeed = PlayerPrefs.GetInt("CAR_1_SPEED");
		GetComponent<RCC_CarControllerV3>().brake = PlayerPrefs.GetInt("CAR_1_BRAKE");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
