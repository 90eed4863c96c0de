// Stand-in for the game portal's sign-in SDK (the portal's service is not rebuilt): signing in takes
// the nickname that the host's settings give, and there is no password, server or token.
namespace Idnet {
	public class User {
		/// <summary>
		/// The player's nickname on the portal; the host sets it from its settings.
		/// </summary>
		public static string sNickname = "";
		public static User Current;
		public string Nickname;

		public static bool LoggedIn() { return Current != null; }

		/// <summary>
		/// Signs in at once; with no nickname set there is nobody to sign in and nothing changes.
		/// </summary>
		public static void Login() {
			if (!string.IsNullOrEmpty(sNickname))
				Current = new User { Nickname = sNickname };
		}
	}
}
