// The host's part, in place of the engine's player: builds each scene as the engine would load it (blank objects
// for art, sounds and effects), runs the frames and takes typed clicks; PlayerPrefs stay in prefs.txt.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	/// <summary>
	/// These colors are shared by the level list, the level canvas and the finish screen.
	/// move.Hamle reads index 2 when moves are within target, 1 when they are up to 1.7 times the
	/// target, and 0 beyond.
	/// </summary>
	static Color[] colors = { new Color (1, 0.3f, 0.3f, 1), new Color (1, 0.8f, 0.2f, 1), new Color (0.3f, 1, 0.4f, 1) };
	/// <summary>
	/// Holds the scene last announced by Show, so the "scene:" line appears only in the first view
	/// after a load.
	/// </summary>
	static string shownScene;

	static void Main () {
		Scenes ();
		// Builders are registered before any load, otherwise Engine reports no builder. Saved
		// prefs are read before the intro loads so its scripts see them.
		PlayerPrefs.Load ("prefs.txt");
		Console.Write (Load ("intro"));
		Play (Console.In, Console.Out);
	}

	// Takes commands until the input ends or the game quits.
	public static void Play (TextReader input, TextWriter output) {
		bool quit = false;
		// Application.Quit raises quitting, which sets the flag. The flag is checked before each
		// read, so the view for the command that quit is still written.
		Action quits = () => quit = true;
		Application.quitting += quits;
		string line;
		while (!quit && (line = input.ReadLine ()) != null) {
			output.Write (Do (line));
			// Saving after each command keeps prefs.txt current if the input stops. Save writes
			// nothing unless PlayerPrefs.Load set a path.
			PlayerPrefs.Save ();
		}
		// Unhooking the handler lets Play run again without an old handler setting a stale flag.
		Application.quitting -= quits;
	}

	public static void Scenes () {
		Engine.Scene ("intro", Intro);
		Engine.Scene ("Home", Home);
		Engine.Scene ("Levels", Levels);
		Engine.Scene ("Finish", Finish);
		// Scenes level0 to levelN-1 all use Level. move.Start reads the number back from the name.
		for (int i = 0; i < LevelNames.levelNames.Count; i++)
			Engine.Scene ("level" + i, Level);
	}

	public static string Load (string scene) {
		// LoadLevel only queues the name. Engine.Step runs one frame of the old scene and builds
		// the new one at its end, so the returned view shows objects after Awake but before any
		// Start.
		Application.LoadLevel (scene);
		Engine.Step ();
		return Show ();
	}

	// "wait S", "key NAME", or "OBJECT[#N] METHOD [ARG]" as a wired button or slider calls it.
	public static string Do (string line) {
		// Repeated spaces are dropped. A line with fewer than two words only returns the view.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// wait runs 50 frames per second, rounded to even: wait 1 runs 50 frames, and wait 0.25
		// runs 12 frames, since 12.5 rounds to 12.
		if (w.Length > 1 && w [0] == "wait")
			Engine.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
		else if (w.Length > 1 && w [0] == "key") {
			// An unknown key name throws out of Do. A tap reads as GetKeyDown in the next frame
			// and GetKeyUp in the one after, and both fall within these two frames.
			Engine.Tap (Enum.Parse<KeyCode> (w [1]));
			Engine.Run (0.04f);
		}
		else if (w.Length > 1)
			Click (w [0].Split ('#'), w [1], w.Length > 2 ? w [2] : null);
		return Show ();
	}

	static void Click (string[] name, string method, string arg) {
		// N counts objects with that name in creation order, inactive ones included, so Label#1 is
		// the second Label. A missing or too-large N gives null, and a non-numeric N throws.
		GameObject g = Engine.Objects.Where (o => o.name == name [0]).ElementAtOrDefault (name.Length > 1 ? int.Parse (name [1]) : 0);
		if (g == null) {
			Console.Error.WriteLine ("no object " + string.Join ("#", name));
			return;
		}
		// A disabled GraphicRaycaster on the object or on any parent blocks the click. The Exit
		// dialog starts this way.
		for (Transform t = g.transform; t != null; t = t.parent)
			if (t.GetComponent<GraphicRaycaster> () is GraphicRaycaster r && !r.enabled)
				return;
		// A locked button drops the click silently, and Show lists it as locked.
		if (g.GetComponent<Button> () is Button b && !b.interactable)
			return;
		// Components are tried in the order they were added. The first with a public method of
		// that name takes the call, even if the call throws.
		foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour> ()) {
			MethodInfo m = c.GetType ().GetMethod (method);
			if (m == null)
				continue;
			try {
				// Each parameter gets the same text converted in the invariant culture, so "Menu
				// Select -1" passes -1. With no argument each gets null, which becomes the default
				// for value types. A failed conversion is not caught.
				m.Invoke (c, m.GetParameters ().Select (p => arg == null ? null : Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			}
			catch (TargetInvocationException e) {
				// Errors thrown inside the game method are printed, and the run goes on.
				Console.Error.WriteLine (e.InnerException);
			}
			return;
		}
		Console.Error.WriteLine ("no method " + method + " on " + g.name);
	}

	static string Show () {
		StringBuilder s = new StringBuilder ();
		if (Application.loadedLevelName != shownScene)
			s.AppendLine ("scene: " + (shownScene = Application.loadedLevelName));
		// Active objects are reported in creation order: each enabled non-empty Text on its own
		// line, "on" for an enabled Image, and "locked" for a non-interactable Button.
		foreach (GameObject g in Engine.Objects.Where (g => g.activeInHierarchy)) {
			foreach (Text t in g.GetComponents<Text> ().Where (t => t.enabled && t.text != ""))
				s.AppendLine (Path (g) + ": " + t.text);
			if (g.GetComponent<Image> () is Image i && i.enabled)
				s.AppendLine (Path (g) + ": on");
			if (g.GetComponent<Button> () is Button b && !b.interactable)
				s.AppendLine (Path (g) + ": locked");
		}
		// Only level scenes build a Cube. Its rounded x and z give the cell, so (3, 0.5, 0) prints
		// "Cube: 3,0".
		GameObject cube = GameObject.Find ("Cube");
		if (cube)
			s.AppendLine ("Cube: " + Mathf.RoundToInt (cube.transform.position.x) + "," + Mathf.RoundToInt (cube.transform.position.z));
		return s.ToString ();
	}

	/// <summary>
	/// Builds the path from the root, for example Canvas/Moves.
	/// </summary>
	static string Path (GameObject g) => g.transform.parent == null ? g.name : Path (g.transform.parent.gameObject) + "/" + g.name;

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject (name);
		// The parent is set first, so the coordinates are relative to it: Obj("sag", notch, 0,
		// 0.1f, 0) ends at (3, 0.1, 0).
		if (parent)
			g.transform.SetParent (parent.transform);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
	/// <summary>
	/// Scripts added during a scene build wake only after the builder returns, so fields assigned
	/// after each Add are set before Awake.
	/// </summary>
	static T Add<T> (GameObject g) where T : Component, new () => g.AddComponent<T> ();
	static Text Label (GameObject parent, string name) => Add<Text> (Obj (name, parent));
	static GameObject Sound (GameObject parent, string name) => Add<AudioSource> (Obj (name, parent)).gameObject;
	static GameObject Anim (GameObject parent, string name) => Add<Animator> (Obj (name, parent)).gameObject;
	static GameObject Played (GameObject parent, string name) => Add<Animation> (Obj (name, parent)).gameObject;

	// A cell-sized slab: floor when solid, a pad or a piece that the cube enters when a trigger.
	static Collider Slab (GameObject g, bool trigger) {
		// A Floor at y -0.1 spans -0.2 to 0, and the cube's unit box at y 0.5 spans 0 to 1. The
		// boxes touch without overlapping, so only the raycast finds the floor.
		g.transform.localScale = new Vector3 (1, 0.2f, 1);
		Collider c = Add<Collider> (g);
		c.isTrigger = trigger;
		return c;
	}
	static GameObject Pad (string name, string tag, float x, float z) {
		// At y 0.1 the pad spans 0 to 0.2, inside the cube's box when both share a cell, so an
		// entering cube raises OnTriggerEnter.
		GameObject g = Obj (name, null, x, 0.1f, z);
		g.tag = tag;
		Slab (g, true);
		return g;
	}

	static void ExitDialog () {
		GameObject g = Obj ("Exit");
		// The dialog starts hidden, and its disabled raycaster blocks clicks on Exit until it is
		// enabled.
		Add<Canvas> (g).enabled = false;
		Add<GraphicRaycaster> (g).enabled = false;
		exit e = Add<exit> (g);
		e._exitRes = Label (g, "Title");
		e._yesRes = Label (g, "Yes");
		e._noRes = Label (g, "No");
	}

	static void Intro () {
		GameObject g = Obj ("Intro");
		intro i = Add<intro> (g);
		i.kam = Played (g, "Camera");
		i.music = Sound (g, "Music");
		i.button = Sound (g, "Click");
	}

	static void Home () {
		GameObject g = Obj ("Menu");
		Menu m = Add<Menu> (g);
		m.SLoop = Sound (g, "Loop");
		m.SGiris = Sound (g, "Welcome");
		m._Menu = Anim (g, "Panel");
		m._playRes = Label (g, "Play");
		m._levelsRes = Label (g, "Levels");
		m._introRes = Label (g, "Intro");
		m._currentLevelRes = Label (g, "CurrentLevelTitle");
		m._totalPointRes = Label (g, "TotalPointTitle");
		m._currentLevel = Label (g, "CurrentLevel");
		m._totalPoint = Label (g, "TotalPoint");
		ExitDialog ();
		GameObject light = Obj ("Light");
		Add<Light> (light);
		Add<ChangeColor> (light);
		GameObject box = Obj ("Box");
		Add<Renderer> (box);
		Add<ChangeColor> (box);
		Add<ActiveStateToggler> (Obj ("Toggle"));
		Add<ApplicationManager> (Obj ("App"));
	}

	static void Levels () {
		GameObject main = Obj ("Main");
		LevelMenu menu = Add<LevelMenu> (main);
		menu.SLoop = Sound (main, "Loop");
		menu._Levels = Anim (main, "Panel");
		menu._mainMenuRes = Label (main, "Back");
		levels list = Add<levels> (main);
		list.content = Obj ("Content");
		list.colors = colors;
		list.btn = Obj ("levelBtn");
		levelBtn b = Add<levelBtn> (list.btn);
		b.Name = Label (list.btn, "Name");
		b.Point = Label (list.btn, "Point");
		b.Say = Label (list.btn, "Say");
		b.Stars = Enumerable.Range (1, 3).Select (i => Add<Image> (Obj ("Star" + i, list.btn))).ToArray ();
		// Stars start disabled, so Show reports only the ones the scripts enable.
		foreach (Image star in b.Stars)
			star.enabled = false;
		b.lu = new[] { Add<CanvasGroup> (Obj ("Locked", list.btn)), Add<CanvasGroup> (Obj ("Open", list.btn)) };
		b.lu [0].alpha = b.lu [1].alpha = 0;
		b.btn = Add<Button> (list.btn);
	}

	// The board of every level (x to the right, z up; the cube starts on S):
	//   z= 1  .  B  .  .  .
	//   z= 0  S  .  K  N  F
	//   z=-1  T  t  .  .  .
	static void Level () {
		// Every board cell has solid floor except K at (2,0). The bridge slab there is a trigger,
		// which Raycast skips.
		foreach ((int x, int z) in new[] { (0, 0), (1, 0), (3, 0), (4, 0), (1, 1), (0, -1), (1, -1) })
			Slab (Obj ("Floor", null, x, -0.1f, z), false);
		GameObject cube = Obj ("Cube", null, 0, 0.5f, 0);
		Add<Collider> (cube);
		// Gravity stays off until move.Fall turns it on.
		Add<Rigidbody> (cube).useGravity = false;
		move m = Add<move> (cube);
		// move plays Sound0 on each roll, 1 on a bounce-back, 5 on undo, 6 on a fall and 7 on
		// restart.
		m.sounds = Enumerable.Range (0, 10).Select (i => Sound (cube, "Sound" + i)).ToArray ();
		Add<TriggerF> (cube);
		Add<Trigger4> (cube);
		Pad ("Goal", "0", 4, 0);
		Add<TransferAction> (Pad ("Transfer", "12", 0, -1)).Target = Obj ("Target", null, 1, 0, -1);

		GameObject bridge = Obj ("Bridge", null, 2, -0.1f, 0);
		Slab (bridge, true);
		// Kinematic keeps gravity off the bridge. The bridge box spans -0.2 to 0, so it overlaps
		// the cube only once a fall takes the cube below 0. Only then does move.OnTriggerEnter
		// call KopruFail.Fail.
		Add<Rigidbody> (bridge).isKinematic = true;
		KopruAction k = Add<KopruAction> (bridge);
		k.Kopru = Played (bridge, "Deck");
		k.KopruKontrol = Obj ("Closed", bridge);
		KopruSet set = Add<KopruSet> (bridge);
		set.Kopru = k.Kopru;
		set.KopruKontrol = k.KopruKontrol;
		Add<KopruFail> (bridge).KopruPath = bridge;

		GameObject notch = Obj ("Notch", null, 3, 0, 0);
		Add<CentikAction> (notch).yon = "sag";
		Obj ("Art", notch);
		// This trigger child spans 0 to 0.2, like a pad.
		GameObject side = Obj ("sag", notch, 0, 0.1f, 0);
		side.tag = "1";
		Slab (side, true);

		GameObject button = Pad ("Button", "10", 1, 1);
		ButtonAction a = Add<ButtonAction> (button);
		a.button = Played (button, "Cap");
		a.buttonKontrol = Obj ("Up", button);
		a.buttonPressed = Obj ("Pressed", button);
		a.kopruAc = new[] { bridge };
		a.OrtakCentik = new[] { notch };
		a.OrtakYon1 = new[] { "sag" };
		a.OrtakYon2 = new[] { "ust" };
		ButtonSet bs = Add<ButtonSet> (button);
		bs.button = a.button;
		bs.buttonKontrol = a.buttonKontrol;
		bs.buttonPressed = a.buttonPressed;

		// move.Start reads this value as hedef, the target move count.
		Add<LevelInfo> (Obj ("LevelInfo")).LevelHamle = 6;
		GameObject canvas = Obj ("Canvas");
		Add<Animator> (canvas);
		canvasUI ui = Add<canvasUI> (canvas);
		ui.colors = colors;
		ui.frame = Add<Image> (Obj ("Frame", canvas));
		ui.LevelNameText = Label (canvas, "LevelName");
		ui.CountText = Label (canvas, "Target");
		ui.MoveText = Label (canvas, "Moves");
		ui.Controller = Anim (canvas, "Joystick");
		ui.MenuBtn = Anim (canvas, "MenuButton");
		ui.Panel = Anim (canvas, "Panel");
		ui._menuRes = Label (canvas, "Menu");
		ui._resumeRes = Label (canvas, "Resume");
		ui._restartRes = Label (canvas, "Restart");
		ui._levelsRes = Label (canvas, "Levels");
		ui._mainMenuRes = Label (canvas, "MainMenu");
		GameObject undo = Obj ("Undo");
		// move.UndoButton sets this alpha to 0.5 when no undo is possible.
		Add<CanvasGroup> (undo);
		undoMovement u = Add<undoMovement> (undo);
		u.Drop = Obj ("DropEffect");
		u.undoCount = Label (undo, "Count");
		ExitDialog ();
		GameObject cam = Obj ("Main Camera", null, 2, 8, -6);
		Add<MoveCam> (cam).pos = cam.transform.position;
		Add<CubeInfo> (Obj ("CubeInfo"));
	}

	static void Finish () {
		GameObject f = Obj ("Finish");
		FinishScreen s = Add<FinishScreen> (f);
		s.Achivement = Anim (f, "Achievement");
		AchivementUndo a = Add<AchivementUndo> (s.Achivement);
		a._title = Label (s.Achivement, "Title");
		a._value = Label (s.Achivement, "Value");
		a._name = Label (s.Achivement, "Name");
		s._levelName = Label (f, "LevelName");
		s._say = Label (f, "Say");
		s._point = Label (f, "Point");
		s._playAgainRes = Label (f, "PlayAgain");
		s._nextRes = Label (f, "Next");
		s._stars = Enumerable.Range (1, 3).Select (i => Anim (f, "Star" + i)).ToArray ();
		s._texts = Enumerable.Range (1, 3).Select (i => Anim (f, "Text" + i)).ToArray ();
		s.colors = colors;
		s.Fireworks = Obj ("Fireworks");
		s.FGiris = Obj ("Entrance");
		s.Amb = Obj ("Ambience");
		s.SStar = Obj ("StarSound");
		s.SSay = Obj ("SaySound");
		s.SPoint = Obj ("PointSound");
	}
}
