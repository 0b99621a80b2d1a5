/*
 * Its only working code is a coroutine that waits 0.4 seconds, starts the large Android activity
 * indicator, then loads the "Shop" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Weapon_Shop : MonoBehaviour
{
	private const string SKU_REMOVE_ADS = "remove_ads";
	bool _isInitialized;
	string dummytext;
	
	private string _label = string.Empty;
	
	// Use this for initialization
	void Start () {
		
			
	}
	IEnumerator waitforMenu()
	{
		yield return new WaitForSeconds(0.4f);
		Handheld.SetActivityIndicatorStyle( AndroidActivityIndicatorStyle.Large );
		Handheld.StartActivityIndicator ();
		Application.LoadLevel("Shop");
	}
	
}
