using UnityEngine;

/// <summary>
/// Music and sounds. Sounds play at fSoundLevel (0 to 1), music at fMusicLevel / 5 (fMusicLevel 0 to 5).
/// </summary>
public class SoundControl : MonoBehaviour {
	public static float fSoundLevel = 1.0f;
	public static float fMusicLevel = 5.0f;
	/// <summary>
	/// Raised on pause and at home: the bike's sounds stay silent while it is up.
	/// </summary>
	public static bool bPaused = false;
	public static bool bSettingsMenu = false;
	
	public AudioSource menuBGM, gameBGM;
	public AudioSource[] menuSounds, bikeSounds, otherSounds;
	public UISlider soundSlider, musicSlider;
	
	private bool bBikeStarting = false;
	
	void Start()
	{
		Play_Music_Menu();
	}
	
	void Update()
	{
		// The settings screen's sliders set the levels while it is open, and show them otherwise.
		if(bSettingsMenu) {
			fSoundLevel = soundSlider.value;
			fMusicLevel = musicSlider.value * 5;
			menuBGM.volume = gameBGM.volume = fMusicLevel / 5;
		}
		else {
			soundSlider.value = fSoundLevel;
			musicSlider.value = fMusicLevel / 5;
		}
		
		// The engine's running loop follows its start sound.
		if(bBikeStarting && !bikeSounds[0].isPlaying) {
			bBikeStarting = false;
			Play_BikeSounds(1);
		}
	}
	
	public void Play_MenuSound(int sound)
	{
		menuSounds[sound].volume = fSoundLevel;
		menuSounds[sound].Play();
	}
	
	public void Play_Music_Game()
	{
		menuBGM.Stop();
		gameBGM.volume = fMusicLevel / 5;
		if(!gameBGM.isPlaying)
			gameBGM.Play();
	}
	
	public void Play_Music_Menu()
	{
		gameBGM.Stop();
		menuBGM.volume = fMusicLevel / 5;
		if(!menuBGM.isPlaying)
			menuBGM.Play();
	}
	
	public void StopAllMusic()
	{
		menuBGM.Stop();
		gameBGM.Stop();
	}
	
	public void StopAllSounds()
	{
		bBikeStarting = false;
		for(int i = 0; i < bikeSounds.Length; i++)
			bikeSounds[i].Stop();
		for(int i = 0; i < otherSounds.Length; i++)
			otherSounds[i].Stop();
	}
	
	public void Play_BikeStart()
	{
		if(bPaused)
			return;
		bikeSounds[1].Stop();
		bikeSounds[0].volume = fSoundLevel;
		bikeSounds[0].Play();
		bBikeStarting = true;
	}
	
	public void Play_BikeSounds(int sound)
	{
		if(!bPaused && !bikeSounds[sound].isPlaying) {
			bikeSounds[sound].volume = fSoundLevel;
			bikeSounds[sound].Play();
		}
	}
	
	public void Stop_BikeSounds(int sound)
	{
		bikeSounds[sound].Stop();
	}
	
	public void Play_OtherSounds(int sound)
	{
		otherSounds[sound].volume = fSoundLevel;
		otherSounds[sound].Play();
	}
	
	public void Stop_OtherSounds(int sound)
	{
		otherSounds[sound].Stop();
	}
	
	public void ResetMenuMusicVolume()
	{
		menuBGM.volume = fMusicLevel / 5;
	}
}
