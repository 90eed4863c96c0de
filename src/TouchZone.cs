/*
 * Runs the game's screen flow. Button and key handlers switch between the menu panels and the
 * in-game HUD, set Time.timeScale and sound, and hold press and release flags for the ride
 * controls. Most screen changes go through a door coroutine: it closes two panels over the screen,
 * swaps panels while they are shut, then opens them again. doorOpened is false during that span,
 * and the guarded click handlers refuse to start another transition. The static bBreakCoroutine
 * flag links resets, respawns and loads to MenuSwitchWait, which drops a pending fail or complete
 * screen when it finds the flag set. Start parses the page URL into Y8Logo.domainName and sets
 * Y8Logo.disableLogo.
 */
using UnityEngine;
using System.Collections;

public class TouchZone : MonoBehaviour {

	#region Script References
	PlayerPrefsData playerPrefsData;
	SoundControl soundControl;
	#endregion

	#region Booleans
	/// <summary>
	/// Static flag shared beyond this instance. The R key, Reset, RestartLevel and the load
	/// coroutines set it, and DisplayLevelFailed and DisplayLevelComplete clear it. MenuSwitchWait
	/// checks it after each wait; when it is set, MenuSwitchWait parks the doors, clears the flag
	/// and ends without switching panels. Resume also reads it to choose Play_BikeStart over
	/// Play_BikeSounds(1).
	/// </summary>
	public static bool bBreakCoroutine;
	/// <summary>
	/// Result of CheckForURL in Start. When true, Start sets Y8Logo.disableLogo.
	/// </summary>
	bool isY8;
	#endregion

	#region Move Direction Booleans
	/// <summary>
	/// Set and cleared by the Press and Release handlers below. ResetAll clears all of them at
	/// once.
	/// </summary>
	public bool bFlipBack;
	public bool bFlipFront;
	public bool bAccelerate;
	public bool bBrake;
	#endregion

	#region Stunt Control Booleans
	public bool bStunt1;
	public bool bStunt2;
	public bool bStunt3;
	#endregion

	public bool bPause;
	public bool bReset;

	#region All Menu Variations
	/// <summary>
	/// Current screen. Update's Escape switch casts this to int, so its case numbers follow the
	/// member order of MenuState; reordering that enum changes what Escape does on each screen.
	/// </summary>
	MenuState menuState;
	public Transform inGame;
	public Transform mainMenu;
	public Transform playerSelectionMenu;
	public Transform levelSelectMenu;
	public Transform instructionsMenu;
	public Transform pauseMenu;
	public Transform levelFailMenu;
	public Transform levelCompleteMenu;
	public Transform gameCompleteMenu;
	public Transform settingsMenu;
	#endregion

	#region All Popup Variables
	/// <summary>
	/// Menu items that slide in through TweenPosition. Start stores each item's placed
	/// localPosition as the end point of its tween.
	/// </summary>
	public GameObject[] menuObjects;
	/// <summary>
	/// True when settings were opened from the main menu and false when opened from pause.
	/// ExitSettings uses it to go either home or back to the pause panel.
	/// </summary>
	bool bSettingsHome = false;
	public GameObject instructionsHome;
	public GameObject instructionsPlay;
	/// <summary>
	/// Static, so the level 0 instructions appear only once while the flag stays set.
	/// </summary>
	public static bool bInstructionsDisplayed = false;
	/// <summary>
	/// Set when a level is completed. DisplayLevelFailed does nothing while it is true, so a crash
	/// after finishing cannot replace the complete screen. The R key and ResetAll clear it.
	/// </summary>
	public static bool bLevelCompleted = false;
	/// <summary>
	/// Set to true by PlayLocal and to false by PlayOnline once the user is logged in.
	/// </summary>
	public static bool bLocal = true;
	#endregion

	#region Transition Variables
	/// <summary>
	/// When idle, the two door panels are parked at x = -650 and x = 650 (z = -1000) and hidden.
	/// Transitions slide both to x = 0 to cover the screen.
	/// </summary>
	public GameObject transDoorL;
	public GameObject transDoorR;
	/// <summary>
	/// Units moved per frame, not per second, so door motion ignores Time.timeScale and still runs
	/// while time is frozen. Going from -650 to 0 takes 13 steps. The right door's steps are
	/// written as literal 50s, so both values must change together to keep the doors level.
	/// </summary>
	const float transDoorSpeed = 50;
	const float transDoorLimit = 650;
	/// <summary>
	/// Cancel signal between door coroutines. A new transition sets this flag across two
	/// end-of-frame waits, so any running door loop sees it after its next yield, parks the doors
	/// and exits.
	/// </summary>
	bool breakTransDoor = false;
	/// <summary>
	/// False while a transition owns the doors. The guarded click handlers check it, and
	/// MenuSwitchWait waits for it to become true. Pause sets it back to true.
	/// </summary>
	bool doorOpened = true;
	AudioSource tranSound;
	#endregion

	public GameObject crashed;
	public GameObject playMenu;
	public GameObject isLoggedIn;
	public GameObject isLoggedOut;
	public UILabel username;
	/// <summary>
	/// Filled with six entries in Start. CheckForURL tests each entry as a substring of the page
	/// URL.
	/// </summary>
	string[] y8sites = new string[6];
	

	void Start () {
		# region domain name calcs
		string domain = Application.absoluteURL;
		if(domain.StartsWith("http://")){
			domain = domain.Remove (0, 7);
		} else if(domain.StartsWith("https://")){
			domain = domain.Remove (0, 8);
		}
		if(domain.StartsWith("www.")){
			domain = domain.Remove (0, 4);
		}

		Y8Logo.domainName = "";
		// Each character is appended before the next one is tested, so the '/' itself is never
		// copied.
		for(int i=0; i<domain.Length; i++){
			Y8Logo.domainName += domain[i];
			if(i+1 < domain.Length && domain[i+1] == '/'){
				break;
			}
		}
		#endregion

		# region Y8 site calcs
		y8sites[0] = "y8.com";
		y8sites[1] = "pog.com";
		y8sites[2] = "gamepost.com";
		y8sites[3] = "id.net";
		y8sites[4] = "dollmania.com";
		y8sites[5] = "file:///E:/S";

		// Matches against the full absoluteURL rather than the trimmed domainName, so an entry
		// found in the path or query also counts.
		isY8 = CheckForURL();
		#endregion

		menuState = MenuState.PreMenu;
		menuState = MenuState.MainMenu;
		// Both lookups throw if no object carries the tag or if that object lacks the component.
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();
		tranSound = this.gameObject.GetComponent<AudioSource>();
		// Each item's current localPosition becomes its tween's end point, and a delay of 0.12 s
		// per index staggers the items. For example, the item at index 3 starts 0.36 s after the
		// first. Items start inactive; StartMenuAnimation turns them on a frame later.
		for(int i=0; i<menuObjects.Length; i++){
			menuObjects[i].GetComponent<TweenPosition>().to = menuObjects[i].transform.localPosition;
			menuObjects[i].GetComponent<TweenPosition>().duration = 0.2f;
			menuObjects[i].GetComponent<TweenPosition>().delay = 0.12f*i;
			menuObjects[i].SetActive(false);
		}
		StartMenuAnimation();

		doorOpened = true;

		if(isY8){
			Y8Logo.disableLogo = true;
		} else {
			Y8Logo.disableLogo = false;
		}
	}
	
	void Update () {
		// Polled every frame, so the name and the logged-in and logged-out panels follow the
		// current session state.
		if(Idnet.User.LoggedIn()){
			username.text = Idnet.User.Current.Nickname;
			isLoggedIn.SetActive(true);
			isLoggedOut.SetActive(false);
		} else {
			username.text = "-";
			isLoggedIn.SetActive(false);
			isLoggedOut.SetActive(true);
		}

		# region Reset
		// While a level is on, R restarts levels below 10 fully. From level 10 on it respawns instead
		// and cancels any pending fail screen first.
		if(Input.GetKeyUp(KeyCode.R) && (menuState == MenuState.InGame || menuState == MenuState.Pause ||
			menuState == MenuState.LevelFail || menuState == MenuState.LevelComplete)){
			bLevelCompleted = false;
			if(CakeFactory.iCurrentLevel < 10){
				Reset();
			} else {
				bBreakCoroutine = true;
				crashed.SetActive(false);
				CollisionSound.bPlaySound = false;
				Respawn();
			}
		}
		#endregion

		#region Back
		// Escape acts as a back key. The cases that call ClickHome, CloseInstructions or
		// ClickPlayFromMenu do nothing while a transition runs, because those handlers check
		// doorOpened. Resume and Pause are not guarded.
		if(Input.GetKeyUp(KeyCode.Escape)){
			switch ((int)menuState){
			case 2:
				CloseInstructions();
				break;
			case 3:
				ClickHome();
				break;
			case 4:
				ClickPlayFromMenu();
				break;
			case 5:
				Resume();
				break;
			case 6:
				ClickHome();
				break;
			case 7:
				ClickHome();
				break;
			case 8:
				ClickHome();
				break;
			case 9:
				Pause();
				break;
			case 10:
				ClickHome();
				break;
			}
		}
		#endregion
	}

	/// <summary>
	/// Hides every panel, including the HUD and the crash marker, and stops menu and bike sounds.
	/// Callers then activate only the panel they want.
	/// </summary>
	void DisableAllMenu(){
		soundControl.StopAllSounds();
		inGame.gameObject.SetActive(false);
		playerSelectionMenu.gameObject.SetActive(false);
		levelSelectMenu.gameObject.SetActive(false);
		instructionsMenu.gameObject.SetActive(false);
		pauseMenu.gameObject.SetActive(false);
		levelFailMenu.gameObject.SetActive(false);
		levelCompleteMenu.gameObject.SetActive(false);
		gameCompleteMenu.gameObject.SetActive(false);
		mainMenu.gameObject.SetActive(false);
		settingsMenu.gameObject.SetActive(false);
		playMenu.SetActive(false);
		soundControl.Stop_BikeSounds(2);
		soundControl.Stop_BikeSounds(4);
		soundControl.Stop_BikeSounds(1);
		soundControl.Stop_OtherSounds(1);
		soundControl.Stop_OtherSounds(2);
		crashed.SetActive(false);
	}

	/// <summary>
	/// Clears every input flag, both pause flags and bLevelCompleted in one call.
	/// </summary>
	public void ResetAll(){
		this.bFlipBack = this.bFlipFront = this.bAccelerate = this.bBrake = this.bStunt1 = this.bStunt2 = this.bStunt3 = false;
		this.bPause = this.bReset = false;
		SoundControl.bPaused = false;
		bLevelCompleted = false;
	}

	/// <summary>
	/// These handlers only set or clear flags; nothing here acts on them directly.
	/// </summary>
	public void PressAccelerate(){
		this.bAccelerate = true;
	}
	public void ReleaseAccelerate(){
		this.bAccelerate = false;
	}
	public void PressBrake(){
		this.bBrake = true;
	}
	public void ReleaseBrake(){
		this.bBrake = false;
	}
	public void PressFlipBack(){
		this.bFlipBack = true;
	}
	public void ReleaseFlipBack(){
		this.bFlipBack = false;
	}
	public void PressFlipFront(){
		this.bFlipFront = true;
	}
	public void ReleaseFlipFront(){
		this.bFlipFront = false;
	}

	/// <summary>
	/// Rewinds every tween and hides its item. MenuAnim then reactivates the items after one frame,
	/// so the slide-in replays from the start.
	/// </summary>
	public void StartMenuAnimation(){
		for(int i=0; i < menuObjects.Length; i++){
			menuObjects[i].GetComponent<TweenPosition>().ResetToBeginning();
			menuObjects[i].SetActive(false);
		}
		StartCoroutine(MenuAnim());
		menuState = MenuState.MainMenu;
	}

	public void ClickHome(){
		if(doorOpened){
			StartCoroutine(LoadHome());
		}
	}

	/// <summary>
	/// Freezes gameplay time, music and sounds. Setting doorOpened to true lets the guarded
	/// handlers on the pause panel work.
	/// </summary>
	public void Pause(){
		Time.timeScale = 0;
		inGame.gameObject.SetActive(false);
		pauseMenu.gameObject.SetActive(true);
		menuState = MenuState.Pause;
		SoundControl.bPaused = true;
		soundControl.StopAllMusic();
		soundControl.StopAllSounds();
		CollisionSound.bPlaySound = false;
		doorOpened = true;
	}
	/// <summary>
	/// Restores CakeFactory.fDefaultTimeScale rather than 1. Game music volume is fMusicLevel / 5,
	/// so a level of 5 gives 1.0. The music is skipped when CameraTarget.bDisableGameBGM is set.
	/// </summary>
	public void Resume(){
		Time.timeScale = CakeFactory.fDefaultTimeScale;
		SoundControl.bPaused = false;
		DisableAllMenu();
		inGame.gameObject.SetActive(true);
		menuState = MenuState.InGame;
		if(bBreakCoroutine){
			soundControl.Play_BikeStart();
		} else {
			soundControl.Play_BikeSounds(1);
		}
		soundControl.gameBGM.volume = SoundControl.fMusicLevel / 5;
		if(!CameraTarget.bDisableGameBGM){
			soundControl.Play_Music_Game();
		}
		CollisionSound.bPlaySound = false;
	}
	/// <summary>
	/// Resume runs before bBreakCoroutine is set, so Resume's sound choice uses the flag's earlier
	/// value, and LoadLevel runs with time already restored. Setting the flag afterwards makes any
	/// pending MenuSwitchWait drop its result screen.
	/// </summary>
	public void Reset(){
		Resume();
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
		bBreakCoroutine = true;
	}

	/// <summary>
	/// Same reload as Reset, but done behind a door transition by RestartLevel.
	/// </summary>
	public void ResetLevel(){
		if(doorOpened){
			StartCoroutine(RestartLevel());
		}
	}

	public void Respawn(){
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().RespawnLevel();
	}

	/// <summary>
	/// Only shows the play panel. PlayLocal or PlayOnline then starts the game.
	/// </summary>
	public void ClickPlayFromMenu(){
		if(doorOpened){
			playMenu.SetActive(true);
		}
	}

	public void PlayLocal(){
		bLocal = true;
		playerPrefsData.LoadData();
		StartCoroutine(LoadGame());
	}
	/// <summary>
	/// When no user is logged in, this only starts the login, and the player has to press again
	/// afterwards to start the game.
	/// </summary>
	public void PlayOnline(){
		if(!Idnet.User.LoggedIn()){
			GameObject.FindGameObjectWithTag("GameController").GetComponent<IDNetScript>().Login();
		} else {
			bLocal = false;
			playerPrefsData.LoadData();
			StartCoroutine(LoadGame());
		}
	}

	public void ClickGarage(){
		if(doorOpened){
			StartCoroutine(LoadGarage());
		}
	}

	public void ClickInstructions(){
		if(doorOpened){
			StartCoroutine(LoadHelp());
		}
	}
	
	/// <summary>
	/// Shows once, blocked afterwards by the static flag. Swaps the HUD for the instructions panel
	/// with its Play button, freezes time through TimeScaleZero and stops two bike sounds.
	/// </summary>
	public void LevelInstructions(){
		if(!bInstructionsDisplayed){
			inGame.gameObject.SetActive(false);
			instructionsMenu.gameObject.SetActive(true);
			menuState = MenuState.Instructions;
			instructionsPlay.SetActive(true);
			instructionsHome.SetActive(false);
			StartCoroutine(TimeScaleZero());
			bInstructionsDisplayed = true;
			soundControl.Stop_BikeSounds(0);
			soundControl.Stop_BikeSounds(1);
		}
	}

	/// <summary>
	/// Sets zero at the end of the current frame instead of immediately, so the frame in which the
	/// instructions appear still runs at normal speed.
	/// </summary>
	IEnumerator TimeScaleZero(){
		yield return new WaitForEndOfFrame();
		Time.timeScale = 0;
	}

	public void CloseInstructions(){
		if(doorOpened){
			StartCoroutine(LoadHome());
		}
	}
	/// <summary>
	/// Resumes at a time scale of 1, not CakeFactory.fDefaultTimeScale, and starts the bike with
	/// Play_BikeStart.
	/// </summary>
	public void PlayInstructions(){
		Time.timeScale = 1;
		instructionsMenu.gameObject.SetActive(false);
		inGame.gameObject.SetActive(true);
		menuState = MenuState.InGame;
		soundControl.Play_BikeStart();
	}

	public void ClickMoreGames(){
		// Appends Y8Logo.domainName, as parsed in Start, as the utm_source value.
		Application.OpenURL("http://www.y8.com/?utm_source="+Y8Logo.domainName+"&utm_medium=g_moregames&utm_campaign=Trials_Gold_3D");
	}

	public void ClickRate(){

	}

	public void ClickSettings(){
		if(doorOpened){
			StartCoroutine(LoadSettings(false));
		}
	}
	public void ClickSettingsFromPause(){
		if(doorOpened){
			StartCoroutine(LoadSettings(true));
		}
	}
	/// <summary>
	/// Saves settings first, then goes home or back to pause depending on bSettingsHome. The
	/// doorOpened check here guards only the pause path; ClickHome checks it itself.
	/// SoundControl.bSettingsMenu is cleared even when no transition starts.
	/// </summary>
	public void ExitSettings(){
		playerPrefsData.Save();
		if(bSettingsHome){
			ClickHome();
		} else if(doorOpened){
			StartCoroutine(CloseSettings());
		}
		SoundControl.bSettingsMenu = false;
	}

	public void ClickPlayFromPlayerSelection(){
		if(doorOpened){
			StartCoroutine(LoadLevelSelection());
		}
	}

	/// <summary>
	/// Waits until the end of the frame, so the level select panel activated by LoadLevelSelection
	/// is live. Then it calls RightPressed once if ten or more levels are unlocked.
	/// </summary>
	IEnumerator LevelMenuSwitch(){
		yield return new WaitForEndOfFrame();
		if(playerPrefsData.GetUnlockedLevelCount() > 9){
			this.gameObject.GetComponent<LevelLoader>().RightPressed();
		}
	}
	public void ClickLevel(){
		if(doorOpened){
			StartCoroutine(LoadLevel());
		}
	}

	/// <summary>
	/// Shows the game complete panel directly, with no door transition, and runs time at 1.
	/// </summary>
	public void DisplayGameComplete(){
		DisableAllMenu();

		Time.timeScale = 1;
		gameCompleteMenu.gameObject.SetActive(true);
		this.menuState = MenuState.GameComplete;
	}
	/// <summary>
	/// Starts a delayed switch with slow motion and a wait value of 3, and stops the bike sounds at
	/// once. crashed stays visible until MenuSwitchWait or a reset hides it. Clearing
	/// bBreakCoroutine here means only a reset or load after this point can cancel the switch.
	/// </summary>
	public void DisplayLevelFailed(){
		if(bLevelCompleted == false){
			StartCoroutine(MenuSwitchWait(inGame.gameObject, levelFailMenu.gameObject, 3, true));
			this.menuState = MenuState.LevelFail;
			CakeFactory.bLevelFail = true;
			bBreakCoroutine = false;
			soundControl.Stop_BikeSounds(2);
			soundControl.Stop_BikeSounds(4);
			soundControl.Stop_BikeSounds(1);
			crashed.SetActive(true);
		}
	}
	/// <summary>
	/// Delayed switch without slow motion: it waits 2 s of scaled time before the doors close.
	/// </summary>
	public void DisplayLevelComplete(){
		StartCoroutine(MenuSwitchWait(inGame.gameObject, levelCompleteMenu.gameObject, 2, false));
		bLevelCompleted = true;
		this.menuState = MenuState.LevelComplete;
		CakeFactory.bLevelComplete = true;
		bBreakCoroutine = false;
		soundControl.Stop_BikeSounds(2);
		soundControl.Stop_BikeSounds(4);
		soundControl.Stop_BikeSounds(1);
	}

	/// <summary>
	/// Delays the change from current to next, then plays a door transition around the swap. It
	/// first waits for any running transition to end. With bTimeScale and a time of 3, it waits 1 s
	/// at a scale of about 0.6 (roughly 1.7 s real), then 1.5 s at normal speed. Without bTimeScale
	/// it waits the full time. After each wait, a set bBreakCoroutine ends the coroutine with no
	/// panel change.
	/// </summary>
	IEnumerator MenuSwitchWait(GameObject current, GameObject next, float time, bool bTimeScale){
		while(doorOpened == false){
			yield return null;
		}

		if(bTimeScale){
			// This loop has no yield, so it lowers Time.timeScale within one frame, by that
			// frame's deltaTime per pass, until the scale is 0.6 or less.
			while(Time.timeScale > 0.6f){
				Time.timeScale -= Time.deltaTime;
			}
			yield return new WaitForSeconds(time/3);
			// Each check drops the result screen if a reset, respawn or load happened during the
			// wait; the first also ends the slow motion. The doors are also parked off screen and
			// hidden.
			if(bBreakCoroutine){
				Time.timeScale = 1;
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				bBreakCoroutine = false;
				yield break;
			}
			// The same single-frame stepping brings the scale back to at least 1 before the second
			// wait.
			while(Time.timeScale < 1){
				Time.timeScale += Time.deltaTime;
			}
			yield return new WaitForSeconds(time/2);
			if(bBreakCoroutine){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				bBreakCoroutine = false;
				yield break;
			}
		} else {
			yield return new WaitForSeconds(time);
		}
		// Without slow motion this is the only cancel check, made after the full wait.
		if(bBreakCoroutine){
			this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
			this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
			transDoorL.SetActive(false);
			transDoorR.SetActive(false);
			bBreakCoroutine = false;
			yield break;
		}
		Time.timeScale = 1;
		if(bBreakCoroutine){
			this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
			this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
			transDoorL.SetActive(false);
			transDoorR.SetActive(false);
			bBreakCoroutine = false;
			yield break;
		}
		// Same cancel handshake as the Load coroutines. Unlike them, this coroutine leaves
		// doorOpened true, so a click handler may still start a transition, which cancels this one
		// through breakTransDoor.
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			// Inside this loop the left door's x stays at or below 0, so this test passes from the
			// first step, and the sound starts whenever it is not already playing.
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		crashed.SetActive(false);
		CollisionSound.bPlaySound = false;
		// Past level 9, some riders respawn instead of failing: levels 10 to 13 with
		// iSelectedRider above 0, and level 14 on with rider 2. For example, level 12 with rider 1
		// respawns, while level 15 with rider 1 shows the fail panel. A respawn leaves current
		// active and next hidden.
		if(next == levelFailMenu.gameObject && CakeFactory.iCurrentLevel > 9){
			if((CakeFactory.iCurrentLevel < 14 && CakeFactory.iSelectedRider > 0) ||
				(CakeFactory.iCurrentLevel >= 14 && CakeFactory.iSelectedRider == 2)){
				Respawn();
			} else {
				current.SetActive(false);
				next.SetActive(true);
				soundControl.Play_Music_Menu();
				// Two other sound sources get a volume of fSoundLevel / 7 before StopAllSounds; a
				// level of 7 gives 1.0.
				soundControl.otherSounds[1].volume = SoundControl.fSoundLevel/7;
				soundControl.otherSounds[2].volume = SoundControl.fSoundLevel/7;
				soundControl.StopAllSounds();
			}
		} else {
			current.SetActive(false);
			next.SetActive(true);
			soundControl.Play_Music_Menu();
			soundControl.otherSounds[1].volume = SoundControl.fSoundLevel/7;
			soundControl.otherSounds[2].volume = SoundControl.fSoundLevel/7;
			soundControl.StopAllSounds();
		}
		// Holds the doors shut for a fixed count of frames, about ten as 1 counts down by 0.1, not
		// for seconds. The hold therefore also passes while time is frozen.
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		// Opening mirrors closing: 13 steps of 50 back to -650, with the same cancel check every
		// frame, then the doors are parked and hidden.
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
	}


	/// <summary>
	/// Waits one frame after StartMenuAnimation's rewind before activating the items and enabling
	/// their tweens, so each tween starts from its beginning.
	/// </summary>
	IEnumerator MenuAnim(){
		yield return null;
		for(int i=0; i<menuObjects.Length; i++){
			menuObjects[i].SetActive(true);
			menuObjects[i].GetComponent<TweenPosition>().enabled = true;
		}
		soundControl.ResetMenuMusicVolume();
	}
	
	public void QuitGame(){
		Application.Quit();
	}

	/// <summary>
	/// Clears the rider choice to -1 and clears both garage flags.
	/// </summary>
	public void ResetRider(){
		CakeFactory.iSelectedRider = -1;
		GarageBlink.bGarage1 = GarageBlink.bGarage2 = false;
	}

	/// <summary>
	/// Forces time to 1 first, since it can be reached from pause or from the frozen instructions
	/// screen. The other Load coroutines follow the same steps: clear doorOpened, cancel other
	/// doors, close, swap panels, hold, open, park, then set doorOpened to true. If it is cancelled
	/// midway, doorOpened is left to the coroutine that cancelled it.
	/// </summary>
	IEnumerator LoadHome(){
		doorOpened = false;
		Time.timeScale = 1;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);

			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		crashed.SetActive(false);
		SoundControl.bSettingsMenu = false;
		SoundControl.bPaused = true;
		// Setting iCurrentLevel to 0 before LoadLevel makes level 0 the level behind the main
		// menu. bBreakCoroutine then cancels any pending result screen. The two bike sound sources
		// are muted here, and LoadGarage and LoadGame restore them to fSoundLevel.
		CakeFactory.iCurrentLevel = 0;
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
		DisableAllMenu();

		mainMenu.gameObject.SetActive(true);
		StartMenuAnimation();
		bBreakCoroutine = true;
		soundControl.Play_Music_Menu();
		soundControl.Stop_BikeSounds(2);
		soundControl.Stop_BikeSounds(0);
		soundControl.Stop_BikeSounds(4);
		soundControl.Stop_BikeSounds(1);
		soundControl.bikeSounds[0].volume = 0;
		soundControl.bikeSounds[1].volume = 0;
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}

	/// <summary>
	/// Restarts behind closed doors. Resume runs first so time, the HUD and sound are back, and
	/// only then does LevelData reload the level. Setting bBreakCoroutine cancels any pending
	/// result screen.
	/// </summary>
	IEnumerator RestartLevel(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		Resume();
		crashed.SetActive(false);
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
		bBreakCoroutine = true;
		menuState = MenuState.InGame;
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Opens player selection with the bike sound volumes restored to fSoundLevel. Unlike LoadGame,
	/// it does not wait for saved data.
	/// </summary>
	IEnumerator LoadGarage(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		DisableAllMenu();
		SoundControl.bPaused = false;
		bBreakCoroutine = true;
		mainMenu.gameObject.SetActive(false);
		playerSelectionMenu.gameObject.SetActive(true);
		levelSelectMenu.gameObject.SetActive(false);
		menuState = MenuState.PlayerSelection;
		soundControl.bikeSounds[0].volume = SoundControl.fSoundLevel;
		soundControl.bikeSounds[1].volume = SoundControl.fSoundLevel;
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Same as LoadGarage, except the panel swap waits for the data load that PlayLocal or
	/// PlayOnline started.
	/// </summary>
	IEnumerator LoadGame(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		SoundControl.bPaused = false;
		bBreakCoroutine = true;
		// The doors stay shut until PlayerPrefsData.bDataLoaded is true. If it never becomes true,
		// the doors and doorOpened stay closed.
		while(!PlayerPrefsData.bDataLoaded){
			yield return null;
		}
		DisableAllMenu();
		mainMenu.gameObject.SetActive(false);
		playerSelectionMenu.gameObject.SetActive(true);
		levelSelectMenu.gameObject.SetActive(false);
		menuState = MenuState.PlayerSelection;
		soundControl.bikeSounds[0].volume = SoundControl.fSoundLevel;
		soundControl.bikeSounds[1].volume = SoundControl.fSoundLevel;
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Opening the instructions from the main menu shows the Home button and hides Play, the
	/// reverse of LevelInstructions.
	/// </summary>
	IEnumerator LoadHelp(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		crashed.SetActive(false);
		instructionsMenu.gameObject.SetActive(true);
		mainMenu.gameObject.SetActive(false);
		menuState = MenuState.Instructions;
		instructionsPlay.SetActive(false);
		instructionsHome.SetActive(true);
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// From pause, time stays at 0 and menu music starts. From the main menu, time is left
	/// unchanged. bSettingsHome records which path was taken, for ExitSettings.
	/// </summary>
	IEnumerator LoadSettings(bool paused){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		if(!paused){
			mainMenu.gameObject.SetActive(false);
			settingsMenu.gameObject.SetActive(true);
			menuState = MenuState.Settings;
			bSettingsHome = true;
			SoundControl.bSettingsMenu = true;
		} else {
			Time.timeScale = 0;
			pauseMenu.gameObject.SetActive(false);
			settingsMenu.gameObject.SetActive(true);
			menuState = MenuState.Settings;
			bSettingsHome = false;
			soundControl.Play_Music_Menu();
			SoundControl.bSettingsMenu = true;
		}
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Returns to the pause panel and stops the menu music started by LoadSettings(true). Time
	/// stays at 0, as set there.
	/// </summary>
	IEnumerator CloseSettings(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		settingsMenu.gameObject.SetActive(false);
		pauseMenu.gameObject.SetActive(true);
		menuState = MenuState.Pause;
		soundControl.StopAllMusic();
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Swaps player selection for level select, then starts LevelMenuSwitch to run at the end of
	/// the frame, while the doors are still shut.
	/// </summary>
	IEnumerator LoadLevelSelection(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);
			
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		DisableAllMenu();
		playerSelectionMenu.gameObject.SetActive(false);
		levelSelectMenu.gameObject.SetActive(true);
		menuState = MenuState.LevelSelection;
		StartCoroutine(LevelMenuSwitch());
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}
	/// <summary>
	/// Enters the level with time at 1 and game music always started, without Resume's
	/// CameraTarget.bDisableGameBGM check.
	/// </summary>
	IEnumerator LoadLevel(){
		doorOpened = false;
		breakTransDoor = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		breakTransDoor = false;
		transDoorL.SetActive(true);
		transDoorR.SetActive(true);
		transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		while(transDoorL.transform.localPosition.x < 0){
			transDoorL.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			transDoorR.transform.localPosition += new Vector3(-50, 0, 0);

			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
			if(transDoorL.transform.localPosition.x <= 100 && !tranSound.isPlaying){
				tranSound.volume = SoundControl.fSoundLevel/2;
				tranSound.Play();
			}
		}
		DisableAllMenu();
		Time.timeScale = 1;
		inGame.gameObject.SetActive(true);
		menuState = MenuState.InGame;
		// On level 0 before the instructions have been shown, it opens them instead of starting
		// the bike; PlayInstructions starts the bike later.
		if(CakeFactory.iCurrentLevel != 0 || bInstructionsDisplayed){
			soundControl.Play_BikeStart();
		} else {
			LevelInstructions();
		}
		soundControl.gameBGM.volume = SoundControl.fMusicLevel / 5;
		soundControl.Play_Music_Game();
		float tempTimer = 1;
		while(tempTimer >= 0){
			tempTimer -= 0.1f;
			yield return null;
		}
		while(transDoorL.transform.localPosition.x > -650){
			transDoorL.transform.localPosition += new Vector3(-50, 0, 0);
			transDoorR.transform.localPosition += new Vector3(transDoorSpeed, 0, 0);
			yield return null;
			if(breakTransDoor){
				this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
				this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
				transDoorL.SetActive(false);
				transDoorR.SetActive(false);
				yield break;
			}
		}
		this.transDoorL.transform.localPosition = new Vector3(-650, 0, -1000);
		this.transDoorR.transform.localPosition = new Vector3(650, 0, -1000);
		transDoorL.SetActive(false);
		transDoorR.SetActive(false);
		doorOpened = true;
	}

	/// <summary>
	/// Returns true at the first y8sites entry found anywhere in absoluteURL, and false when none
	/// matches.
	/// </summary>
	bool CheckForURL(){
		for(int i=0; i<y8sites.Length; i++){
			if(Application.absoluteURL.Contains(y8sites[i])){
				return true;
			}
		}
		return false;
	}

}
