/*
 * Runs one animal-selection button. Start passes the stored music setting to the MenuMusic object.
 * A touch that begins on the texture, or the mouse entering it, plays a click sound. A touch that
 * ends on the texture records the chosen animal and loads the MapView scene. The static cur_animal
 * and the "cur" and "SelectAnimal" preferences carry the choice to later scenes.
 */
using UnityEngine;

public class Gallary : MonoBehaviour {

	public enum AnimalBtn{ONE=0,TWO=1,THREE=2,FOUR=3,FIVE=4,SIX=5,SEVEN=6,EGIHT=7};
	public AnimalBtn BtnType;
	public GUITexture animal;
	public Texture2D[] animal_tex;
	public AudioClip click;
	public GameObject Loading;

	/// <summary>
	/// This is shared by every button instance and holds the number, 1 to 5, of the last animal
	/// picked.
	/// </summary>
	public static int cur_animal;
	
	void Start () 
	{
		if(GameMusic.is_music_On)
		{
			GameObject.Find("MenuMusic").SendMessage("MusicOn");
			
		}
		else
		{
			GameObject.Find("MenuMusic").SendMessage("MusicOff");
		}
		}
		
		void Awake () 
		{
		}

		void Update () 
		{
					
				foreach(Touch touch in Input.touches)
				{
						if (touch.phase == TouchPhase.Began && animal.HitTest(touch.position))
						{
							if(MenuSound.is_Sound_On)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
							}
						}

						// Selection fires when the touch is released, so only a touch that ends
						// over the texture counts.
						if (touch.phase == TouchPhase.Ended)
						{ 
							if(animal.HitTest(touch.position))
							{
								OnActionUp();
							}
							
						}
				}
		
	}
	void OnMouseEnter()
	{
		if(!IsMobile()){
			if(MenuSound.is_Sound_On){
				GetComponent<AudioSource>().PlayOneShot(click,1f);
			}
		}
	}
	void OnMouseExit()
	{
		if (!IsMobile()) {
		}
	}
	void OnActionUp()
	{
		
		// Only ONE through FIVE have cases, and other values do nothing; for example, THREE stores
		// 3 and "Boar".
		switch(BtnType)
		{
			case AnimalBtn.ONE:
				Loading.active=true;
				cur_animal=1;
				Application.LoadLevel("MapView");
				PlayerPrefs.SetInt("cur",1);
				PlayerPrefs.SetString("SelectAnimal","Bear");
			
				break;
			case AnimalBtn.TWO:
				Loading.active=true;
				cur_animal=2;
				Application.LoadLevel("MapView");
				PlayerPrefs.SetInt("cur",2);
				PlayerPrefs.SetString("SelectAnimal","Stag");
				break;
			case AnimalBtn.THREE:
				cur_animal=3;
				Loading.active=true;
				Application.LoadLevel("MapView");
				PlayerPrefs.SetString("SelectAnimal","Boar");
				PlayerPrefs.SetInt("cur",3);
				break;
			case AnimalBtn.FOUR:
				cur_animal=4;
				Loading.active=true;
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","Wolf");
			PlayerPrefs.SetInt("cur",4);
				break;
			case AnimalBtn.FIVE:
				cur_animal=5;
				Loading.active=true;
			Application.LoadLevel("MapView");
			PlayerPrefs.SetString("SelectAnimal","RHINO");
			PlayerPrefs.SetInt("cur",5);
				break;
		}
	}
	
	bool IsMobile()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}
}
