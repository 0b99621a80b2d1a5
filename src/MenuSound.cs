using UnityEngine;

/// <summary>
/// The sound setting that SoundController saves as "sound" (1 is on).
/// </summary>
public class MenuSound : MonoBehaviour {

	public static bool is_Sound_On
	{
		get { return PlayerPrefs.GetInt("sound")==1; }
	}
}
