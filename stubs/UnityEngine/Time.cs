// Stand-in for the Unity engine's Time, Input, KeyCode and Application.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Scaled by timeScale and fixed for the whole frame.
		/// </summary>
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, R, Keypad5 }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Application {
		/// <summary>
		/// The address of the page the game runs in; the host sets it from its settings.
		/// </summary>
		public static string absoluteURL = "";

		/// <summary>
		/// Opens nothing here: the address is written to the log.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("opened: " + url); }

		/// <summary>
		/// Ends the run; PlayerPrefs are written, as the engine writes them on quitting.
		/// </summary>
		public static void Quit() { Engine.bQuit = true; PlayerPrefs.Save(); }
	}
}
