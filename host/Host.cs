// The start: a console program that plays Unity's part. It builds the four levels of the build list
// from the game's scripts, runs frames, and turns typed commands into taps and key presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs the game from standard input, one command per line, until input ends or
	/// Application.Quit sets Engine.quit. No frame runs by itself: game time passes only through
	/// "frames" commands.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Resets the engine and registers the levels in build order, so Application.LoadLevel(int)
	/// indexes them: 0 StartScene, 1 MainMenuScene, 2 Melvavex Hill Climbing, 3
	/// ExampleProject_beta_2. It then builds StartScene at once, and its scripts' Start calls run
	/// in the first frame.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		// Start can run again in the same process, as one of the Jobs tests does; clearing keeps
		// each level in the list once, at the same index.
		Engine.levels.Clear();
		Engine.levels.Add(new KeyValuePair<string, Action>("StartScene", StartScene));
		Engine.levels.Add(new KeyValuePair<string, Action>("MainMenuScene", MainMenuScene));
		Engine.levels.Add(new KeyValuePair<string, Action>("Melvavex Hill Climbing", Race));
		Engine.levels.Add(new KeyValuePair<string, Action>("ExampleProject_beta_2", RaceWatched));
		Engine.Load("StartScene");
	}

	static void StartScene()
	{
		Add<StartPage>("StartButton");
		Add<loadscreen>("loadscreen");
		// Add fills only object, texture and component fields, so this array is set by hand with
		// the three picture objects.
		Add<newcar>("newcar").cararray = new[] { Obj("carPicture0"), Obj("carPicture1"), Obj("carPicture2") };
		Add<NextCar>("NextCarButton");
		Add<prevscript>("PrevCarButton");
		Add<PlayGame>("PlayButton");
	}

	static void MainMenuScene()
	{
		Add<gameControllerScript>("gameControllerScript");
		Add<OnGameLoad>("OnGameLoad");
		Panel("mainMenuPanel", "playGameBtn", "creditsBtn", "settingsBtn");
		// UnlockLevelPanel becomes a child here and gets its own children on the next line, so
		// hiding selectLevelPanel also hides the unlock dialog through activeInHierarchy.
		Panel("selectLevelPanel", "Scene1Sprite", "Scene2Sprite", "Scene3Sprite", "levelPreviousBtn", "levelNextBtn", "selectLevelBtn", "UnlockLevelBtn", "BTMMFSLScBtn", "pointslabel", "UnlockLevelPanel");
		Panel("UnlockLevelPanel", "HasPointsToUnlockLevel", "HasNotPointsToUnlockLevel", "pointsReqToUnlockLevel", "yesLevel", "noLevel", "okLevel");
		Panel("selectCarPanel", "Car1Sprite", "Car2Sprite", "Car3Sprite", "carPreviousBtn", "carNextBtn", "SelectCarBtn", "UnlockCarBtn", "BTSLFSCScBtn", "pointslabel1", "UnlockCarPanel");
		Panel("UnlockCarPanel", "HasPointsToUnlockCar", "HasNotPointsToUnlockCar", "pointsReqToUnlockCar", "yesCar", "noCar", "okCar");
		Panel("craditsPanel", "BTMMFCrScBtn");
		Panel("SettingsPanel", "BTMMFSeScBtn", "MuteOn", "MuteOff");
		// Every object starts active. Hiding these leaves mainMenuPanel as the only open panel,
		// with the first level and car sprites ready inside their hidden panels.
		Hide("selectLevelPanel", "UnlockLevelPanel", "selectCarPanel", "UnlockCarPanel", "craditsPanel", "SettingsPanel",
			"Scene2Sprite", "Scene3Sprite", "Car2Sprite", "Car3Sprite", "levelPreviousBtn", "carPreviousBtn", "UnlockLevelBtn", "UnlockCarBtn");
	}

	static void Race()
	{
		// Three cars side by side at x = -4, 0 and 4, all on the start line z = 0.
		Car("RedCar", -4);
		Car("GreenCar", 0);
		Car("BrownCar", 4);
		// Add fills PlayController's empty fields with objects by name, and Panel then reparents
		// those same objects, because Obj finds existing ones before making new ones.
		PlayController play = Add<PlayController>("PlayController");
		Panel("pausePenal", "resumeButton", "mainMenuButton", "restartButton");
		Panel("WinLosePanel", "winLoseLabel", "winLoseScore", "winLosePoints", "winLosePanelMainMenu", "winLosePanelRePlay");
		Hide("pausePenal", "WinLosePanel");
		// PlayController tells its buttons apart by name: the result panel's two act as main menu and restart.
		play.winLosePanelMainMenu.name = "mainMenuButton";
		play.winLosePanelRePlay.name = "restartButton";
		// The finish is 10000 units down the track; ReachingTheFinishWins holds the race button
		// for 4000 frames to reach it.
		Add<FinishLine>("FinishLine").transform.position = new Vector3(0, 0, 10000);
		Add<OnGameLoad>("OnGameLoad");
	}

	/// <summary>
	/// The third level is the race level with its watcher scripts and their panels built on top.
	/// </summary>
	static void RaceWatched()
	{
		Race();
		Add<LoosGame>("LoosGame");
		Add<ScoeCalculate>("ScoeCalculate");
		Add<RestartGame>("RestartGame");
		// The RestartGame object holds the script and also sits under loss_panal, so it is hidden
		// and shown with that panel.
		Panel("loss_panal", "RestartGame");
		Add<PauseGame>("pause_button");
		Add<PauseBackToGame>("PauseBackToGame");
		Add<PauseBactToMain>("PauseBactToMain");
		Panel("pause_panal", "PauseBackToGame", "PauseBactToMain");
		Add<QuitGamePanal>("QuitGamePanal");
		Add<QuitPanalYesButton>("QuitPanalYesButton");
		Add<QuitPanalCancelButton>("QuitPanalCancelButton");
		Panel("panal_quit", "QuitPanalYesButton", "QuitPanalCancelButton");
		Hide("loss_panal", "pause_panal", "panal_quit");
	}

	// A car at the start line facing +z: four wheels under it and an anti-roll bar for each pair.
	static void Car(string name, float x)
	{
		GameObject car = Obj(name);
		car.transform.position = new Vector3(x, 1, 0);
		// Engine divides force by this mass: CarControl's 20000 gives 20 m/s² of push.
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<CarControl>();
		car.AddComponent<AerodynamicResistance>();
		Wheel[] wheels = new Wheel[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = new GameObject(name + "Wheel" + i);
			wheel.transform.parent = car.transform;
			// i = 0 and 1 are the front-left (-1, 0, 1.5) and front-right (1, 0, 1.5) wheels; 2
			// and 3 are the rear pair at z = -1.5. With the car at y = 1, a ray of length 1 just
			// reaches the ground, so the start compression is 1 - 1/1 = 0.
			wheel.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			wheels[i] = wheel.AddComponent<Wheel>();
		}
		// i = 0 and 2 give the front pair (0, 1) and the rear pair (2, 3), each bar joining a left
		// and a right wheel.
		for (int i = 0; i < 4; i += 2)
		{
			AntiRollBar bar = car.AddComponent<AntiRollBar>();
			bar.wheel1 = wheels[i];
			bar.wheel2 = wheels[i + 1];
		}
	}

	// LoosGame and ScoeCalculate watch the race's cars under these field names.
	static readonly Dictionary<string, string> cars = new Dictionary<string, string> { { "car1", "RedCar" }, { "car2", "GreenCar" }, { "car3", "BrownCar" } };

	/// <summary>
	/// Finds any object of the name, hidden or not, and maps car1 to car3 to the race cars. An
	/// unknown name makes a new empty object instead of failing.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Find(cars.ContainsKey(name) ? cars[name] : name, false) ?? new GameObject(name); }

	// Adds the script, and fills each empty object, label, slider, sound or texture field with the
	// object of the field's name in this level.
	static T Add<T>(string name) where T : Component
	{
		// Scripts added under the same name end up on one object.
		T script = Obj(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields set by the script's own initializer, or by Awake (AddComponent runs it on an
			// active object), keep their values.
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Obj(field.Name));
			else if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
			{
				GameObject holder = Obj(field.Name);
				// The component is matched by its class's short name, so two scripts with a field
				// of the same name and type share one component, for example one UILabel on the
				// object "score".
				field.SetValue(script, holder.GetComponent(field.FieldType.Name) ?? holder.AddComponent(field.FieldType));
			}
		}
		return script;
	}

	static void Panel(string panel, params string[] children)
	{
		Transform parent = Obj(panel).transform;
		foreach (string child in children)
			Obj(child).transform.parent = parent;
	}

	static void Hide(params string[] names)
	{
		foreach (string name in names)
			Obj(name).SetActive(false);
	}

	public static void Command(string line)
	{
		// Only the first space splits, so "rotate RedCar 0 0 180" gives the command rotate and the
		// argument "RedCar 0 0 180".
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			// Taps are queued and run in the next frame, after that frame's Start calls; press and
			// release send OnPress with true or false.
			case "click": Tap(arg, "OnClick", null); break;
			case "press": Tap(arg, "OnPress", true); break;
			case "release": Tap(arg, "OnPress", false); break;
			// Lowercased to match Input.GetKey(KeyCode), which lowers the enum name: "key Escape"
			// becomes "escape". Engine clears keys at the end of each frame, so a key holds for
			// one frame.
			case "key": Engine.Later(() => Engine.keys.Add(arg.ToLower())); break;
			case "frames": Frames(arg); break;
			case "rotate": Rotate(arg); break;
			case "show": Show(); break;
			case "inspect": Inspect(arg); break;
			case "prefs":
				foreach (KeyValuePair<string, object> pref in Engine.prefs)
					Console.WriteLine(pref.Key + " " + pref.Value);
				break;
			case "": break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	/// <summary>
	/// Only objects active in the hierarchy can be tapped or rotated. A hidden one gives a message
	/// and no action.
	/// </summary>
	static GameObject Visible(string name)
	{
		GameObject go = Engine.Find(name, true);
		if (go == null)
			Console.WriteLine("no visible object named '" + name + "'");
		return go;
	}

	static void Tap(string name, string message, object value)
	{
		GameObject go = Visible(name);
		// The object is found when the command is typed, and the message goes to that same object
		// in the next frame.
		if (go != null)
			Engine.Later(() => go.SendMessage(message, value));
	}

	static void Frames(string count)
	{
		int n;
		// On bad input n stays 0, so no frame runs after the message.
		if (!int.TryParse(count, out n))
			Console.WriteLine("frames takes a whole number");
		for (int i = 0; i < n && !Engine.quit; i++)
			Engine.Frame();
	}

	static void Rotate(string arg)
	{
		string[] parts = arg.Split(' ');
		float x, y, z;
		GameObject go;
		// Exactly a name and three angles, read in the invariant culture so "0.5" parses whatever
		// the machine's locale.
		if (parts.Length != 4 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
			|| !float.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
			Console.WriteLine("rotate takes a name and three angles");
		else if ((go = Visible(parts[0])) != null)
			go.transform.rotation = Quaternion.Euler(x, y, z);
	}

	static void Show()
	{
		Console.WriteLine("level: " + Application.loadedLevelName + ", timeScale: " + Time.timeScale);
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy)
				continue;
			UILabel label = go.GetComponent<UILabel>();
			UISlider slider = go.GetComponent<UISlider>();
			Console.WriteLine("  " + go.name + (label != null ? ": " + label.text : slider != null ? ": " + slider.sliderValue : ""));
		}
	}

	static void Inspect(string name)
	{
		// Unlike Visible, this also finds hidden objects.
		GameObject go = Engine.Find(name, false);
		if (go == null)
		{
			Console.WriteLine("no object named '" + name + "'");
			return;
		}
		foreach (Component c in go.GetComponents<Component>())
		{
			Console.WriteLine(c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine("  " + f.Name + ": " + Text(f.GetValue(c)));
			// DeclaredOnly leaves out properties inherited from the stub bases, such as
			// gameObject, transform and rigidbody.
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				Console.WriteLine("  " + p.Name + ": " + Text(p.GetValue(c)));
		}
	}

	static string Text(object value)
	{
		// Component comes first because it is also an Object: a component is shown by its holder's
		// name, since its own name is never set.
		if (value is Component)
			return ((Component)value).gameObject.name;
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		if (value is Array)
			return string.Join(", ", Array.ConvertAll((object[])value, Text));
		return value == null ? "null" : value.ToString();
	}
}
