/*
 * Runs the game's scripts without the engine: Main reads commands from standard input and hands
 * each to Run, which loads scenes, advances frames, taps the screen, sends messages, reads or
 * writes saved settings, sets static fields and prints what was drawn or what objects exist. Start
 * fills Engine.scenes once with builders, in build order, and loads Menu. Each builder creates
 * GameObjects through Make, which registers them in the current scene, and wires the scripts'
 * public fields to them. A scene is only built at the end of a frame, and its scripts wake on the
 * frame after that.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes in code, runs frames and reads typed commands.
/// </summary>
public static class Program {

	/// <summary>
	/// One frame is a thirtieth of a second, so "wait 1" runs Math.Round(1 / (1/30)) = 30 frames
	/// and "wait 0.1" runs 3.
	/// </summary>
	const float frameTime = 1f / 30f;

	public static void Main () {
		Start();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch(Exception e)
			{
				// A failing command, such as an unparsable number or a send to an object Find
				// cannot see, prints the line with the message, and reading goes on.
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// Registers the scenes in build order, then loads Menu.
	/// </summary>
	public static void Start () {
		// Engine.scenes is static and Start is called again by every test, so the list is filled
		// only the first time.
		if(Engine.scenes.Count == 0)
		{
			// The order is the build index that LoadLevel(int) uses: Menu is 0, Menu 1 is 1 and
			// GamePlay1 to GamePlay5 are 2 to 6.
			Engine.scenes.Add(new KeyValuePair<string, Action>("Menu", () => BuildMenu(true)));
			Engine.scenes.Add(new KeyValuePair<string, Action>("Menu 1", () => BuildMenu(false)));
			for(int i = 1; i <= 5; i++)
				Engine.scenes.Add(new KeyValuePair<string, Action>("GamePlay" + i, BuildLevel));
		}
		// The load only takes effect at the end of the frame this command runs, so Menu's Awake
		// and Start come on the following frame.
		Run("load Menu");
	}

	public static void Run (string line) {
		line = line.Trim();
		// Blank lines and lines starting with # are skipped, so a command script can carry
		// comments.
		if(line == "" || line.StartsWith("#"))
			return;
		string[] words = line.Split(' ');
		switch(words[0])
		{
		case "load":
			// Substring(5) keeps everything after "load ", so names with spaces such as "Menu 1"
			// work. An unknown name gives index -1, which Frame treats as no pending load.
			Application.LoadLevel(line.Substring(5));
			Engine.Frame(frameTime);
			break;
		case "wait":
			// Frames are counted by rounding: "wait 0.05" gives Math.Round(1.5) = 2 frames, and
			// any wait under a sixtieth of a second gives none.
			for(int frame = 0; frame < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameTime); frame++)
				Engine.Frame(frameTime);
			break;
		case "tap":
			// The tap is in screen pixels and is used by the first GUI.Button containing it during
			// this frame's OnGUI; Frame clears it at the end whether used or not.
			Engine.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			Engine.Frame(frameTime);
			break;
		case "send":
			// The method runs at once, with no frame run.
			GameObject.Find(words[1]).SendMessage(words[2]);
			break;
		case "pref":
			// With a value the key is set; without one it is printed, and a key never set prints
			// 0.
			if(words.Length > 2)
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			else
				Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
			break;
		case "set":
			// "set Type.field value": the type is looked up in the assembly that holds
			// GameController and the field is set with a null target, so only public static fields
			// can be set. Convert.ChangeType parses the text, e.g. "true" for a bool or "-5" for
			// an int.
			string[] names = words[1].Split('.');
			FieldInfo field = typeof(GameController).Assembly.GetType(names[0]).GetField(names[1]);
			field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "screen":
			// Lists what the last frame's OnGUI drew, with each screen rect.
			foreach(KeyValuePair<string, Rect> drawn in Engine.drawn)
				Console.WriteLine(drawn.Key + " " + drawn.Value);
			break;
		case "objects":
			foreach(GameObject o in Engine.objects)
				Console.WriteLine(Describe(o));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static string Describe (GameObject o) {
		string parent = o.transform.parent == null ? "-" : o.transform.parent.gameObject.name;
		// Lights show their intensity and shadows; every other component, including the Transform
		// each object has, shows its type name.
		IEnumerable<string> components = o.components.Select(c => c is Light ? "Light(" + ((Light)c).intensity + ", " + ((Light)c).shadows + ")" : c.GetType().Name);
		return o.name + (o.activeSelf ? " active " : " inactive ") + o.transform.position + " parent " + parent + " [" + string.Join(", ", components) + "]";
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so every made object belongs
	/// to the scene being built; an inactive one is neither found by GameObject.Find nor called.
	/// </summary>
	static GameObject Make (string name, bool active = true) {
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static GameObject[] MakeAll (string name, int count, bool active) {
		GameObject[] all = new GameObject[count];
		for(int i = 0; i < count; i++)
			all[i] = Make(name + (i + 1), active);
		return all;
	}

	/// <summary>
	/// Menu and Menu 1 (the weapons screen); only Menu has the MenuController script.
	/// </summary>
	static void BuildMenu (bool mainMenu) {
		// Both menu scenes get MenuController1, but only the main menu also gets MenuController.
		GameObject controller = Make("MenuController");
		if(mainMenu)
			controller.AddComponent<MenuController>();
		MenuController1 menu = controller.AddComponent<MenuController1>();
		controller.AddComponent<AudioSource>();
		menu.btnClick = new AudioClip { name = "click" };
		Make("FadeIn").tag = "fadein";
		// All four guns start hidden and only the first is shown.
		menu.waponsList = MakeAll("Gun", 4, false);
		menu.waponsList[0].SetActive(true);
		menu.mainGui = Make("MainGui");
		menu.levelGui = Make("LevelGui", false);
		menu.gunpannelGui = new GameObject[] { Make("GunPanel") };
		menu.Levels = new GameObject[] { Make("Level1", false) };
		menu.Settingobject = Make("Settings");
		menu.Settingobject.AddComponent<Animation>();
		menu.Settingobject.AddComponent<SettingAnimationLoader>();
		menu.watchVidGun = Make("WatchGun");
		menu.lockGUn = Make("LockGun");
		menu.selectGun = Make("SelectGun");
		menu.watchButton = Make("MapWatch");
		menu.lockButton = Make("MapLock");
		menu.selectButton = Make("MapSelect");

		TextureController2 rate = Make("RateIcon").AddComponent<TextureController2>();
		rate.normalTex = new Texture2D(1, 1) { name = "rateNormal" };
		rate.hoverTex = new Texture2D(1, 1) { name = "rateHover" };
		rate.gameObject.AddComponent<GUITexture>().texture = rate.normalTex;
		rate.rateimage = Make("RateImage", false);

		// Pairs of button object name and the function name its CustemBtn2 holds; the loop steps
		// by two.
		string[] buttons = { "NextButton", "NextFunction", "BackButton", "BackFunction", "SelectButton", "SelectedGun",
			"PlayButton", "ShowGamePlay", "WeaponsButton", "showWeapons", "HomeButton", "hideWeapons",
			"BuyButton", "unlockGunshere", "RateButton", "Rate", "MoreButton", "More", "NoAdsButton", "NoAdsPressed",
			"RestoreButton", "RestorePressed", "PurchaseNoAdsButton", "PurchaseNoAds", "HideLevelButton", "HideLevel" };
		for(int i = 0; i < buttons.Length; i += 2)
		{
			CustemBtn2 button = Make(buttons[i]).AddComponent<CustemBtn2>();
			button.functionname = buttons[i + 1];
			button.delay = 0.2f;
		}
		// Found only after the loop above has made the buttons.
		menu.nextButton = GameObject.Find("NextButton");
		menu.prevButton = GameObject.Find("BackButton");
	}

	/// <summary>
	/// GamePlay1 to GamePlay5; each level of a campaign reads currentLevel.
	/// </summary>
	static void BuildLevel () {
		GameController game = Make("GameController").AddComponent<GameController>();
		game.player = Make("Player");
		game.player.AddComponent<Radar>();
		// Eleven spawn points, the i-th at (10 * i, 0, 5): Spawn3 is at (30, 0, 5).
		game.playerPosition = MakeAll("Spawn", 11, true);
		for(int i = 0; i < 11; i++)
			game.playerPosition[i].transform.position = new Vector3(10f * (i + 1), 0f, 5f);
		game.enemyPackToInstantiate02 = MakeAll("Enemy", 8, true);
		game.minimap = Make("Minimap");
		game.gunsShop = MakeAll("ShopGun", 4, false);
		game.mainlight = Make("Light").AddComponent<Light>();
		game.bgmusic = Make("BgMusic");
		game.bgmusic2 = Make("BgMusic2");
		game.cam11 = Make("MainCamera");
		game.weapon1 = Make("Weapon");
		game.player1 = Make("PlayerBody");
		game.player1.transform.position = new Vector3(3f, 1f, 2f);
		game.playerupper = Make("PlayerUpper", false);

		GUI_Controller gui = Make("GUI").AddComponent<GUI_Controller>();
		gui.joystick = Make("Joystick");
		gui.playerRadarScript = game.player;
		// Every public GUIStyle field gets a style, and every Texture field a texture, named after
		// the field, so a drawn button is recorded as "button " plus the field name and the tests
		// can press it by that name.
		foreach(FieldInfo field in typeof(GUI_Controller).GetFields())
		{
			if(field.FieldType == typeof(GUIStyle))
				field.SetValue(gui, new GUIStyle { name = field.Name });
			else if(field.FieldType == typeof(Texture))
				field.SetValue(gui, new Texture2D(1, 1) { name = field.Name });
		}
	}
}
