// The start: runs the game in a console. Settings, as arguments or environment variables:
//   --url URL / GAME_URL            the address of the page the game is played on (Application.absoluteURL)
//   --save FILE / GAME_SAVE          the file that keeps the saved progress (PlayerPrefs), PlayerPrefs.txt by default
//   --nickname NAME / IDNET_NICKNAME the player's nickname on the portal, for signing in ("Rider" by default)
// Commands, one a line: tap <object path> <method> [number], key <KeyCode>, hit <object path>,
// slide <object path> <value>, wait <seconds>.
using System;
using System.Globalization;

public static class Program {
	public static void Main(string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var host = new Host(Setting(args, "--url", "GAME_URL", ""), Setting(args, "--save", "GAME_SAVE", "PlayerPrefs.txt"),
			Setting(args, "--nickname", "IDNET_NICKNAME", "Rider"));
		Console.WriteLine(host.Describe());
		string line;
		while (!host.bQuit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Console.WriteLine(host.Run(line));
		}
		UnityEngine.Application.Quit();
	}

	static string Setting(string[] args, string option, string variable, string fallback) {
		int index = Array.IndexOf(args, option);
		if (index >= 0 && index + 1 < args.Length)
			return args[index + 1];
		return Environment.GetEnvironmentVariable(variable) ?? fallback;
	}
}
