/*
 * Drives the animal selection screen. Start plays music when the stored "music" flag is 1 and gets
 * the ad SDKs ready. A button press stores the chosen animal in PlayerPrefs, under "cur" as an
 * index and "SelectAnimal" as a name, opens the map scene and may show an ad. The ad step is gated
 * by MainMenuManager.isAD, a counter shared across scenes.
 */
using UnityEngine;


public class AnimalsManager : MonoBehaviour {
	public AudioSource Musix;
	public AudioSource Sound;
	void Start()
	{
		
		if(PlayerPrefs.GetInt("music")==1)
		{
			Musix.Play();
		}
		
		// Caching and fetching here gives UnityorHeyzaporChartboostAd ads ready to show later.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HZVideoAd.Fetch();
		Heyzap.HZInterstitialAd.Fetch ();
	}

	public void backToMenu()
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		
		Application.LoadLevel("MainMenu");
	 }
	/// <summary>
	/// btnName runs from 1 to 8, one per animal; any other value stores nothing, but the click
	/// sound and the ad step still run.
	/// </summary>
	public void AnimalBtnControl(int btnName)
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		
		
		if(btnName==1) {
			PlayerPrefs.SetInt("cur",1);
			// The method keeps running after this call, so the name on the next line is still
			// stored.
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Bear");
		}
		else if(btnName==2) {
			PlayerPrefs.SetInt("cur",2);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Stag");
		}
		else if(btnName==3) {
			PlayerPrefs.SetInt("cur",3);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Boar");
		}
		else if(btnName==4) {
			PlayerPrefs.SetInt("cur",4);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Wolf");
		}
		else if(btnName==5) {
			PlayerPrefs.SetInt("cur",5);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","RHINO");
		}
		else if(btnName==6) {
			PlayerPrefs.SetInt("cur",6);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Gazelle");
		}
		else if(btnName==7) {
			PlayerPrefs.SetInt("cur",7);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Buffalo");
		}
		else if(btnName==8) {
			PlayerPrefs.SetInt("cur",8);
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Hyena");
		}
Debug.Log("Current Animal =="+ PlayerPrefs.GetInt("cur"));
		
		 UnityorHeyzaporChartboostAd();


	}

	/// <summary>
	/// Shows an ad only when isAD is a multiple of three: at 0, 3 and 6 one is shown, at 1, 2, 4
	/// and 5 none, and the count rises on every call either way. Providers are tried as Unity Ads,
	/// Heyzap video, Heyzap interstitial, then Chartboost, which is recached after showing.
	/// </summary>
	public void UnityorHeyzaporChartboostAd(){
		if (MainMenuManager.isAD % 3 == 0) {

			if (UnityEngine.Advertisements.Advertisement.IsReady()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			} else if (Heyzap.HZVideoAd.IsAvailable ()) {
				Heyzap.HZVideoAd.Show ();
			} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			} else {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
				
				
			}
		
		}

		MainMenuManager.isAD ++;

	}
	
}
