// Stand-in for the car package's classes (not the package itself): the members that the scripts
// call. Physics is not simulated, so the car's speed stays as it is set.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float engineTorque, maxspeed, brake;
	public bool canControl = true;
	public float speed;

	/// <summary>
	/// Puts the car at CAR_RESET_POS, stopped and free to move.
	/// </summary>
	public void ResetCar_USER()
	{
		GameObject point = GameObject.Find("CAR_RESET_POS");
		transform.position = point.transform.position;
		transform.rotation = point.transform.rotation;
		speed = 0;
		GetComponent<Rigidbody>().isKinematic = false;
	}
}

public class RCC_Camera : MonoBehaviour
{
	public bool firstPerson;

	public void ChangeCamera_First()
	{
		firstPerson = true;
		Engine.Say("camera: first person");
	}

	public void ChangeCamera_Default()
	{
		firstPerson = false;
		Engine.Say("camera: default");
	}
}

public class RCC_UIDashboardButton : MonoBehaviour
{
	public const int DefaultGear = 1;
	public int gear = DefaultGear;

	public void Default_Gear_On_Reset() { gear = DefaultGear; }
}
