// The host's part of the engine: it loads the scene, runs the frames, feeds a player's input to the
// game and tells what a player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host {
	/// <summary>
	/// Engine.Reset comes first; the page address, save file and nickname are set before the scene
	/// is built and its scripts loaded, and one frame is run so the first Describe already shows
	/// the started scene.
	/// </summary>
	public Host(string url, string savePath, string nickname) {
		Engine.Reset();
		Application.absoluteURL = url;
		PlayerPrefs.path = savePath;
		Idnet.User.sNickname = nickname;
		SceneBuilder.Build();
		Engine.Load();
		Engine.Frame();
	}

	public bool bQuit { get { return Engine.bQuit; } }

	/// <summary>
	/// Runs one command of the player's and returns what follows: errors, then the state.
	/// </summary>
	public string Run(string line) {
		// Runs of spaces give no empty words, so a blank or all-space line returns an empty string
		// with no command and no frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string error = Command(words);
		if (error != null)
			return "error: " + error;
		return Describe();
	}

	string Command(string[] words) {
		float number = 0;
		// Only a third or later word can be the number: "tap UI/X SetLevel 0.5" gives 0.5, while
		// "tap UI/X Click" fails on Click and leaves bNumber false.
		bool bNumber = words.Length > 2 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		// The second word is looked up for every command, even for wait where it holds the
		// seconds; the cases that need an object check it for null.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		switch (words[0]) {
		case "tap":
			if (words.Length < 3 || words.Length > 4 || (words.Length == 4 && !bNumber))
				return "usage: tap <object path> <method> [number]";
			if (target == null)
				return "no shown object " + words[1];
			// Only log entries added by this SendMessage are checked; when the first of them
			// starts with SendMessage, it is taken out of the log and returned as the error, so
			// Describe does not report it again and no frame runs.
			int logged = Engine.log.Count;
			if (bNumber)
				target.SendMessage(words[2], number);
			else
				target.SendMessage(words[2]);
			if (Engine.log.Count > logged && Engine.log[logged].StartsWith("SendMessage")) {
				string noReceiver = Engine.log[logged];
				Engine.log.RemoveAt(logged);
				return noReceiver;
			}
			Engine.Frame();
			return null;
		case "key":
			// The key name is matched ignoring case; the usage text lists every KeyCode name.
			if (words.Length != 2 || !Enum.TryParse(words[1], true, out KeyCode key))
				return "usage: key <" + string.Join("|", Enum.GetNames(typeof(KeyCode))) + ">";
			Engine.PressKey(key);
			return null;
		case "hit":
			if (words.Length != 2)
				return "usage: hit <object path>";
			// The rider of the spawned bike is sent OnTriggerEnter with the target's collider; the
			// collider is checked before the bike.
			GameObject rider = GameObject.Find("Stigma(Clone)/Rider");
			if (target == null || target.GetComponent<Collider>() == null)
				return "no shown collider " + words[1];
			if (rider == null)
				return "no bike in the level";
			rider.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
			Engine.Frame();
			return null;
		case "slide":
			if (words.Length != 3 || !bNumber)
				return "usage: slide <object path> <value>";
			UISlider slider = target == null ? null : target.GetComponent<UISlider>();
			if (slider == null)
				return "no shown slider " + words[1];
			// The value is set first, then the receiver's named function is called with no
			// argument, and one frame follows.
			slider.value = number;
			if (slider.eventReceiver != null)
				slider.eventReceiver.SendMessage(slider.functionName);
			Engine.Frame();
			return null;
		case "wait":
			if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return "usage: wait <seconds>";
			// Frames run while i is below seconds over frame time, so a part frame counts whole:
			// with a frame time of 0.02, wait 0.05 gives i < 2.5 and three frames; it stops early
			// once the game quits.
			for (int i = 0; i < number / Engine.FrameTime && !Engine.bQuit; i++)
				Engine.Frame();
			return null;
		default:
			return "commands: tap, key, hit, slide, wait";
		}
	}

	/// <summary>
	/// The screens and the level as a player sees them: each shown object with its shown children in
	/// brackets and each label's text; then the bike, the camera, the sounds playing and the console.
	/// </summary>
	public string Describe() {
		var lines = new List<string>();
		// Only top-level children of UI and Levels that are themselves active are listed, one line
		// each.
		GameObject ui = GameObject.Find("UI"), levels = GameObject.Find("Levels");
		for (int i = 0; i < ui.transform.childCount; i++)
			if (ui.transform.GetChild(i).gameObject.activeSelf)
				lines.Add(Shown(ui.transform.GetChild(i).gameObject));
		for (int i = 0; i < levels.transform.childCount; i++)
			if (levels.transform.GetChild(i).gameObject.activeSelf)
				lines.Add("level: " + Shown(levels.transform.GetChild(i).gameObject));
		GameObject bike = GameObject.Find("Stigma(Clone)");
		if (bike != null)
			lines.Add("bike: " + bike.transform.position + " speed " + bike.GetComponent<Rigidbody>().velocity.x.ToString("0.0", CultureInfo.InvariantCulture)
				+ " angle " + bike.transform.eulerAngles.z.ToString("0", CultureInfo.InvariantCulture) + (MotorcycleController.crashed ? " broken apart" : ""));
		// GameObject.Find skips inactive objects, so the camera and garage lines appear only while
		// their screens are shown.
		if (GameObject.Find("UI/InGame/Camera") != null)
			lines.Add("camera: " + GameObject.Find("UI/InGame/Camera").transform.position);
		if (GameObject.Find("UI/Garage") != null) {
			PlayerSelection garage = GameObject.Find("UI/Garage/Bike").GetComponent<PlayerSelection>();
			lines.Add("garage: bike " + garage.Bike.mainTexture?.name + ", rider " + garage.RiderBody.mainTexture?.name);
		}
		var sounds = Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<AudioSource>() != null && o.GetComponent<AudioSource>().isPlaying)
			.Select(o => o.name + " " + o.GetComponent<AudioSource>().volume.ToString("0.00", CultureInfo.InvariantCulture));
		lines.Add("sounds: " + string.Join(", ", sounds));
		// Log lines are appended after the state and then cleared, so each is reported once.
		lines.AddRange(Engine.log);
		Engine.log.Clear();
		return string.Join("\n", lines);
	}

	static string Shown(GameObject gameObject) {
		if (gameObject.name == "Camera")
			return "Camera";
		string text = gameObject.name;
		UILabel label = gameObject.GetComponent<UILabel>();
		if (label != null)
			text += "=\"" + label.text + "\"";
		var children = new List<string>();
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			GameObject child = gameObject.transform.GetChild(i).gameObject;
			UITexture texture = child.GetComponent<UITexture>();
			// A child with a disabled UITexture counts as hidden, so neither it nor anything under
			// it is listed.
			if (child.activeSelf && (texture == null || texture.enabled))
				children.Add(Shown(child));
		}
		// Shown children go in brackets, space-separated and nested, as in MainMenu[Play
		// Instructions ...]; with none shown only the name and label text remain.
		return children.Count == 0 ? text : text + "[" + string.Join(" ", children) + "]";
	}
}
