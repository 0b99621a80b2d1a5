/*
 * Handles the in-game buttons on the level complete, game over and pause panels, each first
 * playing a click when the "sound" flag is 1. Start gets the ad SDKs ready so the pause screen has
 * something to show. Pausing freezes time through Time.timeScale and hides the action camera
 * behind the pause menu, and resuming restores both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;
using ChartboostSDK;



public class UIController : MonoBehaviour {
	
	public GameObject pauseMenu;	
	public AudioSource Sound;
    public GoogleMobileAdsDemoScript admobInstance;
    public GameObject ActionCam;
    void Start () {
        admobInstance = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();
        admobInstance.RequestInterstitial();
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        admobInstance.RequestInterstitial();
        Heyzap.HZVideoAd.Fetch();
        Heyzap.HZInterstitialAd.Fetch ();
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
	}

	public void ButtonClick()
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		
	}


	public void GameCompleteUI(string btnName)
	{
		ButtonClick();
		if(btnName=="next")
		{
			// Raises the stored level by one and reloads the current scene by build index, so the
			// next level runs in the same scene with the new "SelectLevel".
			PlayerPrefs.SetInt("SelectLevel",PlayerPrefs.GetInt("SelectLevel")+1);
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
		else if(btnName=="retry")
		{
			// "SelectLevel" is left as it is, so the same level is replayed.
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
		else if(btnName=="main")
		{
			SceneManager.LoadScene("MainMenu");
		}
	}
	
	public void GameOverUI(string btnName)
	{
		ButtonClick();
		if(btnName=="retry")
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
		else if(btnName=="main")
		{
			SceneManager.LoadScene("MainMenu");
		}
	}
	
	public void GamePauseUI(string btnName)
	{
		ButtonClick();
		// Providers are tried as Unity Ads, Heyzap video, Chartboost if cached, Heyzap
		// interstitial, then StartApp, which loads a fresh ad after showing. Unlike
		// AnimalsManager, this tries to show an ad on every pause.
		if(btnName=="pause")
		{

            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
            else if (Heyzap.HZVideoAd.IsAvailable())
            {
                Heyzap.HZVideoAd.Show();

            }
            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();

            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }

            pauseMenu.SetActive (true);
            ActionCam.SetActive(false);

            // A timeScale of 0 halts physics and scaled time until "resume" sets it back to 1.
            Time.timeScale = 0;

        }
        else if(btnName=="resume")
        {
            ActionCam.SetActive(true);
            pauseMenu.SetActive(false);
            Time.timeScale = 1;
        }
        else if(btnName=="retry")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if(btnName=="main")
        {
            // Leaving the pause screen unfreezes time, or the menus' timed waits never end.
            Time.timeScale = 1;
            SceneManager.LoadScene("MainMenu");
        }
    }



}
