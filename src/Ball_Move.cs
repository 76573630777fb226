using UnityEngine;

/// <summary>
/// Keeps the body kinematic until something hits it, then hands it to physics.
/// </summary>
public class Ball_Move : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	void OnCollisionEnter(Collision collision)
	{

			
			GetComponent<Rigidbody>().isKinematic = false;
		
		
		
	}

}
