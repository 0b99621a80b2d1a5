// The start: a console program that does the engine's part. It builds the scenes that the scripts
// load, runs frames and turns typed lines into taps, clicks and keys (see shared/design.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Position in this array is the build index: Application.loadedLevel and
	/// SceneManager.LoadScene(int) map between names and indices through it, so LoadScene(1) opens
	/// "Gallary" and loadedLevel is 4 in lvelno_5.
	/// </summary>
	static readonly string[] buildOrder = { "MainMenu", "Gallary", "MapView", "lvelno_3", "lvelno_5", "GunStore", "Shop" };

	public static void Main()
	{
		Start();
		string line;
		// Reading stops when Application.Quit has set Engine.quit, when input ends and ReadLine
		// gives null, or on a line that is "quit" apart from surrounding spaces.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>A new run: no PlayerPrefs, no ads loaded, the main menu after one frame.</summary>
	public static void Start()
	{
		// Clears PlayerPrefs, the time scale, the quit flag and any pending load, and Ads.Reset
		// drops readied ads, so saved settings and ads from an earlier run in the same process
		// don't carry over.
		Engine.Reset();
		Ads.Reset();
		Engine.buildOrder = buildOrder;
		// Both hunt levels share Hunt and both store scenes share Store; a name missing from this
		// table is logged and not loaded.
		Engine.scenes = new Dictionary<string, Action> { { "MainMenu", MainMenu }, { "Gallary", GallaryScene }, { "MapView", MapScene }, { "lvelno_3", Hunt }, { "lvelno_5", Hunt }, { "GunStore", Store }, { "Shop", Store } };
		Engine.pending = "MainMenu";
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find only returns objects active in the hierarchy, so buttons under a hidden panel give
		// "no active object" until their panel is shown.
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		// A blank line stops here. The chain below is tried in order; "wait N" runs Math.Round(N ×
		// 30) frames of 1/30 s each, so wait 1.9 gives 57 frames and wait 0.2 gives 6, stopping
		// early if the game quits.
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
			// The key counts as pressed for this one frame only: Frame clears Engine.key after
			// Update, so GetKeyDown sees it once.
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
			// At most one argument follows the method name; a number goes as an int, anything else
			// as a string, and Engine.Call only finds a method whose parameter count matches.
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
		// Set before the toggle flips or onClick runs, so code that reads
		// EventSystem.current.currentSelectedGameObject during the click sees this object.
		EventSystem.current.currentSelectedGameObject = target;
		if (toggle)
			toggle.isOn = !toggle.isOn;
		else if (button.interactable)
			button.onClick();
		// Reached for a locked button too, which does nothing, so every click on a button or
		// toggle advances exactly one frame.
		Engine.Frame();
	}

	static void Tap(GameObject target)
	{
		GUITexture texture = target.GetComponent<GUITexture>();
		// Taps land at the centre of the GUITexture inset, e.g. Rect(300, 300, 80, 80) for Tile3
		// gives (340, 340); without a GUITexture the point (-1, -1) falls outside every inset
		// built here.
		Vector2 at = texture ? texture.pixelInset.center : new Vector2(-1, -1);
		Engine.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
		// OnMouseDown arrives at once; the Began touch is seen in the next frame and the Ended
		// touch in the one after, so a tap costs two frames.
		target.SendMessage("OnMouseDown");
		Engine.Frame();
		Engine.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
		Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("scene " + Engine.scene);
		// Each line names the object, then only the widgets it has, e.g. "Level1 locked button" or
		// "Tile1 texture lit1"; text shows only while its Text is enabled.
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
				+ (slider ? " slider " + slider.value : "") + (texture ? " texture " + texture.texture?.name : ""));
		}
		foreach (GameObject o in active)
			o.SendMessage("OnDrawGizmos");
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent)
			o.transform.parent = parent.transform;
		// SetActive runs Engine.Wake, which does nothing while a scene is being built, so Awake
		// waits until the whole scene exists.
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
		// The exit and settings menus start inactive, so their buttons can't be found by name
		// until something shows them.
		menu.exitMenu = Obj("exitMenu", null, false);
		menu.settingMenu = Obj("settingMenu", null, false);
		menu.Sound = Add<AudioSource>("Click");
		menu.Cash = Add<Text>("Cash", menu.mainMenu);
		// backSetting goes under the settings menu, Yes and No under the exit menu, the rest under
		// the main menu; each passes its own name to BtnControl.
		foreach (string name in new[] { "Hunt", "Setting", "backSetting", "Yes", "No" })
			Btn(name, name == "backSetting" ? menu.settingMenu : name is "Yes" or "No" ? menu.exitMenu : menu.mainMenu, () => menu.BtnControl(name));
		Btn("GunStore", menu.mainMenu, menu.GunStore);
		Btn("Privacy", menu.mainMenu, menu.OpenUrl);
		Btn("Rate", menu.mainMenu, menu.RateApp);
		Btn("More", menu.mainMenu, menu.MoreGames);
		SoundController sound = Add<SoundController>("SoundController");
		sound.music = Add<Toggle>("Music", menu.settingMenu);
		sound.sound = Add<Toggle>("Sound", menu.settingMenu);
		// Both toggles are switched on before their handlers are attached, so building the scene
		// calls neither ToggleMusic nor ToggleSound.
		sound.music.isOn = sound.sound.isOn = true;
		sound.music.onValueChanged = on => sound.ToggleMusic();
		sound.sound.onValueChanged = on => sound.ToggleSound();
		sound.Musix = Add<AudioSource>("Musix");
		sound.Sound = menu.Sound;
		Add<GoogleMobileAdsDemoScript>("Admob");
		Weapon_Shop shop = Add<Weapon_Shop>("Weapon_Shop");
		Btn("Shop", menu.mainMenu, () => shop.StartCoroutine("waitforMenu"));
	}

	static GameObject NewAnimal(string name, GameObject parent, bool active)
	{
		GameObject animal = Obj(name, parent, active);
		animal.AddComponent<Animator>();
		animal.AddComponent<Animal>();
		return animal;
	}

	static GameObject Panel(string name, GameObject parent, Action<string> onClick, params string[] buttons)
	{
		// Panels start inactive; each button passes its own label to the handler, so "retry" on
		// MenuGameOver calls ui.GameOverUI("retry").
		GameObject panel = Obj(name, parent, false);
		foreach (string button in buttons)
			Btn(button, panel, () => onClick(button));
		return panel;
	}

	static Texture2D Blank(string name)
	{
		return new Texture2D { name = name };
	}

	/// <summary>lvelno_3 (the wolf) and lvelno_5 (the other animals).</summary>
	static void Hunt()
	{
		GameObject manager = Obj("GameManager");
		manager.transform.position = new Vector3(5, 0, 5);
		GameManager game = manager.AddComponent<GameManager>();
		manager.AddComponent<HashIDs>();
		game.Musix = manager.AddComponent<AudioSource>();
		game.attack = Enumerable.Range(1, 8).Select(i => new AudioClip { name = "attack" + i }).ToArray();
		game.Player = Obj("Player");
		game.Player.AddComponent<fov>();
		game.playerPositions = Enumerable.Range(0, 5).Select(i => new Vector3(10 * i, 1, 0)).ToArray();
		for (int i = 0; i < 3; i++)
			Add<drawGizmos>("spawn" + i).transform.position = new Vector3(i, 0, 30);
		// Five herds of 11 inactive, unparented animals each, Bear0 to Bear10 and so on; index 0
		// is Bear and index 4 is Rhino.
		GameObject[][] herds = new[] { "Bear", "Stag", "Boar", "Wolf", "Rhino" }
			.Select(herd => Enumerable.Range(0, 11).Select(i => NewAnimal(herd + i, null, false)).ToArray()).ToArray();
		game.Bear = herds[0];
		game.Stag = herds[1];
		game.Boar = herds[2];
		game.Wolf = herds[3];
		game.Rhino = herds[4];
		GameObject[] packs = new[] { "Gazelle", "Buffalo", "Hyena" }.Select(herd => Obj(herd, null, false)).ToArray();
		// Each pack gets 20 active animals, Gazelle0 to Gazelle19, but they are inactive in the
		// hierarchy, so they can't be found or tapped until their pack is activated.
		foreach (GameObject pack in packs)
			for (int i = 0; i < 20; i++)
				NewAnimal(pack.name + i, pack, true);
		game.Gazelle = packs[0];
		game.Buffalo = packs[1];
		game.Hyena = packs[2];
		game.hint = Obj("hint");
		game.lvlhint = Add<Text>("lvlhint", game.hint);
		game.hud = Obj("hud");
		game.time = Add<Text>("time", game.hud);
		game.target = Add<Text>("target", game.hud);
		UIController ui = Add<UIController>("UIController");
		ui.Sound = Add<AudioSource>("Click");
		game.pause = Btn("pause", null, () => ui.GamePauseUI("pause")).gameObject;
		game.gameover = Panel("MenuGameOver", null, ui.GameOverUI, "retry", "main");
		game.levelcomplete = Panel("MenuLevelComplete", null, ui.GameCompleteUI, "next", "retry", "main");
		ui.pauseMenu = Panel("MenuPause", null, ui.GamePauseUI, "resume", "retry", "main");
		game.hit = Obj("hit");
		game.ConfirmationPanel = Obj("ConfirmationPanel");
		ui.ActionCam = Obj("ActionCam");
		ExitMenu exitMenu = Add<ExitMenu>("ExitMenu");
		exitMenu.hud = game.hud;
		exitMenu.exit = Obj("exit", null, false);
		// The exit buttons sit at insets x = 100, 200 and 300, so taps hit their centres (140,
		// 120), (240, 120) and (340, 120); each starts on the first of its two textures, e.g.
		// rate0, and is findable only once exit is shown.
		GUITexture[] buttons = new[] { "rate", "quit", "cancel" }.Select((name, i) =>
		{
			ButtonClick click = Add<ButtonClick>(name, exitMenu.exit);
			click.btn = click.gameObject.AddComponent<GUITexture>();
			click.btn.pixelInset = new Rect(100 * i + 100, 100, 80, 40);
			click.btn_tex = new[] { Blank(name + "0"), Blank(name + "1") };
			click.btn.texture = click.btn_tex[0];
			return click.btn;
		}).ToArray();
		exitMenu.button1 = buttons[0];
		exitMenu.button2 = buttons[1];
		exitMenu.button3 = buttons[2];
		Add<GoogleMobileAdsDemoScript>("Admob");
	}

	static void GallaryScene()
	{
		AnimalsManager animals = Add<AnimalsManager>("AnimalsManager");
		animals.Musix = Add<AudioSource>("Musix");
		animals.Sound = Add<AudioSource>("Click");
		string[] names = { "Bear", "Stag", "Boar", "Wolf", "Rhino", "Gazelle", "Buffalo", "Hyena" };
		for (int i = 0; i < names.Length; i++)
		{
			// Copied on each pass so each lambda keeps its own number: Bear gives 1, Boar 3 and
			// Hyena 8, the values the tests expect as "cur".
			int animal = i + 1;
			Btn(names[i], null, () => animals.AnimalBtnControl(animal));
		}
		Btn("Back", null, animals.backToMenu);
		GameObject loading = Obj("Loading", null, false);
		GallaryAnimals tiles = Add<GallaryAnimals>("GallaryAnimals");
		// The textures come in lit/plain pairs: index 0 is lit1, 1 is plain1, 4 is lit3 and 5 is
		// plain3, so tile n's pair sits at 2(n−1) and 2(n−1)+1.
		tiles.animalstexture = Enumerable.Range(0, 10).Select(i => Blank((i % 2 == 0 ? "lit" : "plain") + (i / 2 + 1))).ToArray();
		tiles.animals = Enumerable.Range(0, 5).Select(i =>
		{
			Gallary tile = Add<Gallary>("Tile" + (i + 1));
			tile.BtnType = (Gallary.AnimalBtn)i;
			tile.Loading = loading;
			tile.click = new AudioClip { name = "click" };
			tile.gameObject.AddComponent<AudioSource>();
			tile.animal = tile.gameObject.AddComponent<GUITexture>();
			tile.animal.pixelInset = new Rect(100 * i + 100, 300, 80, 80);
			return tile.animal;
		}).ToArray();
		Add<GameMusic>("MenuMusic").gameObject.AddComponent<AudioSource>();
	}

	static void MapScene()
	{
		LevelsManager levels = Add<LevelsManager>("LevelsManager");
		// Ten buttons, Level0 to Level9; the Select parameter i is a new variable on each call, so
		// Level2 passes 2 to LevelBtnControl.
		levels.Levelno = Enumerable.Range(0, 10).Select(i => Btn("Level" + i, null, () => levels.LevelBtnControl(i))).ToArray();
		Btn("Back", null, levels.backToGallary);
		// Both loaders are hidden before the build ends, so they neither wake nor start until
		// something shows them.
		levels.LoadingComponent = new[] { "Loading", "WolfLoading" }.Select(name => Add<bl_SceneLoader>(name).gameObject).ToArray();
		foreach (GameObject loading in levels.LoadingComponent)
			loading.SetActive(false);
		levels.Musix = Add<AudioSource>("Musix");
		levels.Sound = Add<AudioSource>("Click");
		Add<GoogleMobileAdsDemoScript>("Admob");
	}

	/// <summary>GunStore and Shop.</summary>
	static void Store()
	{
		WeaponCaches store = Add<WeaponCaches>("WeaponCaches");
		// Prices and the four stat arrays are indexed by weapon number 0 to 6; weapon 0 costs 0,
		// and weapon 6 costs 2000 with power 0.8.
		store.WeaponPrice = new[] { 0, 300, 500, 800, 1200, 1600, 2000 };
		store.power = new[] { 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f };
		store.range = new[] { 0.3f, 0.4f, 0.4f, 0.5f, 0.7f, 0.8f, 0.9f };
		store.fire = new[] { 0.5f, 0.5f, 0.6f, 0.6f, 0.7f, 0.7f, 0.8f };
		store.Stability = new[] { 0.4f, 0.5f, 0.5f, 0.6f, 0.6f, 0.7f, 0.9f };
		store.Guns = Enumerable.Range(0, 7).Select(i => Obj("Weapon" + i)).ToArray();
		store.gunPriceArray = Enumerable.Range(0, 7).Select(i => Add<Text>("Price" + i)).ToArray();
		store.WeaponText = Enumerable.Range(0, 7).Select(i =>
		{
			store.gunPriceArray[i].text = store.WeaponPrice[i].ToString();
			return Btn("Gun" + i, null, () => store.PurchaseWeapons(i.ToString())).gameObject.AddComponent<Text>();
		}).ToArray();
		store.TotalCoins = Add<Text>("TotalCoins");
		store.power_slider = Add<Slider>("power");
		store.range_slider = Add<Slider>("range");
		store.fire_slider = Add<Slider>("fire");
		store.Stability_slider = Add<Slider>("Stability");
		store.buyAlert = Add<Text>("buyAlert");
		store.gos_Cong = Obj("Congratulation", null, false);
		store.gos_VideoNotAvaiable = Obj("VideoNotAvailable", null, false);
		store.buyButton = Btn("Buy", null, store.Buy).gameObject;
		store.nextButton = Obj("nextButton");
		store.btnSound = Add<AudioSource>("Click");
		store.gos_WeaponSystem = Obj("WeaponSystem");
		store.AttachmentSystem = Obj("AttachmentSystem");
		store.WeapoSelection = Obj("WeapoSelection");
		Btn("Video", null, () => store.WatchVideo(100));
		// Close sits under the hidden Congratulation object, so it can be found only while that
		// dialog is shown.
		Btn("Close", store.gos_Cong, store.CloseDialogue);
		Btn("Weapon", null, () => store.Btn_Controller("Weapon"));
		Btn("Back", null, () => store.Btn_Controller("Back"));
		Add<GoogleMobileAdsDemoScript>("Admob");
	}
}
