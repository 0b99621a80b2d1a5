/*
 * Runs the main menu. On start it grants coins on first launch, shows the balance, requests an
 * AdMob banner and interstitial, starts the other ad SDKs and shows an ad at once. Buttons switch
 * among the main, settings and exit panels, open web and store pages, or load the gallery and gun
 * store scenes. AnimalsManager reads and advances the static isAD counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using Heyzap;

public class MainMenuManager : MonoBehaviour {
	public GameObject mainMenu;
	public GameObject exitMenu;
	public GameObject settingMenu;	
	public AudioSource Sound;
	public Text Cash;
    /// <summary>
    /// Being static, the count survives scene loads; it starts at 0, so the first animal selection
    /// shows an ad.
    /// </summary>
    public static int isAD = 0;
    private GoogleMobileAdsDemoScript admobInstance;


	void Start()
	{
        admobInstance = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();
        
        	
		// GetInt returns 0 for a missing key, so only the first launch grants 1000 coins; setting
		// the flag stops it from repeating.
		if(PlayerPrefs.GetInt("FirstTimeStart")==0)
		{
			PlayerPrefs.SetInt("TotalCoins",1000);
			PlayerPrefs.SetInt("FirstTimeStart",1);
		}

		Cash.text = PlayerPrefs.GetInt("TotalCoins").ToString();
		
		
		admobInstance.RequestBanner();
		admobInstance.RequestInterstitial();


		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HZVideoAd.Fetch();
		Heyzap.HZInterstitialAd.Fetch ();


		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		
		
		// This ad is tried on every entry to the menu and is not gated by isAD; Chartboost is the
		// fallback and is recached after showing.
		if(UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show();
		} else {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			
		}
		
		
		
		
		
		
		
	}
	
	
	
	
	void Update()
	{
		// Escape, which is also the Android back button, swaps the main panel for the exit panel;
		// "Yes" or "No" in BtnControl then quits or swaps back.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			exitMenu.SetActive(true);
			mainMenu.SetActive(false);
		}
	}

    public void OpenUrl()
    {
        Application.OpenURL("https://docs.example/privacy-policy");
    }
    public void RateApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplepublisher.ultimate.hunting.animal.sniper.shooting");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
    }
    /// <summary>
    /// Any name not matched below does nothing beyond the click sound.
    /// </summary>
    public void BtnControl(string btnName)
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}

		if(btnName=="Hunt")
		{
		

			Application.LoadLevel("Gallary");


		}		
		else if(btnName=="Yes")
		{
			Application.Quit();
			
		}
		else if(btnName=="No")
		{
			exitMenu.SetActive(false);
			mainMenu.SetActive(true);
		}
		else if(btnName=="Setting")
		{
			settingMenu.SetActive(true);
			mainMenu.SetActive(false);
		}	
		else if(btnName=="backSetting")
		{
			mainMenu.SetActive(true);
			settingMenu.SetActive(false);
		}

	}

	/// <summary>
	/// The scene loads asynchronously, so the ad call runs at once while the gun store is still
	/// loading.
	/// </summary>
	public void GunStore()
	{

		SceneManager.LoadSceneAsync ("GunStore");
		UnityorHeyzaporChartboostAd ();

	}

	public void UnityorHeyzaporChartboostAd(){



		if(UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show();
		} else if(Heyzap.HZVideoAd.IsAvailable()) {
			Heyzap.HZVideoAd.Show();
		} else if(Heyzap.HZInterstitialAd.IsAvailable()) {
			Heyzap.HZInterstitialAd.Show();
		} else {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			
			
		}


	}
	
}
