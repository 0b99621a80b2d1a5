using UnityEngine;

/// <summary>
/// Sits on the "MenuMusic" object. The music setting is the one SoundController saves as "music"
/// (1 is on), so the gallery and the settings agree.
/// </summary>
public class GameMusic : MonoBehaviour {

	public static bool is_music_On
	{
		get { return PlayerPrefs.GetInt("music")==1; }
	}

	void MusicOn()
	{
		GetComponent<AudioSource>().Play();
	}

	void MusicOff()
	{
		GetComponent<AudioSource>().Stop();
	}
}
