using UnityEngine;

public class Ball_Move_Start : MonoBehaviour {
	public GameObject[] Ball;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
				
	}


	/// <summary>
	/// Releases every ball on any collision; only the first entry is checked for null, so a later
	/// empty slot still throws.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{				
		if(Ball[0] != null)
		{
			for(int i = 0; i < Ball.Length; i++)
			{
				Ball[i].GetComponent<Rigidbody>().isKinematic = false;
			}
		}		
		
		
	}
	
}
