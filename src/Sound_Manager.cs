using UnityEngine;

/// <summary>
/// Music and effect sounds on the object named "SOUND", kept alive across scene loads. Effects play
/// only while SOUND is 0, the "on" value; callers check MUSIC themselves.
/// </summary>
public class Sound_Manager : MonoBehaviour {

	static Sound_Manager Instance;

	public AudioSource BG_Sound;
	public AudioSource Playarea_BG;
	public AudioSource FX_Sound;

	public AudioClip BT_Click;
	public AudioClip BT_Buy;
	public AudioClip Alert_Open;
	public AudioClip LVL_Complete;
	public AudioClip GameOver;
	public AudioClip PointCollect;

	void Awake ()
	{
		// The copy in a newly loaded menu scene goes, so the music goes on and nothing is doubled.
		if(Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void BG_Play()
	{
		Playarea_BG.Stop();
		BG_Sound.volume = 1f;
		if(!BG_Sound.isPlaying) { BG_Sound.Play(); }
	}

	public void BG_Stop()
	{
		BG_Sound.Stop();
		Playarea_BG.Stop();
	}

	public void PlayareaBG_Sound()
	{
		BG_Sound.Stop();
		Playarea_BG.volume = 1f;
		if(!Playarea_BG.isPlaying) { Playarea_BG.Play(); }
	}

	public void BT_CLICK_Sound() { Play_FX(BT_Click); }

	public void BT_BUY_CLICK_Sound() { Play_FX(BT_Buy); }

	public void Alert_Open_Sound() { Play_FX(Alert_Open); }

	public void LVL_Complete_Sound() { Play_FX(LVL_Complete); }

	public void GameOver_Sound() { Play_FX(GameOver); }

	public void PointCollect_Sound() { Play_FX(PointCollect); }

	void Play_FX(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			FX_Sound.PlayOneShot(clip);
		}
	}
}
