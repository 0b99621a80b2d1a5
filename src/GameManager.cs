/*
 * Runs one hunting round. Start reads the chosen animal ("cur") and level ("SelectLevel") to set
 * the kill count and time limit, places the player, activates targets, shows the hint and prepares
 * the ad SDKs. Update starts the hint wait once, then counts down while targets remain. Time
 * running out leads through WaitGameOver to the game-over panel; reaching the kill count leads
 * through WaitLevelComplete to the level-complete panel, coins and an unlocked level. Start resets
 * the static flags each round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
using ChartboostSDK;
public class GameManager : MonoBehaviour {
	
	public GameObject Player;
	public GameObject gameover;
	public GameObject levelcomplete;
	public GameObject hint;
	public GameObject hud;
	/// <summary>
	/// This stays false until Update's first frame starts the hint wait, and later frames use it so
	/// the wait never starts twice.
	/// </summary>
	public static bool is_touch;
	
	public GameObject pause;
	public GameObject hit;
	/// <summary>
	/// Seconds left on the round timer; it starts at totaltime, and RewardPlayer can add to it.
	/// </summary>
	public static float gameTime;
	private float totaltime;
	public static float remaintime;
	private static float best;
	private static float current;
	private string text=string.Empty;
	private string animaltext=string.Empty;
	private string targettext=string.Empty;
	/// <summary>
	/// Kills needed to win; Start sets it from the level and then lowers it by skippedTargets.
	/// </summary>
	private int totaltarget=2;
	public Text time;
	public Text lvlhint;
	public Text target;
	private GameObject instantiatedObj;
	/// <summary>
	/// This is set for levels 5 to 9 when "cur" is at most 5. The Bear loop leaves this many
	/// leading targets inactive, and the kill count drops by the same amount.
	/// </summary>
	private int skippedTargets;
	public int cur_target;
	public GameObject[] Bear;
	public GameObject[] Boar;
	
	
	public GameObject[] Stag;
	public GameObject[] Wolf;
	public GameObject[] Rhino;
	public GameObject Hyena;
	public GameObject Gazelle;
	public GameObject Buffalo;

	public GameObject ConfirmationPanel;
	public Vector3[] playerPositions;
	public static bool is_pause=false;
	public static bool is_Timeup=false;

	public static bool is_completed=false;
	public AudioClip[] attack;
	public AudioSource Musix;
	/// <summary>
	/// Counts ad requests across rounds; even values use the AdMob interstitial, and odd values use
	/// the fallback chain.
	/// </summary>
	public static int switchAds;
	public GoogleMobileAdsDemoScript admobInstance;
	// Use this for initialization
	void Start () 
	{
		if(ConfirmationPanel)
		{
			ConfirmationPanel.SetActive(false);				
		}

		if(PlayerPrefs.GetInt("music")==1)
		{
			Musix.Play();
		}
		
		admobInstance=GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();
		
		Time.timeScale=1f;
		hint.SetActiveRecursively(true);
		hud.SetActive(false);
		is_touch=false;
		pause.SetActive(true);
		
		is_completed=false;
		is_pause=true;
		is_Timeup=false;

		animaltext=string.Empty;
		// The best time for this level is formatted as m:ss, so 75 s gives "1:15".
		best = PlayerPrefs.GetFloat("best_"+ MapView.cur_level);

		int minutes = Mathf.FloorToInt(best / 60f);
		int seconds = Mathf.FloorToInt(best- minutes * 60);
		text = string.Format("{0:0}:{1:00}", minutes, seconds);
		skippedTargets=0;
		// Animals 1 to 5 and animals 6 to 8 use separate per-level tables. For example, at level 3
		// animal 2 needs 5 kills in 60 s, while animal 7 needs 7 kills in 90 s.
		if(PlayerPrefs.GetInt("cur") <=5)
		{
			if(PlayerPrefs.GetInt("SelectLevel") ==0)
			{
				totaltarget=2;
				totaltime=30;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==1)
			{
				totaltarget=3;
				totaltime=45;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==2)
			{
				totaltarget=4;
				totaltime=60;
				
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==3)
			{
				totaltarget=5;
				totaltime=60;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==4)
			{
				totaltarget=6;
				totaltime=90;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==5)
			{
				skippedTargets=1;
				totaltarget=7;
				totaltime=90;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==6)
			{
				skippedTargets=2;
				totaltarget=8;
				totaltime=90;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==7)
			{
				skippedTargets=3;
				totaltarget=9;
				totaltime=100;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==8)
			{
				skippedTargets=4;
				totaltarget=10;
				totaltime=120;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==9)
			{
				skippedTargets=5;
				totaltarget=11;
				totaltime=100;
				
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("SelectLevel") ==0)
			{
				totaltarget=2;
				totaltime=40;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==1)
			{
				totaltarget=3;
				totaltime=60;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==2)
			{
				totaltarget=5;
				totaltime=80;
				
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==3)
			{
				totaltarget=7;
				totaltime=90;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==4)
			{
				totaltarget=9;
				totaltime=100;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==5)
			{

				totaltarget=10;
				totaltime=100;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==6)
			{
				totaltarget=12;
				totaltime=120;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==7)
			{
				
				totaltarget=14;
				totaltime=130;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==8)
			{
				totaltarget=15;
				totaltime=120;
			}
			else if(PlayerPrefs.GetInt("SelectLevel") ==9)
			{
				totaltarget=20;
				totaltime=130;
				
			}
		}
				gameTime=totaltime;
		   if(PlayerPrefs.GetInt("cur")==1)
			 { 
			 	animaltext="Bear";
			 	Player.transform.position=playerPositions[0];
			 	Debug.Log("aaa");
					 // At Bear level 5, with 7 targets and 1 skipped, this turns on Bear[1]
					 // through Bear[6].
					 for(int i=skippedTargets ; i <=totaltarget-1 ; i++)
					 {
					 	
					 	Bear[i].SetActive(true);
					 }
			 	
			 }
		 else if(PlayerPrefs.GetInt("cur")==2)
		 { 
		 	animaltext="Stag";
		 	Player.transform.position=playerPositions[1];
		 	Player.transform.Rotate(0,193,0);
		 	 for(int i=0 ; i <=totaltarget-1 ; i++)
		 	 {
		 	 	Stag[i].SetActive(true);
		 	 }
		 }
		 else if(PlayerPrefs.GetInt("cur")==3)
		 { 
		 	animaltext="Boar";
		 	Player.transform.position=playerPositions[2];
		 	Player.transform.Rotate(0,320,0);
		 	for(int i =0 ; i <=totaltarget-1 ; i++)
		 	{
		 		Boar[i].SetActive(true);
		 	}
		 }
		else if(PlayerPrefs.GetInt("cur")==4)
		{ 
			animaltext="Wolf";
			
				 for(int i =0 ; i <=totaltarget-1 ; i++)
				 {
				    Wolf[i].SetActive(true);
				 }
		}
		else if(PlayerPrefs.GetInt("cur")==5)
		{ 
			Player.transform.position=playerPositions[3];
			Player.transform.Rotate(0,350,0);
			animaltext="Rhino";
				 for(int i =0 ; i <=totaltarget-1 ; i++)
				 {
				    Rhino[i].SetActive(true);
				 }
		}
		else if(PlayerPrefs.GetInt("cur")==6)
		{ 
			Player.transform.position=playerPositions[4];
			Player.transform.Rotate(0,110,0);
			animaltext="Gazelle";
		
				Gazelle.SetActive(true);
				 
		}
		else if(PlayerPrefs.GetInt("cur")==7)
		{ 
			Player.transform.position=playerPositions[4];
			Player.transform.Rotate(0,137,0);
			Debug.Log("buffallooooooo"+Player.transform.eulerAngles);
			animaltext="Buffalo";
			
				Buffalo.SetActive(true);
				 
		}
		else if(PlayerPrefs.GetInt("cur")==8)
		{ 
			Player.transform.position=playerPositions[4];
			Player.transform.Rotate(0,137,0);
			animaltext="Hyena";
			
				Hyena.SetActive(true);
				 
		}
		
		// From here on, the hint and Update use the reduced count; for example, Bear level 7 needs
		// 9 - 3 = 6 kills.
		totaltarget=totaltarget-skippedTargets;
		lvlhint.text="Kill "+totaltarget+" "+ animaltext +" in "+totaltime+" seconds";
		
		// Sets up the ad SDKs and loads the first ads, so an ad can be ready when the round ends.
		Chartboost.cacheInterstitial(CBLocation.HomeScreen);
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		admobInstance.RequestInterstitial();
		HZVideoAd.Fetch();
		HZInterstitialAd.Fetch();
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(is_touch && !is_pause)
		{
			
			// The timer stops once the last target falls, so the 3 s wait can't run into time up.
			if(gameTime > 0 && cur_target<totaltarget)
			{
				
				// Minutes and seconds come from the value before this frame's decrement, so 61.5 s
				// shows "01:01".
				int minutes = Mathf.FloorToInt(gameTime / 60f);
				int seconds = Mathf.FloorToInt(gameTime - minutes * 60);
				gameTime -= Time.deltaTime;
				remaintime=totaltime-gameTime;
				text = string.Format("{0:00}:{1:00}", minutes, seconds);
					
					time.text = text;
			}
	
		}
		else 
		{
			// Once the first frame has passed, a paused round makes Update stop here, skipping the
			// time-up and target checks.
			if(is_touch)
			{
				return;
			}
				
				StartCoroutine(HintWait());
				is_touch=true;
			
		}
		// Ends the round when under 1 s remains or is_Timeup is set, unless a pause, complete or
		// game-over menu is already open.
		if(gameTime <1 || is_Timeup)
		{
			if(GameObject.Find("MenuPause") ||  GameObject.Find("MenuLevelComplete") || GameObject.Find("MenuGameOver"))
			{
				return;
			}
			Debug.Log("is_Timeup"+is_Timeup);
			if(is_pause)
			{
				return;
			}
			
			StartCoroutine(WaitGameOver());
			
			is_pause=true;
			is_Timeup=false;
		}

		target.text=cur_target+"/"+totaltarget;
		// This runs on every unpaused frame, so WaitLevelComplete can start several times during
		// its delay. LevelComplete's is_pause check lets only the first one act.
		if(cur_target==totaltarget)
		{
			if(GameObject.Find("MenuPause") ||  GameObject.Find("MenuLevelComplete") || GameObject.Find("MenuGameOver"))
			{
				return;
			}
			StartCoroutine(WaitLevelComplete());
		}
	}
	
	IEnumerator WaitGameOver()
	{
		
		// StartCoroutine runs this method up to its first yield before Update clears is_Timeup, so
		// the check still sees the flag. The sound for "cur" n is attack[n-1].
		if(is_Timeup)
		{
			hit.SetActive(false);
			if(PlayerPrefs.GetInt("cur")==1)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[0]);
				
			}
			else if(PlayerPrefs.GetInt("cur")==2)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[1]);
				
			}
			else if(PlayerPrefs.GetInt("cur")==3)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[2]);
				
			}
			else if(PlayerPrefs.GetInt("cur")==4)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[3]);
			}
			else if(PlayerPrefs.GetInt("cur")==5)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[4]);
			}
			else if(PlayerPrefs.GetInt("cur")==6)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[5]);
			}
			else if(PlayerPrefs.GetInt("cur")==7)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[6]);
			}
			else if(PlayerPrefs.GetInt("cur")==8)
			{
				GetComponent<AudioSource>().PlayOneShot(attack[7]);
			}
		}
		
		yield return new WaitForSeconds(1f);
		hit.SetActive(false);
		Gameover();
		
	}	
	IEnumerator WaitLevelComplete()
	{
		yield return new WaitForSeconds(3f);
		LevelComplete();
	}	
	/// <summary>
	/// Keeps the hint up for 3 s, then unpauses the round and swaps the hint for the HUD.
	/// </summary>
	IEnumerator HintWait()
	{
		yield return new WaitForSeconds(3f);
		is_pause=false;
		hint.SetActiveRecursively(false);
		hud.SetActive(true);
		Debug.Log("is_pause"+is_pause);
		
	}
	
	void Gameover()
	{
		UnityorHeyzaporStartAppAd();
		pause.SetActive(false);
		
		gameover.SetActiveRecursively(true);
	}
	/// <summary>
	/// Returns at once if the round is already paused, so only the first call after completion pays
	/// 250 coins and saves progress.
	/// </summary>
	void LevelComplete()
	{
		if(is_pause)
		{
			return;
		}
		UnityorHeyzaporStartAppAd();
		pause.SetActive(false);

		is_pause=true;
		levelcomplete.SetActiveRecursively(true);
		
		is_completed=true;
		current =totaltime-gameTime;

		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+250);
		
		int curlvl;
		curlvl=PlayerPrefs.GetInt("SelectLevel");
		// Unlocks the next level for this animal; for example, animal 2 finishing level 3 sets
		// "level_2_4" to 1, and level 9 unlocks nothing.
		if(curlvl<9)
		{
		curlvl=curlvl+1;
		PlayerPrefs.SetInt("level_"+PlayerPrefs.GetInt("cur")+"_"+curlvl,1);
		Debug.Log(PlayerPrefs.GetInt("level_"+PlayerPrefs.GetInt("cur")+"_"+curlvl));
		}
	}
	
	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(2f);
	}
	/// <summary>
	/// Moves the player 2 units above and 20 units lower on z than this object, clears time-up and
	/// grants 15 more seconds.
	/// </summary>
	public void RewardPlayer()
	{
		Player.transform.position=new Vector3(transform.position.x,transform.position.y+2f,transform.position.z-20f);
		is_Timeup=false;
		gameTime+=15;
	}
	/// <summary>
	/// An even switchAds shows AdMob. An odd one shows the first ready ad among Unity Ads, Heyzap
	/// video, Chartboost and Heyzap interstitial, otherwise StartApp. Every call advances the
	/// counter.
	/// </summary>
	public void UnityorHeyzaporStartAppAd()
	{
		
		if(switchAds%2==0)
		{
		
			admobInstance.ShowInterstitial();
		}
		else if (Advertisement.IsReady()) 
				Advertisement.Show ();
	else if(HZVideoAd.IsAvailable())	
		HZVideoAd.Show();
	else if(Chartboost.hasInterstitial(CBLocation.Default))
	 {
                Chartboost.showInterstitial(CBLocation.Default);
                Chartboost.cacheInterstitial(CBLocation.Default);
	}
	else if(HZInterstitialAd.IsAvailable())	
		
		HZInterstitialAd.Show();
		else
		{
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
		}
		switchAds++;
	}
}
