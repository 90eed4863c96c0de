/*
 * Tests for sound. Each test checks AudioSource state under the Sound object through
 * Session.Playing, and checks that volume settings survive a Restart on the same save file.
 */
using UnityEngine;
using Xunit;
using static Session;

public class SoundTests {
	[Fact]
	public void MusicFollowsTheScreenAndEachSoundPlaysOnItsEvent() {
		// Menu music plays on the menu, and game music replaces it in a level. On level complete
		// the menu music returns, and the result-star sound starts between 2.3 s and 2.8 s after
		// the finish.
		var session = new Session().Do("wait 1", "tap UI/MainMenu/Play ButtonTap");
		Assert.True(Playing("MenuMusic") && Playing("ButtonSound"));
		Assert.False(Playing("GameMusic"));
		session.ToLevelSelect().Ride(0).Do("hit Levels/Level0/Star0");
		Assert.True(Playing("GameMusic") && Playing("StarPickup"));
		Assert.False(Playing("MenuMusic"));
		session.Do("hit Levels/Level0/Finish/Line", "wait 2.3");
		Assert.True(Shown("UI/LevelComplete") && Playing("MenuMusic"));
		Assert.False(Playing("GameMusic") || Playing("ResultStarSound"));
		session.Do("wait 0.5");
		Assert.True(Playing("ResultStarSound"));
	}

	[Fact]
	public void SettingsLevelsChangeWhatPlaysAndSurviveARestart() {
		// A music slider at 0.4 sets the menu music volume to 0.4. After the restart, SoundControl
		// holds 2.0 while the volume and the slider read 0.4 again.
		var session = new Session().Do("tap GameController ClickSettings", "wait 1",
			"slide UI/Settings/MusicLevel 0.4", "slide UI/Settings/SoundLevel 0.5");
		Assert.Equal(0.4f, Get<AudioSource>("Sound/MenuMusic").volume, 3);
		session.Do("tap GameController ExitSettings", "wait 1");

		session = session.Restart().Do("wait 1");
		Assert.Equal(2.0f, SoundControl.fMusicLevel, 3);
		Assert.Equal(0.5f, SoundControl.fSoundLevel, 3);
		Assert.Equal(0.4f, Get<AudioSource>("Sound/MenuMusic").volume, 3);
		session.Do("tap GameController ClickSettings", "wait 1");
		Assert.Equal(0.4f, Get<UISlider>("UI/Settings/MusicLevel").value, 3);
	}

	[Fact]
	public void PauseSilencesTheBikeAndResumeBringsItBack() {
		var session = new Session(saved: "Local_UnlockedLevel 1").ToLevelSelect().Ride(1).Do("tap GameController PressAccelerate", "wait 2");
		Assert.True(Playing("BikeThrottle") && Playing("BikeIdle"));
		session.Do("tap GameController Pause", "wait 0.5");
		// While paused, no Bike sound appears after "sounds:" in the host output. On resume the
		// bike starts or idles, and the throttle sound returns within 0.1 s.
		Assert.DoesNotContain("Bike", session.output.Substring(session.output.IndexOf("sounds:")));
		Assert.False(Playing("GameMusic"));
		session.Do("tap GameController Resume");
		Assert.True(Playing("GameMusic") && (Playing("BikeStart") || Playing("BikeIdle")));
		session.Do("wait 0.1");
		Assert.True(Playing("BikeThrottle"));
	}
}
