/*
 * Pulses the object's scale: a looping coroutine flips Scaling every 0.4 seconds, and Update eases
 * the scale 5% per frame toward 1.2 or 1.
 */
using UnityEngine;
using System.Collections;

public class Scale_Animation : MonoBehaviour {
	
	bool Scaling = false;
	
	bool Start_Stop = true;
	void Start()
	{
		Start_Stop = true;
		Scale_Ani_Start ();
	}
	
	void Update()
	{
		if(Scaling)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3 (1.2f, 1.2f, 1.2f), 0.05f);
		}
		
		else
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3 (1f, 1f, 1f), 0.05f);
		}
		
	}
	
	public void Scale_Ani_Start () {
		// Start_Stop keeps a second loop from starting while one runs; Scale_Ani_Stop clears it.
		if(Start_Stop)
		{
			Start_Stop = false;
			StartCoroutine(Delay_Scale());
		}
	}
	
	public void Scale_Ani_Stop () {
		Start_Stop = true;
		StopAllCoroutines();
		Scaling = false;
	}
	
	IEnumerator Delay_Scale()
	{
		Scaling = true;
		yield return new WaitForSeconds(0.4f);
		
		Scaling = false;
		yield return new WaitForSeconds(0.4f);
		StartCoroutine(Delay_Scale());
	}
	
	
}
