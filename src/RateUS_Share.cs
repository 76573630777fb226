/*
 * Store actions called from the UI and from PlayArea. It shares a text with the app's store
 * listing through EasyMobile's native share, opens the listing for rating, and opens a developer
 * page. Rating sets RATE_CLICK to 1, which stops PlayArea's rate prompt.
 */
using UnityEngine;
using EasyMobile;


public class RateUS_Share : MonoBehaviour {

    public string GAME_NAME = string.Empty;
    public string App_URL = string.Empty;
    public string MOREGAME_URL = string.Empty;



    // Use this for initialization
    void Start ()
    {

	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    public void User_Share_TextURL()
    {
        // The product name, then a newline, then the store listing address built from the app
        // identifier.
        string ShareTXT = "Download " + Application.productName + "\n" + "https://play.google.com/store/apps/details?id=" + Application.identifier;


        MobileNativeShare.ShareURL(ShareTXT, string.Empty);
                
    }

    public void User_RateUS_Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        PlayerPrefs.SetInt("RATE_CLICK", 1);
    }

    public void User_MoreGame_Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + "NorlaTro");
    }

}
