/*
 * Runs an upgrade and paint shop for one car whose whole state lives in PlayerPrefs: gold in
 * CURRENT_GOLD, engine, speed and brake values with their min, max and purchased-level slot, six
 * color ownership flags and the control scheme. Start seeds defaults once and applies the saved
 * control scheme, then Update re-reads the prefs every frame to redraw prices, level bars, gold
 * and button states. Button handlers spend gold and then either raise a stat by a tenth of its
 * min-to-max range or mark a color as owned. When gold is short they open the Splash component's
 * popup on "Main Camera". Click and buy sounds come from a Sound_Manager on an object named
 * "SOUND" and are skipped if it is absent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CAR_UPGRADE : MonoBehaviour {
	
	
	public Image[] Fill_Bar;	
	public Text[] Fill_Value;
	/// <summary>
	/// These are price steps per level; Start replaces the initial values with 20, 25 and 30 before
	/// any price is computed.
	/// </summary>
	float Price_engine = 25;
	float Price_speed = 25;
	float Price_brake = 25;
	public Text[] BUY_TXT_Value;
	
	/// <summary>
	/// One price tag per color, indexed 0 to 5 for colors 1 to 6.
	/// </summary>
	public GameObject[] ColorPrice_Value;
	
	public Text Coin_TXT;
	public Text Coin_TXT2;


	/// <summary>
	/// Current prices, recomputed every Update and read by the upgrade handlers, so a click uses
	/// the price from the last frame.
	/// </summary>
	float Engine_Val;
	float Speed_Val;
	float Brake_Val;
		
	
	/// <summary>
	/// Both buttons show the same control icon; Control_IMG holds one texture per scheme, indexed 0
	/// to 2.
	/// </summary>
	public RawImage Control_BT;
	public RawImage Control_BT2;
	public Texture[] Control_IMG;
	
	public Button  FreeCoin_BT;
	
	public Button[] Upgrade_BT;
		
	// Use this for initialization
	void Start () { 
		Price_engine = 20;
		Price_speed  = 25;
		Price_brake = 30;
		
		// GetInt returns 0 for a missing key, so the defaults are seeded only when the key is
		// absent; the key is then set to 100 so later runs skip this block.
		if(PlayerPrefs.GetInt("FIRST_TIME_VALUES") == 0)
		{

			PlayerPrefs.SetInt("CAR_1_ENGINE", 4000);
			PlayerPrefs.SetInt("CAR_1_ENGINE_MIN", 4000);
			PlayerPrefs.SetInt("CAR_1_ENGINE_MAX", 6000);
			PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT", 0);

			PlayerPrefs.SetInt("CAR_1_SPEED", 160);
			PlayerPrefs.SetInt("CAR_1_SPEED_MIN", 160);
			PlayerPrefs.SetInt("CAR_1_SPEED_MAX", 250);
			PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT", 0);

			PlayerPrefs.SetInt("CAR_1_BRAKE", 3000);
			PlayerPrefs.SetInt("CAR_1_BRAKE_MIN", 3000);
			PlayerPrefs.SetInt("CAR_1_BRAKE_MAX", 9000);
			PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT", 0);


			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1", 1);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2", 0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3", 0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4", 0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5", 0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6", 0);
			
			PlayerPrefs.SetInt("CAR_COLOR", 1);
			
			PlayerPrefs.SetInt("CONTROL_NO", 3);
			
			PlayerPrefs.SetInt("FIRST_TIME_VALUES", 100);			
		}

		
		// CONTROL_NO is stored as 1 to 3 while ChangeController takes 0 to 2, so this rewrites the
		// same number and sets the matching icon; a stored value outside 1 to 3 matches no case
		// and leaves the icons as they are.
		ChangeController(PlayerPrefs.GetInt("CONTROL_NO") - 1);
		
	
		
	}

	// Update is called once per frame
	void Update () {

		// Price grows linearly with the level bought: at slot 3 the engine costs 220 + 20 × 3 =
		// 280, speed 250 + 25 × 3 = 325 and brake 230 + 30 × 3 = 320.
		Engine_Val = 220 + Price_engine * PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT");
		Speed_Val = 250 + Price_speed * PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT");
		Brake_Val = 230 + Price_brake * PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT");

		BUY_TXT_Value[0].text = "" + Engine_Val + " $";
		BUY_TXT_Value[1].text = "" + Speed_Val + " $";
		BUY_TXT_Value[2].text = "" + Brake_Val + " $";
	

		// Slots run from 0 to 10, so slot 4 fills the bar to 0.4 and reads 4/10.
		Fill_Bar[0].fillAmount = PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")/10f;		
		Fill_Value[0].text = "" + PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT") + "/10";
		
		Fill_Bar[1].fillAmount = PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")/10f;
		Fill_Value[1].text = "" + PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT") + "/10";
		
		Fill_Bar[2].fillAmount = PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")/10f;
		Fill_Value[2].text = "" + PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT") + "/10";
		
		Coin_TXT.text = "" + PlayerPrefs.GetInt("CURRENT_GOLD");
		Coin_TXT2.text = "" + PlayerPrefs.GetInt("CURRENT_GOLD");
		
		// A price tag is hidden once its color is owned; nothing here shows it again, only
		// Reset_Upgrade does.
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_1")== 1)
		{
			ColorPrice_Value[0].SetActive(false);
			
		}
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2")== 1)
		{
			ColorPrice_Value[1].SetActive(false);
		}

		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3")== 1)
		{
			ColorPrice_Value[2].SetActive(false);
		}

		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4")== 1)
		{
			ColorPrice_Value[3].SetActive(false);
		}

		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5")== 1)
		{
			ColorPrice_Value[4].SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6")== 1)
		{
			ColorPrice_Value[5].SetActive(false);
		}
		
		// Each upgrade button is disabled at level 10, the same cap checked inside its handler.
		if( PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT") >= 10)
		{
			Upgrade_BT[0].interactable =false;
		}
		else
		{
			Upgrade_BT[0].interactable =true;
		}
		
		
		if( PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT") >= 10)
		{
			Upgrade_BT[1].interactable =false;
		}
		else
		{
			Upgrade_BT[1].interactable =true;
		}
		
		
		if( PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT") >= 10)
		{
			Upgrade_BT[2].interactable =false;
		}
		else
		{
			Upgrade_BT[2].interactable =true;
		}
		
		
	}
	/// <summary>
	/// Grants 500 gold at once; the coroutine only keeps the button disabled for 2.5 seconds.
	/// </summary>
	public void BT_FreeCoin()
	{
		StartCoroutine(Coin_WaitDelay());
		
		
		PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + 500);
		
		
	}
	
	IEnumerator Coin_WaitDelay()
	{
		FreeCoin_BT.interactable = false;
		yield return new WaitForSeconds(2.5f);
		FreeCoin_BT.interactable = true;
	}
	
	public void BT_Upgrade_Engine()
	{
		BT_Sound();
		
		// Gold is an int compared with the float price; the cast below drops no value because
		// prices are whole numbers.
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= Engine_Val && PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT") < 10)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - (int)Engine_Val);
			
			// Each level adds a tenth of the min-to-max range using integer division: with the
			// seeded 4000 and 6000 the step is 200, so ten levels bring 4000 to 6000.
			PlayerPrefs.SetInt("CAR_1_ENGINE", PlayerPrefs.GetInt("CAR_1_ENGINE") + (PlayerPrefs.GetInt("CAR_1_ENGINE_MAX") - PlayerPrefs.GetInt("CAR_1_ENGINE_MIN"))/10);

			PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT", PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT") + 1);

			Debug.Log("Engine....." + PlayerPrefs.GetInt("CAR_1_ENGINE"));
			
			// The buy sound plays only after a successful purchase, following the click sound.
			BT_BuySound();
		}
		else
		{
			// At the cap the click only plays the sound; the shortfall popup opens only while a
			// level could still be bought.
			if(PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT") < 10)
			{
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
			
		}
	}
	
	public void BT_Upgrade_Speed()
	{
		BT_Sound();
		
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= Speed_Val && PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT") < 10)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - (int)Speed_Val);
			
			// With the seeded 160 and 250 the step is 90 / 10 = 9, reaching 250 after ten levels.
			PlayerPrefs.SetInt("CAR_1_SPEED", PlayerPrefs.GetInt("CAR_1_SPEED") + (PlayerPrefs.GetInt("CAR_1_SPEED_MAX") - PlayerPrefs.GetInt("CAR_1_SPEED_MIN"))/10);

			PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT", PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT") + 1);

			Debug.Log("Speed....." + PlayerPrefs.GetInt("CAR_1_SPEED"));
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT") < 10)
			{
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	public void BT_Upgrade_Brake()
	{
		BT_Sound();
		
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= Brake_Val && PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT") < 10)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - (int)Brake_Val);
			
			// With the seeded 3000 and 9000 each level adds 600.
			PlayerPrefs.SetInt("CAR_1_BRAKE", PlayerPrefs.GetInt("CAR_1_BRAKE") + (PlayerPrefs.GetInt("CAR_1_BRAKE_MAX") - PlayerPrefs.GetInt("CAR_1_BRAKE_MIN"))/10);
			
			PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT", PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT") + 1);
			
			Debug.Log("Brake....." + PlayerPrefs.GetInt("CAR_1_BRAKE"));
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT") < 10)
			{
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Color 1 is free: this sets its flag with no gold check and no cost.
	/// </summary>
	public void BT_Color_1()
	{
		BT_Sound();
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1", 1);
	}
	public void BT_Color_2()
	{
		BT_Sound();
		// Colors 2 to 6 cost 250, 500, 750, 1000 and 1250; an owned color is not charged again,
		// and for it the else branch shows nothing.
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= 250 && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2") == 0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - 250);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2", 1);
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2") == 0)
			{
				
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	public void BT_Color_3()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= 500 && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3") == 0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - 500);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3", 1);
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3") == 0)
			{
				
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	public void BT_Color_4()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= 750 && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4") == 0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - 750);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4", 1);
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4") == 0)
			{
				
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	public void BT_Color_5()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= 1000 && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5") == 0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - 1000);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5", 1);
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5") == 0)
			{
				
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	public void BT_Color_6()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CURRENT_GOLD") >= 1250 && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6") == 0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") - 1250);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6", 1);
			
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6") == 0)
			{
				
				GameObject goObj = GameObject.Find("Main Camera");
				if(goObj)
				{
					goObj.GetComponent<Splash>().BT_NotEnough_Open();
				}
			}
		}
	}
	
	/// <summary>
	/// Restores stats, slots and color ownership using lower starting engine, speed and brake
	/// values than the first-run seed (3000, 100, 2500), so an engine level then adds (6000 − 3000)
	/// / 10 = 300; gold and CONTROL_NO are left as they are.
	/// </summary>
	public void Reset_Upgrade()
	{
		
		PlayerPrefs.SetInt("CAR_1_ENGINE", 3000);
		PlayerPrefs.SetInt("CAR_1_ENGINE_MIN", 3000);
		PlayerPrefs.SetInt("CAR_1_ENGINE_MAX", 6000);
		PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT", 0);
		
		PlayerPrefs.SetInt("CAR_1_SPEED", 100);
		PlayerPrefs.SetInt("CAR_1_SPEED_MIN", 100);
		PlayerPrefs.SetInt("CAR_1_SPEED_MAX", 250);
		PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT", 0);
		
		PlayerPrefs.SetInt("CAR_1_BRAKE", 2500);
		PlayerPrefs.SetInt("CAR_1_BRAKE_MIN", 2500);
		PlayerPrefs.SetInt("CAR_1_BRAKE_MAX", 9000);
		PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT", 0);				
		
		
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1", 1);
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2", 0);
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3", 0);
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4", 0);
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5", 0);
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6", 0);
		
		PlayerPrefs.SetInt("CAR_COLOR", 1);
		
		// Tags 1 to 5 are shown again because those colors are unowned now, while tag 0 stays
		// hidden since color 1 remains owned.
		ColorPrice_Value[1].SetActive(true);
		ColorPrice_Value[2].SetActive(true);
		ColorPrice_Value[3].SetActive(true);
		ColorPrice_Value[4].SetActive(true);
		ColorPrice_Value[5].SetActive(true);

		
		
	}	
	
	/// <summary>
	/// Cycles the scheme 1 → 2 → 3 → 1; any other stored value also moves to 1.
	/// </summary>
	public void Controll_Click()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CONTROL_NO") == 1)
		{
			ChangeController(1);
		}
		else if(PlayerPrefs.GetInt("CONTROL_NO") == 2)
		{
			ChangeController(2);
		}
		else
		{
			ChangeController(0);
		}
	}
	
	/// <summary>
	/// Saves index + 1 as CONTROL_NO and shows the matching icon on both buttons; an index other
	/// than 0 to 2 does nothing.
	/// </summary>
	void ChangeController(int index)
	{
		switch(index)
		{
		case 0:
			PlayerPrefs.SetInt("CONTROL_NO",1);
			Control_BT.texture = Control_IMG[0];
			Control_BT2.texture = Control_IMG[0];
			break;
		case 1:
			PlayerPrefs.SetInt("CONTROL_NO", 2);
			Control_BT.texture = Control_IMG[1];
			Control_BT2.texture = Control_IMG[1];
			break;
		case 2:
			PlayerPrefs.SetInt("CONTROL_NO", 3);
			Control_BT.texture = Control_IMG[2];
			Control_BT2.texture = Control_IMG[2];
			break;
		}
	}
	
	void BT_Sound()
	{
		// Finds the SOUND object by name on each call; if none exists the sound is skipped.
		GameObject goObj = GameObject.Find("SOUND");
		if(goObj)
		{
			goObj.GetComponent<Sound_Manager>().BT_CLICK_Sound();
		}
	}
	
	void BT_BuySound()
	{
		GameObject goObj = GameObject.Find("SOUND");
		if(goObj)
		{
			goObj.GetComponent<Sound_Manager>().BT_BUY_CLICK_Sound();
		}
	}
	
	void BT_Alert_Sound()
	{
		GameObject goObj = GameObject.Find("SOUND");
		if(goObj)
		{
			goObj.GetComponent<Sound_Manager>().Alert_Open_Sound();
		}
	}
}
