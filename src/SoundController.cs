/*
 * Keeps the "music" and "sound" PlayerPrefs flags in step with two UI toggles and plays or stops
 * the background music. Both flags are set to on the first time it runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class SoundController : MonoBehaviour {
	
	public Toggle music;
	public Toggle sound;
	
	public AudioSource Musix;
	public AudioSource Sound;
	
	void Awake()
	{
		
		if(PlayerPrefs.GetInt("music_first")==0)
		{
			PlayerPrefs.SetInt("music",1);
			PlayerPrefs.SetInt("music_first",1);
		}
		
		if(PlayerPrefs.GetInt("sound_first")==0)
		{
			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.SetInt("sound_first",1);
		}
		
		CheckSoundToggle();
		
		if(PlayerPrefs.GetInt("music")==1)
		{
			// Toggles are only set when build index 0 is loaded; in other scenes the toggle fields
			// are not read here.
			if(Application.loadedLevel==0)
			{
				music.isOn = true;
			}
			Musix.Play();
		}
		else
		{
			if(Application.loadedLevel==0)
			{
				music.isOn = false;
			}
			Musix.Stop();
		}
		
		
		
	}
	
	void CheckSoundToggle()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			if(Application.loadedLevel==0)
			{
				sound.isOn = true;
			}
		}
		else 
		{
			if(Application.loadedLevel==0)
			{
				sound.isOn = false;
			}
		}
		
	}
	
	public void ToggleMusic()
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		if(music.isOn)
		{
			PlayerPrefs.SetInt("music",1);
			Musix.Play();
		}else
		{
			PlayerPrefs.SetInt("music",0);
			Musix.Pause();
		}
	}
	
	/// <summary>
	/// The click checks the flag before it changes, so switching sound off still clicks once while
	/// switching it on stays silent.
	/// </summary>
	public void ToggleSound()
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		if(sound.isOn)
		{
			PlayerPrefs.SetInt("sound",1);
		}else
		{
			PlayerPrefs.SetInt("sound",0);
		}
	}
}
