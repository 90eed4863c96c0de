/*
 * Tests for saved progress. Each test seeds the save file through Session's saved lines, drives
 * the host, and checks what a Restart on the same file reads back. Keys are kept apart under
 * Local_ and Online_<nickname>_ prefixes. Money labels are padded with three leading spaces, so
 * the expected strings keep that padding.
 */
using UnityEngine;
using Xunit;
using static Session;

public class ProgressTests {
	[Fact]
	public void SavedProgressComesBackInANewRun() {
		// Worked total: 5000 saved, plus three level-0 stars worth 30, gives 5030. Buying bike 1
		// for 4000 leaves the 1030 that the restarted run must show.
		var session = new Session(saved: "Local_TotalMoney 5000").ToLevelSelect().Ride(0).Do(
			"hit Levels/Level0/Star0", "hit Levels/Level0/Star1", "hit Levels/Level0/Star2").Finish(0);
		// The money covers bike 1 now, so the garage opens on it.
		session.Do("tap GameController ClickGarage", "wait 1", "tap UI/Garage/Bike Buy");

		// Restart builds a new host on the same file without rewriting it, so only what the first
		// run saved carries over.
		session.Restart().ToGarage();
		Assert.Equal("   1030", Text("UI/Garage/Money"));
		session.Do("tap UI/Garage/Bike NextRider");
		Assert.True(Shown("UI/Garage/Selected"));
		Assert.False(Shown("UI/Garage/Buy"));
		session.Do("tap GameController ClickPlayFromPlayerSelection", "wait 1");
		// Finishing level 0 unlocks level 1 but not level 2, and button 0 shows its three stars.
		Assert.False(Shown("UI/LevelSelect/Set1/Button1/Lock"));
		Assert.True(Shown("UI/LevelSelect/Set1/Button2/Lock"));
		Assert.True(Shown("UI/LevelSelect/Set1/Button0/Star3"));
	}

	[Fact]
	public void LocalAndOnlineProgressStayApart() {
		// The online run reads Online_Ace_TotalMoney (700) and the local run reads
		// Local_TotalMoney (5000), so the totals never mix.
		var session = new Session(nickname: "Ace", saved: new[] { "Local_TotalMoney 5000", "Online_Ace_TotalMoney 700" });
		session.Do("tap GameController PlayOnline", "tap GameController PlayOnline", "wait 1");
		Assert.Equal("   700", Text("UI/Garage/Money"));
		session.Do("tap GameController ClickHome", "wait 1").ToGarage();
		Assert.Equal("   5000", Text("UI/Garage/Money"));
	}

	[Fact]
	public void GarageShowsEachRiderAndBuysWithEnoughMoney() {
		var session = new Session(saved: "Local_TotalMoney 5000").ToGarage();
		// On the first rider there is nothing to the left, so the Left arrow's texture is
		// disabled.
		Assert.False(Get<UITexture>("UI/Garage/Left").enabled);
		session.Do("tap UI/Garage/Bike NextRider");
		var garage = Get<PlayerSelection>("UI/Garage/Bike");
		Assert.Equal("Bike1", garage.Bike.mainTexture.name);
		Assert.Equal("Rider1", garage.RiderBody.mainTexture.name);
		Assert.Equal("   4000", Text("UI/Garage/Price"));
		Assert.True(Shown("UI/Garage/Spec1") && Shown("UI/Garage/Buy") && Shown("UI/Garage/Lock"));
		Assert.False(Shown("UI/Garage/Spec0") || Shown("UI/Garage/Play"));
		Assert.True(Get<UITexture>("UI/Garage/Left").enabled && Get<UITexture>("UI/Garage/Right").enabled);
		// Selecting a rider that isn't owned leaves the selection at -1. Buy both spends the money
		// and selects rider 1, which raises the Cake's speed from 12 to 16.
		session.Do("tap UI/Garage/Bike SelectRider");
		Assert.Equal(-1, CakeFactory.iSelectedRider);

		session.Do("tap UI/Garage/Bike Buy");
		Assert.Equal("   1000", Text("UI/Garage/Money"));
		Assert.Equal(1, CakeFactory.iSelectedRider);
		Assert.Equal(16.0f, Get<LevelData>("Cake").fStigmaSpeed);
		Assert.True(Shown("UI/Garage/FireworksL") && Shown("UI/Garage/Play"));
		Assert.True(Get<Animation>("UI/Garage/Bike/Rider").IsPlaying("ThumbsUp"));
		// The purchase fireworks are gone within 1.5 s.
		session.Do("wait 1.5");
		Assert.False(Shown("UI/Garage/FireworksL"));

		// Going back to rider 0 and resetting selects it again and restores the speed of 12.
		session.Do("tap UI/Garage/Bike PrevRider", "tap UI/Garage/Bike ResetRider");
		Assert.Equal(0, CakeFactory.iSelectedRider);
		Assert.Equal(12.0f, Get<LevelData>("Cake").fStigmaSpeed);
	}

	[Fact]
	public void BuyWithoutEnoughMoneyChangesNothing() {
		// 3999 is one short of the 4000 price. Buy therefore shows the no-money notice and changes
		// neither the money nor the selection, and after a restart the bike is still for sale.
		var session = new Session(saved: "Local_TotalMoney 3999").ToGarage().Do("tap UI/Garage/Bike NextRider", "tap UI/Garage/Bike Buy");
		Assert.True(Shown("UI/Garage/NoMoney") && Shown("UI/Garage/Buy"));
		Assert.Equal("   3999", Text("UI/Garage/Money"));
		Assert.Equal(-1, CakeFactory.iSelectedRider);
		session.Restart().ToGarage().Do("tap UI/Garage/Bike NextRider");
		Assert.True(Shown("UI/Garage/Buy"));
	}

	[Fact]
	public void GarageBlinksFromItsLevelsAndTellsOnceThatABikeIsReady() {
		// With exactly 4000 saved and level 6 unlocked, finishing level 6 shows the bike-ready
		// notice. The garage button's Blink child toggles within 0.6 s.
		var session = new Session(saved: new[] { "Local_TotalMoney 4000", "Local_UnlockedLevel 6" }).ToGarage()
			.Do("tap UI/Garage/Bike SelectRider", "tap GameController ClickPlayFromPlayerSelection", "wait 1").Ride(6)
			.Do("hit Levels/Level6/Finish/Line", "wait 2.5");
		Assert.True(Shown("UI/LevelComplete/BikeReady"));
		bool blink = Shown("UI/LevelComplete/Garage/Blink");
		session.Do("wait 0.6");
		Assert.NotEqual(blink, Shown("UI/LevelComplete/Garage/Blink"));

		// A second finish no longer shows the notice, and the garage then opens on bike 1.
		session.Do("tap GameController ResetLevel", "wait 1", "key Keypad5").Finish(6);
		Assert.True(Shown("UI/LevelComplete"));
		Assert.False(Shown("UI/LevelComplete/BikeReady"));
		session.Do("tap GameController ClickGarage", "wait 1");
		Assert.Equal("Bike1", Get<PlayerSelection>("UI/Garage/Bike").Bike.mainTexture.name);
	}

	[Fact]
	public void LevelSelectFollowsTheUnlocksAndStars() {
		// UnlockedLevel 3 unlocks buttons 0 to 3, and Stars0 2 lights two of level 0's stars. Set1
		// holds the levels below 10 and Set2 the rest, matching Session.Ride.
		var session = new Session(saved: new[] { "Local_UnlockedLevel 3", "Local_Stars0 2" }).ToLevelSelect();
		Assert.False(Shown("UI/LevelSelect/Set1/Button3/Lock"));
		Assert.True(Shown("UI/LevelSelect/Set1/Button4/Lock"));
		Assert.True(Shown("UI/LevelSelect/Set1/Button0/Star2"));
		Assert.False(Shown("UI/LevelSelect/Set1/Button0/Star3") || Shown("UI/LevelSelect/Set2"));
		session.Do("tap GameController RightPressed");
		Assert.True(Shown("UI/LevelSelect/Set2") && Shown("UI/LevelSelect/Left"));
		Assert.False(Shown("UI/LevelSelect/Set1"));
		// Tapping a locked button leaves the level select up and level 4 unloaded.
		session.Do("tap GameController LeftPressed", "tap UI/LevelSelect/Set1/Button4 LoadLevel", "wait 1");
		Assert.True(Shown("UI/LevelSelect"));
		Assert.False(Shown("Levels/Level4"));
		session.Do("tap UI/LevelSelect/Set1/Button3 LoadLevel", "wait 1");
		Assert.True(Shown("UI/InGame") && Shown("Levels/Level3"));

		// With level 12 unlocked, the level select opens directly on Set2.
		new Session(saved: "Local_UnlockedLevel 12").ToLevelSelect();
		Assert.True(Shown("UI/LevelSelect/Set2/Button12"));
		Assert.False(Shown("UI/LevelSelect/Set1"));
	}
}
