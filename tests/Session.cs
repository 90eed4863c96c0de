using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the host on a save file of its own, driven as a player drives it.
/// </summary>
public class Session {
	public readonly string save;
	readonly string url, nickname;
	public readonly Host host;
	public string output;

	/// <summary>
	/// saved: lines "key value" of progress already in the save file.
	/// </summary>
	public Session(string url = "", string nickname = "Rider", string save = null, params string[] saved) {
		this.save = save ?? Path.GetTempFileName();
		if (save == null)
			File.WriteAllLines(this.save, System.Array.ConvertAll(saved, line => line.Replace(' ', '\t')));
		this.url = url;
		this.nickname = nickname;
		host = new Host(url, this.save, nickname);
	}

	/// <summary>
	/// A new run of the host on the same save file.
	/// </summary>
	public Session Restart() { return new Session(url, nickname, save); }

	public Session Do(params string[] commands) {
		foreach (string command in commands) {
			output = host.Run(command);
			Assert.DoesNotContain("error", output);
			Assert.DoesNotContain("Exception", output);
		}
		return this;
	}

	public Session ToGarage() { return Do("tap GameController PlayLocal", "wait 1"); }
	public Session ToLevelSelect() { return ToGarage().Do("tap GameController ClickPlayFromPlayerSelection", "wait 1"); }

	/// <summary>
	/// Loads the level from the level select and skips the camera intro (and the first instructions).
	/// </summary>
	public Session Ride(int level) {
		Do("tap UI/LevelSelect/Set" + (level < 10 ? 1 : 2) + "/Button" + level + " LoadLevel", "wait 1");
		if (Shown("UI/Instructions"))
			Do("tap GameController PlayInstructions");
		return Do("key Keypad5");
	}

	public Session Finish(int level) { return Do("hit Levels/Level" + level + "/Finish/Line", "wait 3"); }

	/// <summary>
	/// Active, and its picture (if it has one) drawn.
	/// </summary>
	public static bool Shown(string path) {
		GameObject found = GameObject.Find(path);
		return found != null && (found.GetComponent<UITexture>() == null || found.GetComponent<UITexture>().enabled);
	}
	public static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
	public static string Text(string path) { return Get<UILabel>(path).text; }
	public static bool Playing(string sound) { return Get<AudioSource>("Sound/" + sound).isPlaying; }
}
