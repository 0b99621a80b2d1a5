/*
 * Toggles between the HUD and an exit panel: Escape shows the panel, and a touch on one of its
 * three buttons opens a web address, quits, or restores the HUD.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour {

	public GUITexture button1;
	public GUITexture button2;
	public GUITexture button3;
	
	public GameObject hud;
	public GameObject exit;
	
	/// <summary>
	/// Stops Escape from reopening an open panel and keeps the buttons from reacting while the
	/// panel is hidden.
	/// </summary>
	public bool isExit;
	
	// Use this for initialization
	void Start () {
		isExit = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape) && !isExit) {
			hud.SetActiveRecursively(false);
			exit.SetActiveRecursively(true);
			isExit = true;
		}
		
		if (Input.touchCount > 0) {
         	foreach (Touch touch in Input.touches) {
				// Only touches in their first frame count, so a held finger triggers a button
				// once.
				if (touch.phase == TouchPhase.Began) {
					if (button1.HitTest(touch.position) && isExit) {
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.soldavia.hunting.jungle.wolf");
					}
					if (button2.HitTest (touch.position) && isExit) {
						PlayerPrefs.SetInt("Admob Start", 0);
						Application.Quit();
					}
					if (button3.HitTest (touch.position) && isExit) {
						exit.SetActiveRecursively (false);
						hud.SetActiveRecursively (true);
						// Clearing the flag lets Escape open the panel again.
						isExit = false;
					}
				}
			}
		}
	}
	
	bool IsMobile() {
	  return ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer));
	}
}
