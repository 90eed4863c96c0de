// The scene that the game's scripts expect, built in code as the engine would load it from the game's
// scene file (engine scenes are not written here). The art is missing: every picture is a blank
// placeholder object, and sounds have lengths but no samples.
using UnityEngine;

public static class SceneBuilder {
	/// <summary>
	/// Levels 0 to 19 are built; the level buttons, the coin table and the level and start point
	/// arrays are all sized by it.
	/// </summary>
	public const int iLevels = 20;

	/// <summary>
	/// Builds every object and wires the scripts' fields to them; of the screens only the main menu
	/// starts active, and each level stays hidden until LevelData shows it.
	/// </summary>
	public static void Build() {
		// Creation order is the order the engine starts the scripts in: progress first, then sound.
		GameObject cake = Make("Cake", null, "Cake");
		GameObject sound = Make("Sound", null, "Sound");
		GameObject controller = Make("GameController", null, "GameController");
		GameObject paths = Make("Paths", null);
		GameObject levels = Make("Levels", null);
		GameObject prefabs = Make("Prefabs", null);
		// Prefabs is inactive, so the bike template and star burst under it stay out of the
		// running scene.
		prefabs.SetActive(false);
		GameObject ui = Make("UI", null);

		SoundControl soundControl = sound.AddComponent<SoundControl>();
		// The music and the idle, throttle, flip and brake sounds loop with zero length; one-shot
		// sounds carry their lengths.
		soundControl.menuBGM = Audio("MenuMusic", sound, 0, true);
		soundControl.gameBGM = Audio("GameMusic", sound, 0, true);
		soundControl.menuSounds = new[] { Audio("ButtonSound", sound, 0.2f), Audio("CpopSound", sound, 0.3f), Audio("StarSound", sound, 0.5f) };
		// Positions in these arrays match the numbers callers pass: bike sound 2 throttle, 3 flip,
		// 4 brake; other sound 0 crash, 1 fireworks, 2 explosion.
		soundControl.bikeSounds = new[] { Audio("BikeStart", sound, 1.5f), Audio("BikeIdle", sound, 0, true), Audio("BikeThrottle", sound, 0, true),
			Audio("BikeFlip", sound, 0, true), Audio("BikeBrake", sound, 0, true) };
		soundControl.otherSounds = new[] { Audio("CrashSound", sound, 1.0f), Audio("FireworksSound", sound, 2.0f), Audio("ExplosionSound", sound, 1.0f),
			Audio("StarPickup", sound, 0.3f) };
		// The result star sound is outside SoundControl; the level complete screen plays it after
		// a delay.
		AudioSource resultStar = Audio("ResultStarSound", sound, 0.5f);

		// The in-game screen holds the game's camera, so that each level shown enables CameraLust anew.
		GameObject inGame = Make("InGame", ui, null, false);
		GameObject camera = Make("Camera", inGame, "MainCamera");
		// A z of -15 matches every camera path node, so the intro and scroll paths keep this
		// depth.
		camera.transform.position = new Vector3(0, 4, -15);
		CameraLust cameraLust = camera.AddComponent<CameraLust>();
		// Following stays off until CameraTarget.FollowBike turns it on; LevelData.LoadLevel turns
		// it off again.
		camera.AddComponent<CameraFollow2D>().enabled = false;
		UILabel money = Label("Money", inGame, "$ 0"), level = Label("Level", inGame);
		GameObject timer = Make("Timer", inGame);
		UILabel timerMin = Label("Min", timer, "00"), timerSec = Label("Sec", timer, "00"), timerMs = Label("Ms", timer, "00");
		// Each control button has its Up state shown and its Down state hidden.
		foreach (string button in new[] { "Accelerate", "Brake", "FlipBack", "FlipFront" }) {
			ButtonSwitch buttonSwitch = Make(button, inGame).AddComponent<ButtonSwitch>();
			buttonSwitch.buttonUp = Make("Up", buttonSwitch.gameObject);
			buttonSwitch.buttonDown = Make("Down", buttonSwitch.gameObject, null, false);
		}
		Make("Pause", inGame);
		Make("Restart", inGame);
		// The skip hint and the scroll bar start hidden; CameraTarget.FollowBike hides the scroll
		// bar again.
		cameraLust.camSkip = Make("Skip", inGame, null, false);
		GameObject hint = Make("Hint", cameraLust.camSkip);
		hint.AddComponent<UITexture>();
		hint.AddComponent<BlinkUITexture>();
		cameraLust.camScroll = Make("Scroll", inGame, null, false);
		UIScrollBar scrollBar = Make("Bar", cameraLust.camScroll).AddComponent<UIScrollBar>();
		// The bar calls ScrollCamera on the camera object by name.
		scrollBar.eventReceiver = camera;
		scrollBar.functionName = "ScrollCamera";

		// The main menu
		TouchZone touchZone = controller.AddComponent<TouchZone>();
		LevelLoader levelLoader = controller.AddComponent<LevelLoader>();
		controller.AddComponent<IDNetScript>();
		controller.AddComponent<AudioSource>().clip = new AudioClip { name = "Door", length = 0.8f };
		touchZone.inGame = inGame.transform;
		GameObject mainMenu = Make("MainMenu", ui);
		touchZone.mainMenu = mainMenu.transform;
		string[] items = { "Play", "Instructions", "Settings", "MoreGames", "Quit" };
		touchZone.menuObjects = new GameObject[items.Length];
		// Items stack 50 apart from y 100 down to -100 (Quit), and each tween starts 800 to the
		// left on the same row, disabled.
		for (int i = 0; i < items.Length; i++) {
			touchZone.menuObjects[i] = Make(items[i], mainMenu);
			touchZone.menuObjects[i].transform.localPosition = new Vector3(0, 100 - 50 * i, 0);
			TweenPosition slide = touchZone.menuObjects[i].AddComponent<TweenPosition>();
			slide.from = new Vector3(-800, 100 - 50 * i, 0);
			slide.enabled = false;
			touchZone.menuObjects[i].AddComponent<Sound_Button>();
		}
		GameObject logo = Make("Logo", mainMenu);
		logo.AddComponent<UITexture>();
		logo.AddComponent<Y8Logo>();
		// Starts signed out: username -, LoggedIn hidden, LoggedOut shown.
		touchZone.username = Label("Username", mainMenu, "-");
		touchZone.isLoggedIn = Make("LoggedIn", mainMenu, null, false);
		touchZone.isLoggedOut = Make("LoggedOut", mainMenu);
		touchZone.playMenu = Make("PlayMenu", ui, null, false);
		Make("Local", touchZone.playMenu);
		Make("Online", touchZone.playMenu);

		// The garage
		GameObject garage = Make("Garage", ui, null, false);
		touchZone.playerSelectionMenu = garage.transform;
		GameObject bike = Make("Bike", garage);
		// Placed at y 999.5, well away from the levels near y 0.
		bike.transform.position = new Vector3(0, 999.5f, 0);
		PlayerSelection selection = bike.AddComponent<PlayerSelection>();
		selection.Bike = new Material { name = "BikeMaterial" };
		selection.RiderBody = new Material { name = "RiderMaterial" };
		// One texture per rider index, as in LevelData.fRiderSpeeds; Describe reports the names on
		// the two materials.
		selection.texBike = new[] { new Texture { name = "Bike0" }, new Texture { name = "Bike1" }, new Texture { name = "Bike2" } };
		selection.texRiderBody = new[] { new Texture { name = "Rider0" }, new Texture { name = "Rider1" }, new Texture { name = "Rider2" } };
		selection.charAnim = Make("Rider", bike).AddComponent<Animation>();
		selection.charJacket = Make("Jacket", bike);
		selection.totalMoney = Label("Money", garage);
		selection.bikePrice = Label("Price", garage);
		selection.bikePriceTxt = Make("PriceTag", garage);
		// Only the first bike's specs start shown.
		selection.bikeSpecs = new[] { Make("Spec0", garage), Make("Spec1", garage, null, false), Make("Spec2", garage, null, false) };
		selection.buyButton = Make("Buy", garage);
		selection.selectedImg = Make("Selected", garage);
		selection.ownedImg = Make("Owned", garage);
		selection.playButton = Make("Play", garage);
		selection.lockImg = Make("Lock", garage);
		selection.noMoney = Make("NoMoney", garage, null, false);
		selection.fireworksL = Make("FireworksL", garage, null, false);
		selection.fireworksR = Make("FireworksR", garage, null, false);
		selection.riderLeft = Make("Left", garage).AddComponent<UITexture>();
		selection.riderRight = Make("Right", garage).AddComponent<UITexture>();

		// The level select: two pages of ten
		GameObject levelSelect = Make("LevelSelect", ui, null, false);
		touchZone.levelSelectMenu = levelSelect.transform;
		levelLoader.levelSet_1 = Make("Set1", levelSelect);
		// Page two and the left arrow start hidden and the right arrow shown, as for page one.
		levelLoader.levelSet_2 = Make("Set2", levelSelect, null, false);
		levelLoader.leftArrow = Make("Left", levelSelect, null, false);
		levelLoader.rightArrow = Make("Right", levelSelect);
		for (int n = 0; n < iLevels; n++) {
			// Buttons 0 to 9 go on the first page and 10 to 19 on the second.
			GameObject button = Make("Button" + n, n < 10 ? levelLoader.levelSet_1 : levelLoader.levelSet_2);
			LevelLockStatus lockStatus = button.AddComponent<LevelLockStatus>();
			lockStatus.levelNumber = n;
			lockStatus.scaleTime = 0.3f;
			// Within each page the delay steps by 0.03, from 0 for the first button to 0.27 for
			// the tenth; Button13 waits 0.09.
			lockStatus.scaleDelay = 0.03f * (n % 10);
			LevelLockSwitch lockSwitch = button.AddComponent<LevelLockSwitch>();
			lockSwitch.levelNumber = n;
			lockSwitch.icon = Make("Lock", button);
			// Stars are numbered 1 to 3 on each button, each bound to its level.
			for (int star = 1; star <= 3; star++) {
				GameObject starImage = Make("Star" + star, button);
				starImage.AddComponent<UITexture>();
				LevelStarStatus starStatus = starImage.AddComponent<LevelStarStatus>();
				starStatus.levelNumber = n;
				starStatus.starNumber = star;
			}
		}

		// Instructions, pause and settings
		GameObject instructions = Make("Instructions", ui, null, false);
		touchZone.instructionsMenu = instructions.transform;
		InstructionsScript pages = instructions.AddComponent<InstructionsScript>();
		pages.instructions1 = Make("Page1", instructions);
		pages.instructions2 = Make("Page2", instructions);
		pages.left = Make("Left", instructions);
		pages.right = Make("Right", instructions);
		touchZone.instructionsHome = Make("Home", instructions);
		touchZone.instructionsPlay = Make("Play", instructions);
		GameObject pause = Make("Pause", ui, null, false);
		touchZone.pauseMenu = pause.transform;
		foreach (string button in new[] { "Resume", "Restart", "Settings", "Home" })
			Make(button, pause);
		GameObject settings = Make("Settings", ui, null, false);
		touchZone.settingsMenu = settings.transform;
		soundControl.soundSlider = Make("SoundLevel", settings).AddComponent<UISlider>();
		soundControl.musicSlider = Make("MusicLevel", settings).AddComponent<UISlider>();
		Make("Back", settings);

		// The result screens
		GameObject levelFail = Make("LevelFail", ui, null, false);
		touchZone.levelFailMenu = levelFail.transform;
		Make("Retry", levelFail);
		Make("Home", levelFail);
		GarageButton(levelFail, true);
		GameObject levelComplete = Make("LevelComplete", ui, null, false);
		touchZone.levelCompleteMenu = levelComplete.transform;
		StarAnim starAnim = levelComplete.AddComponent<StarAnim>();
		starAnim.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The three result stars start hidden with idle scale tweens.
			starAnim.stars[i] = Make("Star" + (i + 1), levelComplete, null, false);
			starAnim.stars[i].AddComponent<TweenScale>().enabled = false;
		}
		PlaySoundWithDelay starSound = levelComplete.AddComponent<PlaySoundWithDelay>();
		starSound.audioSource = resultStar;
		starSound.delay = 0.5f;
		UILabel levelMoney = Label("LevelMoney", levelComplete), totalMoney = Label("TotalMoney", levelComplete);
		Make("Next", levelComplete);
		Make("Retry", levelComplete);
		Make("Home", levelComplete);
		GarageButton(levelComplete, false);
		DisableButton stuntButton = levelComplete.AddComponent<DisableButton>();
		stuntButton.button = Make("Stunts", levelComplete);
		stuntButton.level = 6;
		levelComplete.AddComponent<UnlockStunt>().newStunt = Make("NewStunt", levelComplete, null, false);
		GameObject gameComplete = Make("GameComplete", ui, null, false);
		touchZone.gameCompleteMenu = gameComplete.transform;
		UILabel completeMoney = Label("Money", gameComplete);
		Make("Home", gameComplete);
		// The crash notice and the two doors lie directly under UI and start hidden, so Describe
		// lists them as screens when shown.
		touchZone.crashed = Make("Crashed", ui, null, false);
		touchZone.transDoorL = Make("DoorL", ui, null, false);
		touchZone.transDoorR = Make("DoorR", ui, null, false);

		// Progress, money and the levels
		CakeFactory cakeFactory = cake.AddComponent<CakeFactory>();
		cake.AddComponent<PlayerPrefsData>();
		LevelData levelData = cake.AddComponent<LevelData>();
		cakeFactory.currentMoneyDisplay = money;
		cakeFactory.currentLevelDisplay = level;
		cakeFactory.timerMin = timerMin;
		cakeFactory.timerSec = timerSec;
		cakeFactory.timerMilliSec = timerMs;
		cakeFactory.txtLevelMoney = levelMoney;
		cakeFactory.txtTotalMoney = totalMoney;
		cakeFactory.txtCompleteMoney = completeMoney;
		cakeFactory.txtTotalMoneyGarage = selection.totalMoney;
		cakeFactory.popups = new GameObject[0];
		cakeFactory.StarParticle = Make("StarBurst", prefabs);
		cakeFactory.iMaxCoinsPerLevel = new int[iLevels];
		levelData.levels = new GameObject[iLevels];
		levelData.startPoints = new Transform[iLevels];
		levelData.cameraLust = cameraLust;
		// One bike template serves all levels.
		levelData.bikePrefab = BikePrefab(prefabs);
		for (int n = 0; n < iLevels; n++) {
			// Level n is 100 + 10n long, 100 for level 0 up to 290 for level 19; its finish lies
			// that far along x.
			float length = 100 + 10 * n;
			GameObject stage = Make("Level" + n, levels, null, false);
			levelData.levels[n] = stage;
			levelData.startPoints[n] = Make("Start", stage).transform;
			// The bike starts 1 above the stage's origin.
			levelData.startPoints[n].localPosition = new Vector3(0, 1, 0);
			Trigger("Ground", stage, "Untagged", 0);
			// Levels have 3 to 6 stars, cycling with n: levels 0, 4, 8 have 3, levels 3, 7 have 6;
			// a level's most coins equals its star count.
			int stars = 3 + n % 4;
			cakeFactory.iMaxCoinsPerLevel[n] = stars;
			for (int i = 0; i < stars; i++)
				Trigger("Star" + i, stage, "Star", length * (i + 1) / (stars + 2)).transform.localPosition += new Vector3(0, 2, 0);
			CheckpointSwitch checkpoint = Trigger("Checkpoint", stage, "Checkpoint", length / 2).AddComponent<CheckpointSwitch>();
			checkpoint.redFlag = Make("Red", checkpoint.gameObject);
			checkpoint.greenFlag = Make("Green", checkpoint.gameObject, null, false);
			GameObject finish = Make("Finish", stage);
			finish.transform.localPosition = new Vector3(length, 0, 0);
			FireworksStarter fireworks = Make("Fireworks", finish).AddComponent<FireworksStarter>();
			fireworks.fireworks = Make("Sparks", fireworks.gameObject, null, false);
			// The finish line trigger sits at the finish's own origin.
			Trigger("Line", finish, "Finish", 0);
			// Only the last level gets barrels, 10 past its finish, at local x 1, 2, 3 and height
			// 0.5 inside the barrel trigger.
			if (n == iLevels - 1) {
				Barrel_Finish barrels = Trigger("Barrels", stage, "FinishBarrel", length + 10).AddComponent<Barrel_Finish>();
				barrels.barrels = new Rigidbody[3];
				for (int i = 0; i < 3; i++) {
					GameObject barrel = Make("Barrel" + i, barrels.gameObject);
					barrel.transform.localPosition = new Vector3(1 + i, 0.5f, 0);
					barrels.barrels[i] = barrel.AddComponent<Rigidbody>();
				}
			}
			// The intro path runs from above the finish (height 8) over the middle (height 12) to
			// the start view at height 4; the scroll path runs from start to finish at height 4.
			Path("Path" + n, paths, new Vector3(length, 8, -15), new Vector3(length / 2, 12, -15), new Vector3(0, 4, -15));
			Path("PathScroll" + n, paths, new Vector3(0, 4, -15), new Vector3(length, 4, -15));
		}
	}

	/// <summary>
	/// LevelData copies this template at each spawn, and the copies are found elsewhere as
	/// Stigma(Clone) with its Rider and Bike_Body/CameraTarget.
	/// </summary>
	static GameObject BikePrefab(GameObject prefabs) {
		GameObject bike = Make("Stigma", prefabs);
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<MotorcycleController>();
		BreakBike breakBike = bike.AddComponent<BreakBike>();
		GameObject body = Make("Bike_Body", bike);
		body.transform.localPosition = new Vector3(0, 0.5f, 0);
		Make("CameraTarget", body).AddComponent<CameraTarget>();
		GameObject rider = Make("Rider", bike);
		rider.transform.localPosition = new Vector3(0, 1.2f, 0);
		// The rider has the bike's only collider and the RiderTrigger; Host's hit command sends
		// its OnTriggerEnter here.
		rider.AddComponent<BoxCollider>();
		rider.AddComponent<RiderTrigger>();
		// Part order is body, front wheel, back wheel, rider; the wheels sit 0.8 ahead and behind,
		// and each part gets its own explosion force.
		breakBike.bikeParts = new[] { body, Make("Wheel_Front", bike), Make("Wheel_Back", bike), rider };
		breakBike.bikeParts[1].transform.localPosition = new Vector3(0.8f, 0, 0);
		breakBike.bikeParts[2].transform.localPosition = new Vector3(-0.8f, 0, 0);
		foreach (GameObject part in breakBike.bikeParts)
			part.AddComponent<AddExplosionForce>();
		return bike;
	}

	/// <summary>
	/// The garage button of a result screen, which blinks when a better bike is in reach.
	/// </summary>
	static void GarageButton(GameObject screen, bool levelFail) {
		// The button shows its normal look with the blink look hidden; BikeReady is made beside
		// the button on the screen, hidden with an idle tween.
		GarageBlink blink = Make("Garage", screen).AddComponent<GarageBlink>();
		blink.levelFail = levelFail;
		blink.normal = Make("Normal", blink.gameObject);
		blink.blink = Make("Blink", blink.gameObject, null, false);
		blink.bikeReady = Make("BikeReady", screen, null, false);
		blink.bikeReady.AddComponent<TweenScale>().enabled = false;
		blink.bikeReady.AddComponent<AutoScaleDisappear>();
	}

	/// <summary>
	/// Made at the parent's local origin; the tag is set only when given and the active state last,
	/// after which callers add components.
	/// </summary>
	static GameObject Make(string name, GameObject parent, string tag = null, bool active = true) {
		var gameObject = new GameObject(name);
		if (parent != null) {
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = Vector3.zero;
		}
		if (tag != null)
			gameObject.tag = tag;
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// A tagged box collider at distance x along the parent; callers may lift it afterwards, as
	/// with the stars.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, string tag, float x) {
		GameObject gameObject = Make(name, parent, tag);
		gameObject.transform.localPosition = new Vector3(x, 0, 0);
		gameObject.AddComponent<BoxCollider>();
		return gameObject;
	}

	static UILabel Label(string name, GameObject parent, string text = "") {
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The clip is named after its object; loop is off unless asked.
	/// </summary>
	static AudioSource Audio(string name, GameObject parent, float length, bool loop = false) {
		AudioSource source = Make(name, parent).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = name, length = length };
		source.loop = loop;
		return source;
	}

	static void Path(string name, GameObject parent, params Vector3[] nodes) {
		iTweenPath path = Make(name, parent).AddComponent<iTweenPath>();
		// The path's name is its object's name, such as Path3 or PathScroll3.
		path.pathName = name;
		// Nodes keep the order given, so the first argument is the path's first node.
		path.nodes.AddRange(nodes);
	}
}
