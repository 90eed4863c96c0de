/*
 * Tests for the menu flow. Each test builds a fresh Session, drives it with tap, key and wait
 * commands, and then reads the scene through Session's static Shown, Get and Text helpers. Some
 * checks read static fields such as Y8Logo.domainName and TouchZone.bLocal, so those assertions
 * describe the host the test created most recently.
 */
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests {
	[Fact]
	public void StartSlidesTheMenuInAndHidesTheLogoOnListedPortals() {
		var portal = new Session("https://www.y8.com/games/trials");
		Assert.False(Shown("UI/MainMenu/Play"));
		portal.Do("wait 1");
		Assert.Equal(new Vector3(0, 100, 0).ToString(), GameObject.Find("UI/MainMenu/Play").transform.localPosition.ToString());
		Assert.False(Get<UITexture>("UI/MainMenu/Logo").enabled);
		Assert.Equal("y8.com", Y8Logo.domainName);

		// A second Session replaces the first. The static domain name now follows the new address,
		// on which the logo is drawn.
		new Session("http://games.example.org/trials/index.html").Do("wait 1");
		Assert.True(Get<UITexture>("UI/MainMenu/Logo").enabled);
		Assert.Equal("games.example.org", Y8Logo.domainName);
	}

	[Fact]
	public void PlayOnlineSignsInFirstAndOpensTheGarageOnceSignedIn() {
		// The username label shows a dash until sign-in puts the nickname there.
		var session = new Session(nickname: "Ace");
		Assert.Equal("-", Text("UI/MainMenu/Username"));
		session.Do("tap GameController ClickPlayFromMenu", "tap GameController PlayOnline", "wait 1");
		Assert.Equal("Ace", Text("UI/MainMenu/Username"));
		Assert.True(Shown("UI/MainMenu/LoggedIn"));
		Assert.False(Shown("UI/Garage"));
		// The first PlayOnline only signs in. A second tap opens the garage in online mode, so
		// TouchZone.bLocal is false.
		session.Do("tap GameController PlayOnline", "wait 1");
		Assert.True(Shown("UI/Garage"));
		Assert.False(TouchZone.bLocal);
	}

	[Fact]
	public void PlayLocalClosesTheDoorsAndOpensThemOnTheGarage() {
		// At 0.3 s the doors are closed and their sound is playing. One second later they have
		// opened on the garage, with both menus gone.
		var session = new Session().Do("tap GameController ClickPlayFromMenu", "tap GameController PlayLocal", "wait 0.3");
		Assert.True(Shown("UI/DoorL") && Shown("UI/DoorR"));
		Assert.True(Get<AudioSource>("GameController").isPlaying);
		session.Do("wait 1");
		Assert.False(Shown("UI/DoorL") || Shown("UI/MainMenu") || Shown("UI/PlayMenu"));
		Assert.True(Shown("UI/Garage"));
	}

	[Fact]
	public void InstructionsTurnTwoPagesAndGoBackHome() {
		var session = new Session().Do("tap GameController ClickInstructions", "wait 1");
		Assert.True(Shown("UI/Instructions/Page1") && Shown("UI/Instructions/Home"));
		Assert.False(Shown("UI/Instructions/Page2") || Shown("UI/Instructions/Left") || Shown("UI/MainMenu"));
		// The Left arrow is hidden on page 1 and the Right arrow on page 2.
		session.Do("tap UI/Instructions Right");
		Assert.True(Shown("UI/Instructions/Page2") && Shown("UI/Instructions/Left"));
		Assert.False(Shown("UI/Instructions/Page1") || Shown("UI/Instructions/Right"));
		session.Do("tap UI/Instructions Left");
		Assert.True(Shown("UI/Instructions/Page1"));
		session.Do("key Escape", "wait 1");
		Assert.True(Shown("UI/MainMenu"));
		Assert.False(Shown("UI/Instructions"));
	}

	[Fact]
	public void SettingsGoBackWhereTheyWereOpened() {
		// R restarts only a level that is on, not the one behind a menu.
		var session = new Session().Do("tap GameController ClickSettings", "wait 1", "key R");
		Assert.True(Shown("UI/Settings"));
		Assert.False(Shown("UI/InGame"));
		session.Do("tap GameController ExitSettings", "wait 1");
		Assert.True(Shown("UI/MainMenu"));
		Assert.False(Shown("UI/Settings"));

		// Opened from pause, settings keep timeScale at 0 and return to the pause screen, not the
		// main menu.
		session.ToLevelSelect().Ride(0).Do("tap GameController Pause", "tap GameController ClickSettingsFromPause", "wait 1");
		Assert.True(Shown("UI/Settings"));
		Assert.Equal(0, Time.timeScale);
		session.Do("tap GameController ExitSettings", "wait 1");
		Assert.True(Shown("UI/Pause"));
		Assert.False(Shown("UI/Settings") || Shown("UI/MainMenu"));
	}

	[Fact]
	public void EscapeFollowsTheScreen() {
		// Escape steps back one screen. From level select it goes to the play menu, during a ride
		// it toggles pause (timeScale 0, then 1), and from the garage it goes home.
		var session = new Session().ToLevelSelect().Do("key Escape");
		Assert.True(Shown("UI/PlayMenu"));
		session.Ride(0).Do("key Escape");
		Assert.True(Shown("UI/Pause"));
		Assert.Equal(0, Time.timeScale);
		session.Do("key Escape");
		Assert.True(Shown("UI/InGame"));
		Assert.Equal(1, Time.timeScale);
		session.Do("tap GameController ClickGarage", "wait 1", "key Escape", "wait 1");
		Assert.True(Shown("UI/MainMenu"));
		Assert.False(Shown("UI/Garage"));
	}

	[Fact]
	public void MoreGamesOpensTheAddressWithTheDomainAndQuitEnds() {
		// The opened address carries only the page's domain, without the path or query. Quitting
		// is seen only through the host's bQuit flag.
		var session = new Session("http://www.dollmania.com/games/play?id=3").Do("tap GameController ClickMoreGames");
		Assert.Contains("opened: http://www.y8.com/?utm_source=dollmania.com&utm_medium=g_moregames", session.output);
		Assert.False(session.host.bQuit);
		session.Do("tap GameController QuitGame");
		Assert.True(session.host.bQuit);
	}
}
