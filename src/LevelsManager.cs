/*
 * Enables the level buttons for the animal stored under "cur", unlocking each button whose
 * "level_{cur}_{i}" flag is 1. A chosen level is started through a loading object, and an AdMob
 * interstitial follows. The first level is unlocked on every visit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class LevelsManager : MonoBehaviour {
	public Button[] Levelno;
	public GameObject[] LoadingComponent;

	public AudioSource Musix;
	public AudioSource Sound;
    public GoogleMobileAdsDemoScript admobInstance;

    	
	void Start()
	{
        admobInstance = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();

        admobInstance.RequestInterstitial();


        if (PlayerPrefs.GetInt("music")==1)
		{
			Musix.Play();
		}
		
		// With "cur" at 2 this writes "level_2_0" = 1, so the first button is enabled even on a
		// fresh install.
		PlayerPrefs.SetInt("level_"+PlayerPrefs.GetInt("cur")+"_"+0,1);

		for(int i=0;i<Levelno.Length;i++)
		{
			
			if(PlayerPrefs.GetInt("level_"+PlayerPrefs.GetInt("cur")+"_"+i)== 1)
			{
				print ("level_"+PlayerPrefs.GetInt("cur")+"_"+i +  " = " +PlayerPrefs.GetInt("level_"+PlayerPrefs.GetInt("cur")+"_"+i));
				
				Levelno[i].interactable = true;
			}
			else
			{
				Levelno[i].interactable = false;
			}
			
		}
	}
	
	void Update()
	{
		
	}


	public void LevelBtnControl(int btnName)
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
		StartCoroutine(LoadLevel(btnName));
		
	}
	
	public void backToGallary()
	{
		if(PlayerPrefs.GetInt ("sound")==1) {
			Sound.Play();
		}
	
		SceneManager.LoadScene("Gallary");
	}
	
	/// <summary>
	/// Only animal 4 uses the second loading object and scene "lvelno_3"; all others use the first
	/// object and "lvelno_5". The level number reaches that scene through "SelectLevel". The
	/// interstitial comes two seconds after loading begins.
	/// </summary>
	public IEnumerator LoadLevel(int levelNo) {
		
		
		PlayerPrefs.SetInt("SelectLevel",levelNo);
		Debug.Log("Current Animal =="+ PlayerPrefs.GetInt("cur"));
		
		if(PlayerPrefs.GetInt("cur")==4) {
			LoadingComponent[1].SetActive(true);
			LoadingComponent[1].GetComponent<bl_SceneLoader>().LoadLevel("lvelno_3");
		}
		else
		{
			LoadingComponent[0].SetActive(true);
			LoadingComponent[0].GetComponent<bl_SceneLoader>().LoadLevel("lvelno_5");
		}
		
		yield return new WaitForSeconds(2);
		admobInstance.ShowInterstitial();

	}


}
