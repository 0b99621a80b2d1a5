// The start: a console program that does the engine's part. It builds the scenes that the scripts
// load, runs frames and turns typed lines into taps, clicks and keys (see shared/design.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Example
{
	static readonly string[] buildOrder = { "MainMenu", "Gallary", "MapView", "lvelno_3", "lvelno_5", "GunStore", "Shop" };

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>A new run: no PlayerPrefs, no ads loaded, the main menu after one frame.</summary>
	public static void Start()
	{
		Engine.Reset();
		Ads.Reset();
		Engine.buildOrder = buildOrder;
		Engine.scenes = new Dictionary<string, Action> { { "MainMenu", MainMenu } };
		Engine.Load("MainMenu");
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if (w.Length == 0)
			return;
		else if (line.Trim() == "look")
			Look();
		else if (line.Trim() == "prefs")
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value);
		else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], out float seconds))
			for (int i = 0; i < Math.Round(seconds * 30) && !Engine.quit; i++) Engine.Frame();
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key))
		{
			Engine.key = key;
			Engine.Frame();
		}
		else if (w[0] is "click" or "tap" or "send" && w.Length > 1 && !target)
			Console.WriteLine("no active object " + w[1]);
		else if (w[0] == "click" && w.Length == 2)
			Click(target);
		else if (w[0] == "tap" && w.Length == 2)
			Tap(target);
		else if (w[0] == "send" && w.Length is 3 or 4)
		{
			target.SendMessage(w[2], w.Skip(3).Select(a => int.TryParse(a, out int n) ? (object)n : a).ToArray());
			Engine.Frame();
		}
		else
			Console.WriteLine("unknown command: " + line);
	}

	static void Click(GameObject target)
	{
		Button button = target.GetComponent<Button>();
		Toggle toggle = target.GetComponent<Toggle>();
		if (!button && !toggle)
		{
			Console.WriteLine(target.name + " is no button or toggle");
			return;
		}
		EventSystem.current.currentSelectedGameObject = target;
		if (toggle)
			toggle.isOn = !toggle.isOn;
		else if (button.interactable)
			button.onClick();
		Engine.Frame();
	}

	static void Tap(GameObject target)
	{
		GUITexture texture = target.GetComponent<GUITexture>();
		Vector2 at = texture ? texture.pixelInset.center : new Vector2(-1, -1);
		Engine.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
		target.SendMessage("OnMouseDown");
		Engine.Frame();
		Engine.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
		Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("scene " + Engine.scene);
		List<GameObject> active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		foreach (GameObject o in active)
		{
			Text text = o.GetComponent<Text>();
			Toggle toggle = o.GetComponent<Toggle>();
			Button button = o.GetComponent<Button>();
			Slider slider = o.GetComponent<Slider>();
			GUITexture texture = o.GetComponent<GUITexture>();
			Console.WriteLine("  " + o.name + (text && text.enabled ? " text \"" + text.text + "\"" : "")
				+ (toggle ? (toggle.isOn ? " on" : " off") : "") + (button ? (button.interactable ? " button" : " locked button") : "")
				+ (slider ? " slider " + slider.value : "") + (texture ? " texture " + texture.texture.name : ""));
		}
		foreach (GameObject o in active)
			o.SendMessage("OnDrawGizmos");
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static Button Btn(string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button>(name, parent);
		button.onClick = onClick;
		return button;
	}

	static void MainMenu()
	{
		MainMenuManager menu = Add<MainMenuManager>("MainMenuManager");
		menu.mainMenu = Obj("mainMenu");
		menu.exitMenu = Obj("exitMenu", null, false);
		menu.settingMenu = Obj("settingMenu", null, false);
		menu.Sound = Add<AudioSource>("Click");
		menu.Cash = Add<Text>("Cash", menu.mainMenu);
		foreach (string name in new[] { "Hunt", "Setting", "backSetting", "Yes", "No" })
			Btn(name, name == "backSetting" ? menu.settingMenu : name is "Yes" or "No" ? menu.exitMenu : menu.mainMenu, () => menu.BtnControl(name));
		Btn("GunStore", menu.mainMenu, menu.GunStore);
		Btn("Privacy", menu.mainMenu, menu.OpenUrl);
		Btn("Rate", menu.mainMenu, menu.RateApp);
		Btn("More", menu.mainMenu, menu.MoreGames);
		SoundController sound = Add<SoundController>("SoundController");
		sound.music = Add<Toggle>("Music", menu.settingMenu);
		sound.sound = Add<Toggle>("Sound", menu.settingMenu);
		sound.music.isOn = sound.sound.isOn = true;
		sound.music.onValueChanged = on => sound.ToggleMusic();
		sound.sound.onValueChanged = on => sound.ToggleSound();
		sound.Musix = Add<AudioSource>("Musix");
		sound.Sound = menu.Sound;
		Add<GoogleMobileAdsDemoScript>("Admob");
	}
}
