// The start: it does the engine's part. It lays out the menu (level 0) and the game (levels 2 and 3)
// as their scenes would, in code, runs frames, and takes a person's input, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	public static void Main ()
	{
		// Level 0 is laid out here before any frame runs: each script's Awake and OnEnable run as
		// AddComponent adds it, and Start waits for the first Scene.Step.
		Start ();
		string line;
		// ReadLine gives null at the end of input, and Quit then calls OnApplicationQuit on every
		// script before all objects are removed.
		while ((line = Console.ReadLine ()) != null)
			Do (line);
		Scene.Quit ();
	}

	public static void Start ()
	{
		// The invariant culture is the default, so "0.5" parses and numbers print with a dot as
		// the decimal separator whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// The loader must be set before Load, because Scene.Load calls it directly to lay out each
		// level, including ones that scripts request through Application.LoadLevel.
		Scene.loader = Layout;
		Scene.Load (0);
	}

	/// <summary>
	/// click NAME (or click X Y in viewport units), key KEY, wait SECONDS, move NAME X Y Z,
	/// destroy NAME, screen.
	/// </summary>
	public static void Do (string line)
	{
		Console.WriteLine ("> " + line);
		string[] words = line.Trim ().Split (' ');
		// words[0] is the command and rest is everything after it. For "click SOUND ON", rest is
		// "SOUND ON". For a bare "screen", the count words.Length - 1 is 0, so rest is "".
		string rest = string.Join (" ", words, 1, words.Length - 1);
		try {
			switch (words [0]) {
			case "click":
				Click (rest);
				break;
			case "key":
				// Case is ignored, so "key escape" gives KeyCode.Escape. An unknown name throws an
				// ArgumentException, which the catch below reports. The key is set for exactly one
				// frame.
				Scene.Step (null, (KeyCode)Enum.Parse (typeof(KeyCode), rest, true));
				break;
			case "wait":
				// Whole frames of Scene.step (1/30 s) run until less than half a step is left, so
				// the count is rounded. "wait 1" runs 30 frames and "wait 0.01" runs none. Game
				// time still advances only by step times timeScale.
				for (float t = float.Parse (rest); t > Scene.step / 2; t -= Scene.step)
					Scene.Step ();
				break;
			case "move":
				// The last three words are the coordinates and the words between are the name, so
				// "move Main Camera 0 1 -10" moves "Main Camera". With fewer than four words the
				// negative count throws an ArgumentException. A missing name gives null, and the
				// resulting NullReferenceException is caught below.
				Named (string.Join (" ", words, 1, words.Length - 4)).transform.position =
					new Vector3 (float.Parse (words [words.Length - 3]), float.Parse (words [words.Length - 2]), float.Parse (words [words.Length - 1]));
				// One frame is run so that Triggers compares the new position and sends
				// OnTriggerEnter or OnTriggerExit.
				Scene.Step ();
				break;
			case "destroy":
				// Destroy only queues the removal, and the Step after it removes the object after
				// Update and triggers. A name that is not found queues null, which Remove skips.
				UnityEngine.Object.Destroy (Named (rest));
				Scene.Step ();
				break;
			case "screen":
				Show ();
				break;
			// A blank line trims to "", and Split gives a single empty word.
			case "":
				break;
			default:
				Console.WriteLine ("commands: click NAME, click X Y, key KEY, wait SECONDS, move NAME X Y Z, destroy NAME, screen");
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException) {
			Console.WriteLine ("cannot do that: " + e.Message);
		}
	}

	static GameObject Named (string name)
	{
		// Find returns the first object in scene order with that name. In the menu, "option" names
		// both the screen container and its title texture, so "click option" finds the container,
		// which has no GUITexture, and is reported as not on screen.
		GameObject o = GameObject.Find (name);
		if (!o)
			Console.WriteLine ("no " + name + " in the scene");
		return o;
	}

	/// <summary>
	/// A press at the centre of the named GUITexture, when it is on screen and enabled.
	/// </summary>
	static void Click (string target)
	{
		string[] xy = target.Split (' ');
		// Two numbers are read as viewport fractions: "click 0.5 0.5" presses at (400, 240) on the
		// 800×480 screen. Any other text is taken as a name.
		if (xy.Length == 2 && float.TryParse (xy [0], out float x) && float.TryParse (xy [1], out float y)) {
			Scene.Step (new Vector2 (x * Screen.width, y * Screen.height));
			return;
		}
		GameObject o = GameObject.Find (target);
		GUITexture g = o ? o.guiTexture : null;
		// A missing object or one without a GUITexture leaves g null, and the empty Rect puts the
		// centre at (0, 0). The g check below then reports it as not on screen.
		Rect r = g ? g.GetScreenRect () : new Rect ();
		// PLAY sits at viewport (0.5, 2.18) with a 192×96 inset, so its rect is (304, 998.4, 192,
		// 96) and its centre (400, 1046.4) lies above the 480-pixel screen.
		Vector2 centre = new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		// Only the centre is tested, so a texture that is half off the edge can still be clicked.
		// Step then sends OnMouseDown to every enabled GUITexture whose rect holds that point.
		// "SOUND ON" and "MORE GAME" share a place, so a click on one reaches both.
		if (g && g.enabled && new Rect (0, 0, Screen.width, Screen.height).Contains (centre))
			Scene.Step (centre);
		else
			Console.WriteLine (target + " is not on screen");
	}

	/// <summary>
	/// What a person would see.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevel + ", state " + globalVar.pGamestate + ", timeScale " + Time.timeScale
			+ ", money " + globalVar.money + ", kills " + globalVar.zombiekills + ", audio " + (AudioListener.pause ? "paused" : "on"));
		// Objects are listed in the order they joined the scene, including disabled and off-screen
		// ones. Prefabs and removed objects are not in the list.
		foreach (GameObject o in Scene.objects) {
			string line = "  " + o.name + " " + o.transform.position;
			GUITexture g = o.guiTexture;
			if (g && g.enabled)
				line += " texture " + (g.texture ? g.texture.name : "none") + " rect " + g.GetScreenRect ();
			GUIText t = o.GetComponent<GUIText> ();
			if (t && t.enabled)
				line += " text \"" + t.text + "\"";
			if (o.GetComponent<Camera> ())
				line += " camera " + (o.GetComponent<Camera> ().enabled ? "on" : "off");
			if (o.GetComponent<Renderer> ())
				line += " renderer " + (o.GetComponent<Renderer> ().enabled ? "on" : "off");
			Console.WriteLine (line);
		}
	}

	/// <summary>
	/// Any level but 0, including 1, gets the game layout.
	/// </summary>
	static void Layout (int level)
	{
		if (level == 0)
			Menu ();
		else
			Game ();
	}

	static GameObject Child (string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent ? parent.transform : null;
		// The stub's Transform never adds the parent's position, so every object's coordinates
		// here are its own absolute ones.
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// A GUITexture at (x, y) in viewport units, sized for a 1280-wide page.
	/// </summary>
	static GUITexture Gui (string name, GameObject parent, float x, float y, float width = 128, float height = 64)
	{
		GUITexture g = Child (name, parent, x, y).AddComponent<GUITexture> ();
		g.texture = Tex (name);
		// The inset centres a box of fixed pixel size on the viewport point. At x 0.5, a 128-wide
		// box spans pixels 336 to 464 of the 800-wide screen.
		g.pixelInset = new Rect (-width / 2, -height / 2, width, height);
		return g;
	}

	static GUITexture Background (string name, GameObject parent, float x, float y)
	{
		GUITexture g = Gui (name, parent, x, y);
		// FindGameObjectWithTag("bg") returns the first tagged object in scene order, which in the
		// menu is modebg.
		g.gameObject.tag = "bg";
		return g;
	}

	/// <summary>
	/// Textures and clips are bare named objects, and their name is all that Show and AudioSource
	/// print.
	/// </summary>
	static Texture2D Tex (string name) { return new Texture2D { name = name }; }
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Level 0. Every screen starts where its hide code leaves it, so that the intro slides the main
	/// buttons in.
	/// </summary>
	static void Menu ()
	{
		// The ads manager is added first, so its Awake has set Instance before the later scripts'
		// Awake and OnEnable run.
		Child ("OBMENOAdsManager", null).AddComponent<OBMENOAdsManager> ();
		Transform initialPos = Child ("initialPos", null, 0, 1, -10).transform;
		GameObject cam = Child ("Main Camera", null, 0, 1, -10);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler (15, 0, 0);
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		// The fields below are set after AddComponent has already run Awake and OnEnable, so only
		// Start and later calls see them.
		mainmenuCam intro = cam.AddComponent<mainmenuCam> ();
		intro.waittime = 1;
		intro.speed = 10;
		intro.startsound = Clip ("startsound");
		intro.actual = Clip ("menu music");

		GameObject root = Child ("mainMenu", null);
		root.AddComponent<AudioSource> ();
		mainMenu menu = root.AddComponent<mainMenu> ();
		menu.initialPos = initialPos;
		menu.character1pos = Child ("character1pos", null, -2, 1, -6).transform;
		menu.character2pos = Child ("character2pos", null, 2, 1, -6).transform;
		menu.soundOn = Tex ("soundOn");
		menu.soundOff = Tex ("soundOff");
		menu.pageswipe = Clip ("pageswipe");

		// Each screen is an empty parent, and its textures are its children, so BroadcastMessage
		// or a removal of the screen reaches them all.
		menu.main = Child ("main", root);
		Gui ("PLAY", menu.main, 0.5f, 2.18f, 192, 96);
		Gui ("SIDE BAR", menu.main, -1, 0.8f);
		Gui ("buy pro", menu.main, -1, 0.9f);
		Gui ("SETTING", menu.main, 0.15f, -1.73f);
		Gui ("ACHV", menu.main, 0.7f, -1.73f);
		Gui ("LEADER", menu.main, 0.85f, -1.73f);

		menu.modesScreen = Child ("modesScreen", root);
		Background ("modebg", menu.modesScreen, 0.5f, -1);
		Gui ("mode1", menu.modesScreen, -1, 0.5f);
		Gui ("mode2", menu.modesScreen, 1.5f, 0.5f);
		Gui ("arcade", menu.modesScreen, -1.5f, 0.3f);
		Gui ("obj", menu.modesScreen, 2, 0.3f);
		Gui ("select", menu.modesScreen, 0.5f, 1.9f);
		Gui ("box", menu.modesScreen, 0.5f, 1.9f);

		menu.option = Child ("option", root);
		Background ("optionBG", menu.option, -1, 0.5f);
		menu.sound = Gui ("SOUND ON", menu.option, -1, 0.6f);
		Gui ("MORE GAME", menu.option, -1, 0.6f).gameObject.AddComponent<moregamesBtn> ();
		Gui ("g+", menu.option, -1, 0.35f);
		Gui ("fb", menu.option, -1, 0.2f);
		Gui ("option", menu.option, 0.5f, 1.9f);
		Gui ("bar", menu.option, 0.5f, 1.9f);

		menu.characterselect = Child ("characterselect", root);
		Gui ("goplay", menu.characterselect, -1, 0.1f);
		Gui ("character1", menu.characterselect, -1, 0.3f);
		Gui ("character2", menu.characterselect, -1, 0.3f);
		Gui ("home", menu.characterselect, -1, 0.1f);
		Gui ("details1", menu.characterselect, -1, 0.7f, 256, 128);
		Gui ("details2", menu.characterselect, -1, 0.7f, 256, 128);

		menu.back = Gui ("back", root, 0.08f, 0.9f);
		menu.loading = Background ("loading", root, 0.5f, 0.5f);
	}

	/// <summary>
	/// Levels 2 and 3, the two modes, share this layout.
	/// </summary>
	static void Game ()
	{
		GameObject player = Child ("Player", null);
		player.tag = "Player";
		// Triggers only pairs colliders, so the player needs one to meet the door trigger. The
		// player has the default 1-unit box at the origin.
		player.AddComponent<Collider> ();
		GameObject cam = Child ("Main Camera", null, 0, 1.5f, -3);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();

		GameObject root = Child ("Uiscript", null);
		Uiscript ui = root.AddComponent<Uiscript> ();
		ui.pause = Gui ("pause", root, 0.93f, 0.9f);
		ui.retry = Gui ("retry", root, 2, 0.13f);
		ui.next = Gui ("next", root, 2, 0.09f);
		ui.home = Gui ("home", root, -2, 0.13f);
		ui.upgrade = Gui ("upgrade", root, -2, 0.3f);
		ui.upgradeBG = Background ("upgradeBG", root, 0.5f, 0.5f);
		// A disabled GUITexture takes no clicks, and Show does not print its texture.
		ui.upgradeBG.enabled = false;
		ui.wavecomplete = Gui ("wavecomplete", root, 0.5f, 0.65f, 512, 128);
		Child ("kill", ui.wavecomplete.gameObject, 0.5f, 0.5f).AddComponent<GUIText> ();
		Child ("wavescomplete", ui.wavecomplete.gameObject, 0.5f, 0.8f).AddComponent<GUIText> ();
		ui.gameover = Tex ("gameover");
		ui.wavecomplte = Tex ("wavecomplete");
		ui.pausePage = Child ("pausePage", root);
		ui.resume = Gui ("Resume", ui.pausePage, -1, 0.31f);
		Gui ("Home", ui.pausePage, -1, 0.15f);
		ui.upgradePage = Child ("upgradePage", root);
		Gui ("left_arrow", ui.upgradePage, 0.1f, 0.5f);
		Gui ("right_arrow", ui.upgradePage, 0.9f, 0.5f);
		Child ("Damage", ui.upgradePage, 0.5f, 0.25f).AddComponent<GUIText> ();
		Child ("Rate", ui.upgradePage, 0.5f, 0.18f).AddComponent<GUIText> ();
		Child ("upgradeCam", ui.upgradePage, 0, 1, -2).AddComponent<Camera> ();
		GameObject guns = Child ("gunPos", null);
		ui.gunPos = new[] { Child ("gun0", guns, -1, 0, 5).transform, Child ("gun1", guns, 0, 0, 5).transform, Child ("gun2", guns, 1, 0, 5).transform };
		ui.charTexture = new GUITexture[0];

		// The second argument keeps the zombie out of Scene.objects, so its scripts do not run
		// until Instantiate copies it in and wakes them. The pickups are held out the same way.
		GameObject zombie = new GameObject ("zombie", true);
		zombie.AddComponent<Collider> ();
		zombie.AddComponent<pickUpspawn> ().pickups = new[] { new GameObject ("ammo", true), new GameObject ("health", true) };
		GameObject spawner = Child ("zombieSpawner", null);
		spawner.tag = "zombie";
		dieZombie spawn = spawner.AddComponent<dieZombie> ();
		spawn.pos = new[] { Child ("spawn0", null, -8, 0, 8).transform, Child ("spawn1", null, 8, 0, 8).transform };
		spawn.zombies = new[] { zombie };
		spawn.patientHealthTimer = 20;
		spawn.alert = Gui ("alert", null, 0.5f, 0.5f);
		spawn.alert.gameObject.AddComponent<fitscreen> ();
		Child ("patientTime", Gui ("patientH", null, 0.5f, 0.85f).gameObject, 0.5f, 0.85f).AddComponent<GUIText> ();
		GameObject pointer = Child ("indicator", null, 0, 1, 1);
		pointer.AddComponent<Renderer> ();
		pointer.AddComponent<indicator> ();
		Child ("zombieWave", null).AddComponent<zombieWave> ().waveLength = 60;

		GameObject trigger = Child ("doorTrigger", null, 5, 0, 0);
		// Two boxes overlap when every axis distance is under half the sum of their sizes. For
		// this 2-unit box and the player's 1-unit box, that limit is 1.5, so "move Player 4 0 0"
		// gives OnTriggerEnter to both.
		trigger.AddComponent<Collider> ().size = new Vector3 (2, 2, 2);
		trigger.AddComponent<doorScript> ().door = Child ("door", null, 5, 1, 1);
		GameObject wall = Child ("wall", null, 0, 1, 12);
		wall.tag = "wall";
		wall.AddComponent<Collider> ();
		GameObject bullet = Child ("bullet", null, 0, 1, 2);
		// The 0.2 box meets a default box within 0.6 on each axis, so "move bullet 0 1 11.5" puts
		// it against the wall, where the z distance is 0.5.
		bullet.AddComponent<Collider> ().size = new Vector3 (0.2f, 0.2f, 0.2f);
		bullet.AddComponent<bullethit> ().hiteffect = new GameObject ("hitEffect", true);

		GameObject sounds = Child ("audio", null);
		sounds.AddComponent<AudioSource> ();
		// The clips are assigned after Awake, so they are in place from Start on.
		audioScript clips = sounds.AddComponent<audioScript> ();
		clips.zombiedie = Clip ("zombiedie");
		clips.playerdie = Clip ("playerdie");
		clips.bullethit = Clip ("bullethit");
		clips.zombieattack = Clip ("zombieattack");
		clips.heartbeat = Clip ("heartbeat");
	}
}
