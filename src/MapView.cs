using UnityEngine;

/// <summary>
/// The level chosen on the MapView screen, which LevelsManager saves as "SelectLevel".
/// </summary>
public class MapView : MonoBehaviour {

	public static int cur_level
	{
		get { return PlayerPrefs.GetInt("SelectLevel"); }
	}
}
