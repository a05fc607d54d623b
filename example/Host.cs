// Plays the Unity player's part: builds the objects of each scene that the scripts look up, sends
// them Start, runs their frames, and passes on clicks and key presses read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the loaded scene's scripts in static fields: menus and highscores belong to the menu scene
/// and octopus to MainScene. The field level records which scene the current objects were built
/// for.
/// </summary>
public static class Host {
	public static Menus menus;
	public static Octopus octopus;
	static Highscores highscores;
	// The panels, backgrounds and Label_Loading, whose being shown the status line tells.
	public static readonly List<GameObject> tops = new List<GameObject> ();
	/// <summary>
	/// These MainScene objects are built by LoadMainScene. explosion is handed to every bomb as its
	/// prefab, and turtle is the tagged target that FireBomb reuses.
	/// </summary>
	static GameObject explosion, turtle;
	/// <summary>
	/// Frame compares this with Application.loadedLevelName to notice that a script has loaded
	/// another level.
	/// </summary>
	static string level;

	static void Main (string[] args) {
		// The value is parsed with the invariant culture, so an argument of 1.5 means 3:2 in any
		// locale.
		Camera.main.aspect = args.Length > 0 ? float.Parse (args[0], CultureInfo.InvariantCulture) : 16f / 9f;
		LoadMenuScene ();
		string line;
		// The loop ends when standard input closes.
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// Only objects without a parent go into tops, so the status line lists panels and backgrounds.
	/// Buttons and widgets are parented, so hiding a panel hides them through activeInHierarchy.
	/// </summary>
	static GameObject Add (string name, GameObject parent) {
		GameObject go = new GameObject (name);
		if (parent == null)
			tops.Add (go);
		else
			go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new() {
		return Add (name, parent).AddComponent<T> ();
	}

	static GameObject Panel (string name, params string[] buttons) {
		GameObject panel = Add (name, null);
		foreach (string button in buttons)
			Add (button, panel);
		return panel;
	}

	public static void LoadMenuScene () {
		// LoadLevel empties the scene list, so it must come before building the new objects, or
		// they would be cleared as well.
		Application.LoadLevel ("MenuScene");
		// Recording the level here keeps Frame from treating the menu scene as a newly loaded
		// level.
		level = Application.loadedLevelName;
		tops.Clear ();
		Panel ("Panel_StartScreen", "Button_Play", "Button_Options", "Button_Difficulty");
		Panel ("Panel_Main", "Button_NewGame", "Button_Settings", "Button_HighScores", "Button_Help", "Button_About");
		GameObject settings = Panel ("Panel_Settings", "Button_Save", "Button_Reset", "Button_Cancel");
		Add<UIInput> ("PlayerName", settings);
		// Each group object becomes the radioButtonRoot of its three boxes. Ticking Checkbox_Hard
		// then unticks Easy and Medium.
		foreach (string[] group in new[] { new[] { "Easy", "Medium", "Hard" }, new[] { "Few", "Some", "Many" } }) {
			GameObject root = Add ("Group_" + group[0], settings);
			foreach (string box in group)
				Add<UICheckbox> ("Checkbox_" + box, root).radioButtonRoot = root.transform;
		}
		foreach (string box in new[] { "Shotback", "AdjustDifficulty", "Music", "Background" })
			Add<UICheckbox> ("Checkbox_" + box, settings);
		foreach (string slider in new[] { "TurtleSpeed", "OctopusSpeed", "NOL" })
			Add<UISlider> ("Slider_" + slider, settings);
		GameObject highScores = Panel ("Panel_HighScores", "Button_HighScores_Back");
		// This makes five rows of three labels each, named for example HighScore3_Score.
		for (int i = 1; i <= 5; i++)
			foreach (string label in new[] { "_PlayerName", "_Ranking", "_Score" })
				Add<UILabel> ("HighScore" + i + label, highScores);
		Panel ("Panel_Help", "Button_Help_Back");
		Panel ("Panel_About", "Button_About_Back");
		Panel ("Panel_SelectLevel", "Button_Begineer", "Button_Experienced", "Button_Expert");
		foreach (string name in new[] { "Background_Main", "Background_About", "Background_Help", "Background_StartScreen", "Background_Highscores", "Label_Loading" })
			Add (name, null);

		// Start is sent only after every widget exists, so lookups made during Start can find
		// them. This object is not in tops, so the status line never lists it.
		GameObject scripts = new GameObject ("Menu");
		menus = scripts.AddComponent<Menus> ();
		scripts.AddComponent<Bluetooth> ();
		highscores = scripts.AddComponent<Highscores> ();
		scripts.SendMessage ("Start");
		// One frame runs Update and OnGUI before the first status line is printed.
		Frame ();
		PrintStatus ();
	}

	// Builds those of MainScene's objects that Bomb needs.
	static void LoadMainScene () {
		// By this point LoadLevel has already cleared the menu's objects, so these objects make up
		// the whole scene.
		level = Application.loadedLevelName;
		Console.WriteLine ("MainScene loaded: Octopus.level " + Octopus.level + ", Octopus.accessFromPlay " + Octopus.accessFromPlay);
		octopus = new GameObject ("Octopus").AddComponent<Octopus> ();
		explosion = new GameObject ("Explosion");
		turtle = new GameObject ("Turtle") { tag = "Turtle" };
		turtle.AddComponent<Collider> ();
	}

	// Update, then OnGUI twice, for the layout and repaint events; no more calls once another level is loaded.
	public static void Frame () {
		// Each pass takes a fresh snapshot of active objects. Objects created during one message
		// therefore receive the later messages of the same frame.
		foreach (string message in new[] { "Update", "OnGUI", "OnGUI" })
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject> ()) {
				// The check runs before every send, so once a script changes the level, every
				// remaining pass of this frame sends nothing.
				if (Application.loadedLevelName != level)
					break;
				go.SendMessage (message);
			}
		// This runs only on the first frame after MainScene is loaded. After that, level equals
		// MainScene and the objects are not rebuilt.
		if (Application.loadedLevelName == "MainScene" && level != "MainScene")
			LoadMainScene ();
	}

	static void PrintStatus () {
		Console.WriteLine (level == "MainScene" ? "MainScene: score " + octopus.score + ", numBomb " + octopus.numBomb
			: "menu " + menus.CurrentMenu + "; shown: " + string.Join (", ", tops.Where (go => go.activeInHierarchy).Select (go => go.name)));
	}

	// The octopus fires a bomb up; frames run until it is gone. With a tag, an object so tagged
	// enters its trigger after one frame.
	public static Bomb FireBomb (string tag) {
		// The tests expect numBomb to be back at 0 once the bomb is gone.
		octopus.numBomb++;
		Bomb bomb = new GameObject ("Bomb").AddComponent<Bomb> ();
		bomb.transform.position = octopus.transform.position;
		// Traced through the operators below, Euler(90,0,0) maps local Y to world +Z and local Z
		// to world -Y.
		bomb.transform.rotation = Quaternion.Euler (90, 0, 0);
		bomb.player = octopus;
		bomb.explosionPrefab = explosion;
		// Each frame is a fixed tenth of a second. The 100-frame cap stops a bomb that never
		// leaves after 10 simulated seconds.
		Time.deltaTime = 0.1f;
		for (int frame = 0; frame < 100 && GameObject.Find ("Bomb") != null; frame++) {
			Frame ();
			// The trigger is sent once, after the first frame. "Turtle" reuses the scene's turtle;
			// any other tag gets a new object carrying that tag.
			if (frame == 0 && tag != null) {
				GameObject other = tag == "Turtle" ? turtle : new GameObject (tag) { tag = tag };
				bomb.gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> () ?? other.AddComponent<Collider> ());
			}
		}
		// Destroy only removes the object from the scene list, so callers can still read the
		// bomb's last position.
		return bomb;
	}

	public static void Command (string line) {
		// Splitting into at most three parts keeps the spaces of a value: "set PlayerName Bob Lee"
		// gives "Bob Lee". An empty line gives no words and falls to default.
		string[] word = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		// Find returns only active objects, so a button on a hidden panel yields null and is
		// reported as not shown.
		GameObject go = word.Length > 1 ? GameObject.Find (word[1]) : null;
		switch (word.FirstOrDefault ()) {
			case "click" when go != null:
				// If no script has registered onClick, the click does nothing.
				UIEventListener.Get (go).onClick?.Invoke (go);
				break;
			// The component is tried in this order: input, slider, then checkbox. bool.Parse takes
			// "true" or "false" in any letter case.
			case "set" when go != null && word.Length == 3:
				if (go.GetComponent<UIInput> () != null)
					go.GetComponent<UIInput> ().text = word[2];
				else if (go.GetComponent<UISlider> () != null)
					go.GetComponent<UISlider> ().sliderValue = float.Parse (word[2], CultureInfo.InvariantCulture);
				else
					go.GetComponent<UICheckbox> ().isChecked = bool.Parse (word[2]);
				break;
			// Reached when the name isn't found or set has no value. "usage" is printed only when
			// no name is given at all.
			case "click":
			case "set":
				Console.WriteLine (word.Length > 1 ? word[1] + " isn't shown" : "usage: " + word[0] + " NAME");
				break;
			// Only widgets active in the hierarchy are listed, so those on hidden panels are left
			// out.
			case "show":
				foreach (UIInput input in UnityEngine.Object.FindObjectsOfType<UIInput> ())
					Console.WriteLine (input.name + ": " + input.text);
				foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel> ())
					Console.WriteLine (label.name + ": " + label.text);
				foreach (UISlider slider in UnityEngine.Object.FindObjectsOfType<UISlider> ())
					Console.WriteLine (slider.name + ": " + slider.sliderValue.ToString (CultureInfo.InvariantCulture));
				foreach (UICheckbox box in UnityEngine.Object.FindObjectsOfType<UICheckbox> ())
					Console.WriteLine (box.name + ": " + box.isChecked);
				foreach (GameObject background in tops.Where (top => top.name.StartsWith ("Background_") && top.activeInHierarchy))
					Console.WriteLine (background.name + ": scale " + background.transform.localScale);
				break;
			case "key" when word.Length > 1:
				// Only the first character is sent, and Press ignores it unless the controller was
				// activated.
				iCadeInput.Press (word[1][0]);
				break;
			case "score" when word.Length == 3:
				// The name is the rest of the line, so it may contain spaces.
				highscores.AddScore (int.Parse (word[1]), word[2]);
				break;
			case "bomb" when level == "MainScene":
				FireBomb (word.Length > 1 ? word[1] : null);
				// Instantiate names the copy "Explosion(Clone)". Destroying it after the report
				// keeps the next bomb from finding an old explosion.
				GameObject left = GameObject.Find ("Explosion(Clone)");
				Console.WriteLine ("score " + octopus.score + ", numBomb " + octopus.numBomb + (left == null ? ", no explosion" : ", explosion at " + left.transform.position));
				if (left != null)
					UnityEngine.Object.Destroy (left);
				break;
			default:
				Console.WriteLine ("commands: click NAME, set NAME VALUE, show, key C, score N NAME, bomb [TAG] (in MainScene)");
				break;
		}
		// Every command, including a usage error, is followed by a frame and a status line.
		Frame ();
		PrintStatus ();
	}
}
