/*
 * Tests for riding. Each test loads a level through Session.Ride, feeds it taps, keys and
 * simulated hits on level objects, and reads positions, timeScale, sounds and
 * MotorcycleController's static flags. Bike() and Camera() find the spawned bike and the in-game
 * camera by path, and they throw if either is absent. Positions are compared through
 * Vector3.ToString's one-decimal text, so those checks hold only to that precision.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Session;

public class RideTests {
	static Vector3 Bike() { return GameObject.Find("Stigma(Clone)").transform.position; }
	static Vector3 Camera() { return GameObject.Find("UI/InGame/Camera").transform.position; }

	[Fact]
	public void LoadingALevelSpawnsTheBikeAndFliesTheIntro() {
		// Button0 loads level 0 alone. The bike spawns at (0, 1, 0), and the instructions show
		// first.
		var session = new Session().ToLevelSelect().Do("tap UI/LevelSelect/Set1/Button0 LoadLevel", "wait 1");
		Assert.True(Shown("UI/Instructions/Play") && Shown("Levels/Level0"));
		Assert.False(Shown("Levels/Level1"));
		Assert.Equal("(0.0, 1.0, 0.0)", Bike().ToString());
		// After PlayInstructions the camera flies toward lower x. The bike isn't ready until
		// Keypad5 skips the intro, which also swaps the Skip button for the scroll bar.
		session.Do("tap GameController PlayInstructions");
		float start = Camera().x;
		session.Do("wait 2");
		Assert.True(Camera().x < start);
		Assert.True(Shown("UI/InGame/Skip"));
		Assert.False(MotorcycleController.isReady);
		session.Do("key Keypad5");
		Assert.True(MotorcycleController.isReady && Shown("UI/InGame/Scroll"));
		Assert.False(Shown("UI/InGame/Skip"));
		// A scroll value of 0.5 puts the camera at x 50, with y 4 and z -15.
		session.Do("slide UI/InGame/Scroll/Bar 0.5");
		Assert.Equal("(50.0, 4.0, -15.0)", Camera().ToString());

		// After a reset the instructions don't return, and the intro ends on its own within 10 s.
		session.Do("tap GameController ResetLevel", "wait 1");
		Assert.False(Shown("UI/Instructions"));
		session.Do("wait 10");
		Assert.True(MotorcycleController.isReady && Shown("UI/InGame/Scroll"));
	}

	[Fact]
	public void RidingMovesBrakesFlipsAndRunsTheTimer() {
		// After one second of throttle the bike is past x 3, the seconds label reads 01, and the
		// camera x equals the bike x.
		var session = new Session().ToLevelSelect().Ride(0).Do("tap GameController PressAccelerate", "wait 1");
		Assert.True(Bike().x > 3);
		Assert.Equal("01", Text("UI/InGame/Timer/Sec"));
		Assert.Equal(Bike().x, Camera().x);
		Assert.False(Shown("UI/InGame/Scroll"));
		// Braking brings horizontal speed to exactly 0. Half a second of flipping back tilts the
		// bike past 80 degrees, and flipping front brings it under 10.
		session.Do("tap GameController ReleaseAccelerate", "tap GameController PressBrake", "wait 1");
		Assert.Equal(0, GameObject.Find("Stigma(Clone)").GetComponent<Rigidbody>().velocity.x);
		Assert.True(Playing("BikeBrake"));
		session.Do("tap GameController ReleaseBrake", "tap GameController PressFlipBack", "wait 0.5");
		Assert.True(GameObject.Find("Stigma(Clone)").transform.eulerAngles.z > 80);
		session.Do("tap GameController ReleaseFlipBack", "tap GameController PressFlipFront", "wait 0.5");
		Assert.True(GameObject.Find("Stigma(Clone)").transform.eulerAngles.z < 10);
	}

	[Fact]
	public void StarsPayByTheLevelAndTheCheckpointIsWhereTheBikeComesBack() {
		// One star at level 10 shows $ 110, while three stars at level 0 total $ 30. A star's
		// worth therefore depends on the level.
		var session = new Session(saved: "Local_UnlockedLevel 10").ToLevelSelect().Ride(10).Do("hit Levels/Level10/Star0");
		Assert.Equal("$ 110", Text("UI/InGame/Money"));
		Assert.False(Shown("Levels/Level10/Star0"));
		Assert.NotNull(GameObject.Find("StarBurst(Clone)"));
		// Touching the checkpoint turns it green. R then respawns the bike there, at (100, 1, 0),
		// ready to ride.
		session.Do("hit Levels/Level10/Checkpoint");
		Assert.True(Shown("Levels/Level10/Checkpoint/Green"));
		Assert.False(Shown("Levels/Level10/Checkpoint/Red"));
		session.Do("key R");
		Assert.Equal("(100.0, 1.0, 0.0)", Bike().ToString());
		Assert.True(MotorcycleController.isReady);
		// R during the crash's slow motion respawns at full speed.
		session.Do("hit Levels/Level10/Ground", "wait 0.5", "key R", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("UI/LevelFail") || MotorcycleController.crashed);
	}

	[Fact]
	public void ACrashBreaksTheBikeThenFailsAndRetryOrRReloads() {
		// A crash gives the rider its own Rigidbody and slows time below 1. The fail screen
		// appears between 1 s and 5 s later.
		var session = new Session(saved: "Local_UnlockedLevel 1").ToLevelSelect().Ride(1).Do("hit Levels/Level1/Ground");
		Assert.True(MotorcycleController.crashed && Shown("UI/Crashed") && Playing("CrashSound"));
		Assert.NotNull(GameObject.Find("Stigma(Clone)/Rider").GetComponent<Rigidbody>());
		Assert.True(Time.timeScale < 1);
		session.Do("wait 1");
		Assert.False(Shown("UI/LevelFail"));
		session.Do("wait 4");
		Assert.True(Shown("UI/LevelFail"));
		// ResetLevel clears the crash and removes the rider's Rigidbody.
		session.Do("tap GameController ResetLevel", "wait 1");
		Assert.True(Shown("UI/InGame"));
		Assert.False(MotorcycleController.crashed || Shown("UI/LevelFail"));
		Assert.Null(GameObject.Find("Stigma(Clone)/Rider").GetComponent<Rigidbody>());

		// With no checkpoint reached, R returns the bike to (0, 1, 0) and shows Skip again.
		session.Do("key Keypad5", "tap GameController PressAccelerate", "wait 1", "key R");
		Assert.Equal("(0.0, 1.0, 0.0)", Bike().ToString());
		Assert.True(Shown("UI/InGame/Skip"));
	}

	/// <summary>
	/// Each row pairs a level with a rider. Level 10 respawns after a crash only with rider 1, and
	/// level 14 only with rider 2. The other rows end on the fail screen.
	/// </summary>
	[Theory]
	[InlineData(10, 0, true)]
	[InlineData(10, 1, false)]
	[InlineData(14, 1, true)]
	[InlineData(14, 2, false)]
	public void FromLevel10ACrashRespawnsOnlyWithTheRiderItsLevelsName(int level, int rider, bool fails) {
		var session = new Session(saved: new[] { "Local_UnlockedLevel 19", "Local_RiderOwned1 1", "Local_RiderOwned2 1" }).ToGarage();
		// NextRider is tapped rider times, so rider 0 keeps the first bike.
		for (int i = 0; i < rider; i++)
			session.Do("tap UI/Garage/Bike NextRider");
		session.Do("tap UI/Garage/Bike SelectRider", "tap GameController ClickPlayFromPlayerSelection", "wait 1").Ride(level)
			.Do("hit Levels/Level" + level + "/Checkpoint", "hit Levels/Level" + level + "/Ground", "wait 5");
		Assert.Equal(fails, Shown("UI/LevelFail"));
		Assert.Equal(fails, MotorcycleController.crashed);
		// R respawns at the checkpoint, also behind the fail screen, which stays until Retry.
		session.Do("key R");
		Assert.Equal(GameObject.Find("Levels/Level" + level + "/Checkpoint").transform.position.x, Bike().x);
		Assert.Equal(fails, Shown("UI/LevelFail"));
		// Retry restarts at the level's Start object, not at the checkpoint.
		session.Do("tap GameController ResetLevel", "wait 1");
		Assert.True(Shown("UI/InGame") && !Shown("UI/LevelFail"));
		Assert.Equal(GameObject.Find("Levels/Level" + level + "/Start").transform.position.x, Bike().x);
	}

	[Fact]
	public void FinishingSavesStarsMoneyAndUnlockAndNextLoadsTheNextLevel() {
		var session = new Session().ToLevelSelect().Ride(0).Do("hit Levels/Level0/Star0", "hit Levels/Level0/Star1",
			"hit Levels/Level0/Star2", "hit Levels/Level0/Finish/Line");
		// After 3 s the complete screen shows three stars and $ 30. The save file holds the
		// tab-separated lines Stars0 3, UnlockedLevel 1 and TotalMoney 30.
		Assert.True(Shown("Levels/Level0/Finish/Fireworks/Sparks") && Playing("FireworksSound"));
		session.Do("wait 3");
		Assert.True(Shown("UI/LevelComplete/Star3"));
		Assert.Equal("$ 30", Text("UI/LevelComplete/LevelMoney"));
		string saved = File.ReadAllText(session.save);
		Assert.Contains("Local_Stars0\t3", saved);
		Assert.Contains("Local_UnlockedLevel\t1", saved);
		Assert.Contains("Local_TotalMoney\t30", saved);
		session.Do("tap GameController LoadLevel_Next", "wait 1");
		Assert.True(Shown("UI/InGame") && Shown("Levels/Level1"));
	}

	[Fact]
	public void AfterTheLastLevelTheGameCompleteScreenShowsOnce() {
		// The first time, Next after level 19 shows the game-complete screen. After a restart on
		// the same save file it goes to the main menu instead.
		var session = new Session(saved: "Local_UnlockedLevel 19").ToLevelSelect().Ride(19).Finish(19).Do("tap GameController LoadLevel_Next", "wait 1");
		Assert.True(Shown("UI/GameComplete"));
		session.Do("tap GameController QuitGame").Restart().ToLevelSelect().Ride(19).Finish(19).Do("tap GameController LoadLevel_Next", "wait 1");
		Assert.True(Shown("UI/MainMenu"));
		Assert.False(Shown("UI/GameComplete"));
	}

	[Fact]
	public void TheStuntNoticeShowsOnceAtLevel6() {
		// The new-stunt notice appears only on the first finish of level 6.
		var session = new Session(saved: "Local_UnlockedLevel 6").ToLevelSelect().Ride(6).Do("hit Levels/Level6/Finish/Line", "wait 2.5");
		Assert.True(Shown("UI/LevelComplete/NewStunt") && Shown("UI/LevelComplete/Stunts"));
		session.Do("tap GameController ResetLevel", "wait 1", "key Keypad5").Finish(6);
		Assert.True(Shown("UI/LevelComplete"));
		Assert.False(Shown("UI/LevelComplete/NewStunt"));
	}

	[Fact]
	public void FinishBarrelsBlowUpAndBreakTheBikeButTheLevelIsComplete() {
		// The barrels are pushed forward and crash the bike. The finish already counted, so after
		// 4 s the complete screen shows rather than the fail screen, and a reset stops the
		// barrels.
		var session = new Session(saved: "Local_UnlockedLevel 19").ToLevelSelect().Ride(19).Do("hit Levels/Level19/Finish/Line", "hit Levels/Level19/Barrels");
		Assert.True(Get<Rigidbody>("Levels/Level19/Barrels/Barrel2").velocity.x > 0);
		Assert.True(MotorcycleController.crashed && Playing("ExplosionSound"));
		session.Do("wait 4");
		Assert.True(Shown("UI/LevelComplete"));
		Assert.False(Shown("UI/LevelFail"));
		session.Do("tap GameController ResetLevel", "wait 1");
		Assert.Equal(0, Get<Rigidbody>("Levels/Level19/Barrels/Barrel2").velocity.x);
	}

	[Fact]
	public void AStarTouchedWhileCrashingPaysNothing() {
		// A star touched after a crash pays nothing and stays in place.
		new Session().ToLevelSelect().Ride(0).Do("hit Levels/Level0/Ground", "hit Levels/Level0/Star0");
		Assert.Equal("$ 0", Text("UI/InGame/Money"));
		Assert.True(Shown("Levels/Level0/Star0"));
	}
}
