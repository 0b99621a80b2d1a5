/*
 * Swaps a GUITexture button between a normal look (btn_tex[0]) and a pressed look (btn_tex[1]).
 * Touches drive it in Update, and mouse hover drives it only when not running on iPhone or
 * Android.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

	public GUITexture btn;
	public Texture2D[] btn_tex;
	public AudioClip click;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.touchCount>0)
		{
				foreach (Touch touch in Input.touches) 
				{
					if (touch.phase == TouchPhase.Began && btn.HitTest(touch.position))
					{
						
						btn.texture=btn_tex[1];
					}
					// Any touch that ends restores the normal texture, even when it ends off the
					// button.
					if (touch.phase == TouchPhase.Ended)
					{ 
						btn.texture=btn_tex[0];
						if(btn.HitTest(touch.position) )
						{
							
						}
					}
				}
		}
	}
	void OnMouseEnter()
	{
		if(!IsMobile()){
			
			btn.texture=btn_tex[1];

		}
	}
	void OnMouseExit()
	{
		if (!IsMobile()) {
			btn.texture=btn_tex[0];
		}
	}
	bool IsMobile()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}
}
