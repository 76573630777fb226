using UnityEngine;

/// <summary>
/// Fades the alpha in and out over a 2 second cycle; RAW_IMG takes priority over TXT.
/// </summary>
public class Image_Open_Close : MonoBehaviour {
	
	public bool TXT = false;
	public bool RAW_IMG = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float alpha = Mathf.PingPong(Time.time * 1f, 1f);
		if(RAW_IMG)
		{
			// Color takes 0 to 1 components, so 255 counts as full white when drawn; only the
			// alpha varies.
			GetComponent<UnityEngine.UI.RawImage>().color = new Color(255, 255, 255, alpha);
		}
		else if(TXT)
		{
			GetComponent<UnityEngine.UI.Text>().color = new Color(255, 0, 0, alpha);
		}
	
	}
}
