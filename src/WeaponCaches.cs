/*
 * Runs a weapon shop screen whose progress is kept in PlayerPrefs: "TotalCoins" holds the balance,
 * "isWeapon{i}Purchased" marks owned guns and "Gun" holds the chosen one. WeaponIndex is set by
 * PurchaseWeapons from a button's text, and most of the class reads it. Every frame, Update shows
 * the matching gun, price label and stat sliders, and Buy charges for that gun. When coins fall
 * short, Buy moves on to WatchVideo, which tries Unity Ads, then an AdMob rewarded video, then a
 * three-second notice. A finished Unity Ads video pays out the stored cashAdded amount through
 * adReward.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class WeaponCaches : MonoBehaviour
{
  	public GameObject gos_WeaponSystem;
	public GameObject AttachmentSystem;
	public GameObject WeapoSelection;
	public GameObject gos_Cong;
	public GameObject gos_VideoNotAvaiable;
	public GameObject buyButton;
	public GameObject nextButton;
	public Text buyAlert;
	
	public static bool IsHealth;
	public int WeaponIndex;		
	public Text[] WeaponText;	
	public Text TotalCoins;
	public int[] WeaponPrice;
	public float[] power;
	public float[] range;
	public float[] fire;
	public float[] Stability;
	public GameObject[] Guns;
	public Slider power_slider;
	public Slider range_slider;
	public Slider fire_slider;
	public Slider Stability_slider;
	public AudioSource btnSound;
	private int cashAdded;
	private GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
	private string zoneId = "rewardedVideo";
	public Text[] gunPriceArray;
  	public Text currentgunPrice;
	
	// Use this for initialization
	void Start () 
	{		
		nextButton.SetActive(true);
		rewardBasedVideo =  GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
		// Gun 0 is always labelled Free. Other guns read their owned flag, which GetInt returns as
		// 0 when the key was never saved, so WeaponPrice needs an entry for every WeaponText
		// index.
		for (int i=0; i<WeaponText.Length; i++) {
			if(i==0)
			{
				WeaponText[i].text = "Free";
				continue;
			}
		
			if(PlayerPrefs.GetInt("isWeapon"+i+"Purchased")==1)
			{
				WeaponText[i].text = "Purchased";
			}
			else 
			{
				WeaponText[i].text = WeaponPrice[i].ToString();
			}
	
		}

	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (WeaponIndex == 0)
		{
			nextButton.SetActive (true);
		}
		Debug.Log("weapon index number"+ WeaponIndex);
    for(int i=0;i < Guns.Length;i++)
    {
      // Only the gun at WeaponIndex stays active. Its price label becomes currentgunPrice and the
      // four sliders copy its stats, so every per-gun array must be at least as long as Guns.
      if(i==WeaponIndex)
      {
        Guns[i].SetActive(true);
        gunPriceArray[i].enabled=true;
		currentgunPrice=gunPriceArray[i];

		power_slider.value=power[i];
		range_slider.value=range[i];
		fire_slider.value=fire[i];
		Stability_slider.value=Stability[i];

      }
      
      else
      {
        gunPriceArray[i].enabled=false;
        Guns[i].SetActive(false);
      }
    } 
		
	}	
	
	
	public void Btn_Controller(string btnName)
	{
		// "Weapon" clears the static IsHealth flag and "Back" returns to MainMenu. Any other name
		// does nothing.
		if(btnName=="Weapon")
		{
			ButtonClick ();	
			IsHealth=false;
		}
		else if(btnName=="Back")
		{
			ButtonClick ();
			Application.LoadLevel("MainMenu");
		}
		
		
	}	
	
	
	public void Buy()
	{	
		if(PlayerPrefs.GetInt("isWeapon"+WeaponIndex+"Purchased")==0)//weapon has notbeen purchased
		{
			// Example: with 500 coins and a price of 300, 200 coins are left, the gun is marked
			// owned and saved as Gun, and HideAlert clears the message one second later.
			if(PlayerPrefs.GetInt("TotalCoins")>=WeaponPrice[WeaponIndex])
			{
				PlayerPrefs.SetInt("TotalCoins",(PlayerPrefs.GetInt("TotalCoins")-WeaponPrice[WeaponIndex]));		
				buyAlert.text="Buy Successfully!";
				PlayerPrefs.SetInt("isWeapon"+WeaponIndex+"Purchased",1);
				PlayerPrefs.SetInt("Gun",WeaponIndex);
				WeaponText[WeaponIndex].text="Purchased";
				Invoke("HideAlert",1.0f);	
			}
			else
			{	
				buyAlert.text="Not Enough Cash!";
				Invoke("HideAlert",1.0f);	
			}
			
		}
		
		// When the gun is still not owned because coins are short, it starts a 100-coin video.
		if(PlayerPrefs.GetInt("isWeapon"+WeaponIndex+"Purchased")==0 && PlayerPrefs.GetInt("TotalCoins")<WeaponPrice[WeaponIndex]){
				WatchVideo(100);
			}
	}
	
	public void PurchaseWeapons(string btnWeaponIndex)
	{
	  GameObject currentSelected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
	  // int.Parse throws on non-numeric text. Only the free gun 0 or an owned gun becomes the saved "Gun".
	  WeaponIndex = int.Parse(btnWeaponIndex);
	  Debug.Log("Weapon Index:"+WeaponIndex);               
	  if(WeaponIndex!=0 && PlayerPrefs.GetInt("isWeapon"+WeaponIndex+"Purchased")==0)
	  {
	  	return;
	  }
	  // Cases 0 to 6 all save the same index, so an owned index above 6 is not saved.
	  switch(WeaponIndex)
	  {
	    case 0:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	        break;
	    case 1:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;
	    case 2:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;
	    	
	      case 3:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;
	    	
	      case 4:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;
	    	
	    	
	      case 5:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;

	      case 6:
	    		PlayerPrefs.SetInt("Gun",WeaponIndex);
	    	break;

	   }										
	}
	
	private void HideAlert()
	{
		buyAlert.text=string.Empty;
	}


	void FindButtonClickedName(GameObject go)
	{
		if(go != null)
		{
			// GameObject.Find searches again by name among active objects, so if names repeat it
			// may disable a different button than go.
			GameObject.Find(go.name).GetComponent<Button>().enabled=false;
			Debug.Log("Clicked on : " + go.name);
		}

		else
			Debug.Log("currentSelectedGameObject is null");
	}


	//video works
	/* 
	 * Here for Rewarded Ads,If the ads is not ready from unity ads 
	 * we will try to show the video from AdMob, for this case we need to LoadRewardBasedVideo again
	 * if not ads show we will direct say ads not availabe at your location
	 * 
	*/
	public void WatchVideo(int cashAdd){
		ButtonClick ();
		// Kept for HandleShowResult, which runs later when the Unity Ads video ends.
		cashAdded = cashAdd;
		// Unity Ads is tried first. AdMob is used only when Unity Ads has no video ready, and the
		// notice appears only when neither has one.
		if(Advertisement.IsReady(zoneId))
		{
			Advertisement.Show(zoneId,new ShowOptions{resultCallback=HandleShowResult});
		}
		else{
			if(rewardBasedVideo.IsLoaded()){
				rewardBasedVideo.Show ();
				GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo ();
			}
			else{
				VideoNotShow ();
			}
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		// Only a finished video pays out; a skipped or failed one leaves the coins unchanged.
		switch(result)
		{
		case ShowResult.Finished:
			adReward ();
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	public void adReward(){
		// Example: 150 coins plus a 100-coin reward saves 250 and shows it. The panel then stays
		// open until CloseDialogue.
		PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + cashAdded));	
		TotalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString ();
		Congratulaion ();
	}

	public void VideoNotShow(){
		StartCoroutine (VideoNotShowImage ());
	}

	public IEnumerator VideoNotShowImage(){
		
		gos_VideoNotAvaiable.SetActive (true);
		yield return new WaitForSeconds(3.0f);
		gos_VideoNotAvaiable.SetActive (false);
		
	}

	public void Congratulaion(){
		gos_Cong.SetActive (true);
		
	}

	public void CloseDialogue()
	{
		ButtonClick ();
		gos_Cong.SetActive (false);
	}

	public void ButtonClick(){
		// A missing "sound" key reads as 0, so clicks stay silent until it is set to 1.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			btnSound.Play();
		}

	}
}
