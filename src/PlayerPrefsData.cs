using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs. Playing online (TouchZone.bLocal lowered) keeps it under
/// the signed-in player's nickname, playing local under its own keys, so the two never mix. The sound
/// and music levels are saved and loaded with it.
/// </summary>
public class PlayerPrefsData : MonoBehaviour {
	public static bool bDataLoaded = false;
	
	private string sPrefix = "Local_";
	
	void Start()
	{
		LoadData();
	}
	
	public void LoadData()
	{
		bDataLoaded = false;
		sPrefix = TouchZone.bLocal ? "Local_" : "Online_" + Idnet.User.Current.Nickname + "_";
		SoundControl.fSoundLevel = PlayerPrefs.GetFloat(sPrefix + "SoundLevel", 1.0f);
		SoundControl.fMusicLevel = PlayerPrefs.GetFloat(sPrefix + "MusicLevel", 5.0f);
		bDataLoaded = true;
	}
	
	public void Save()
	{
		PlayerPrefs.SetFloat(sPrefix + "SoundLevel", SoundControl.fSoundLevel);
		PlayerPrefs.SetFloat(sPrefix + "MusicLevel", SoundControl.fMusicLevel);
		PlayerPrefs.Save();
	}
	
	public int GetTotalMoney() { return PlayerPrefs.GetInt(sPrefix + "TotalMoney", 0); }
	public void IncrementTotalMoney(int value) { PlayerPrefs.SetInt(sPrefix + "TotalMoney", GetTotalMoney() + value); }
	
	public int GetLevelStarCount(int level) { return PlayerPrefs.GetInt(sPrefix + "Stars" + level, 0); }
	public void SetLevelStarCount(int level, int stars) { PlayerPrefs.SetInt(sPrefix + "Stars" + level, stars); }
	
	/// <summary>
	/// The highest level index open to play; 0 at first.
	/// </summary>
	public int GetUnlockedLevelCount() { return PlayerPrefs.GetInt(sPrefix + "UnlockedLevel", 0); }
	public void SetUnlockedLevelCount(int level) { PlayerPrefs.SetInt(sPrefix + "UnlockedLevel", level); }
	
	/// <summary>
	/// Rider 0 costs nothing and is owned from the start.
	/// </summary>
	public bool GetRiderOwnedStatus(int rider) { return PlayerPrefs.GetInt(sPrefix + "RiderOwned" + rider, rider == 0 ? 1 : 0) == 1; }
	public void SetRiderOwnedStatus(int rider, bool owned) { PlayerPrefs.SetInt(sPrefix + "RiderOwned" + rider, owned ? 1 : 0); }
	
	public bool GetBikeReadyStatus_1() { return PlayerPrefs.GetInt(sPrefix + "BikeReady1", 0) == 1; }
	public void SetBikeReadyStatus_1(bool shown) { PlayerPrefs.SetInt(sPrefix + "BikeReady1", shown ? 1 : 0); }
	public bool GetBikeReadyStatus_2() { return PlayerPrefs.GetInt(sPrefix + "BikeReady2", 0) == 1; }
	public void SetBikeReadyStatus_2(bool shown) { PlayerPrefs.SetInt(sPrefix + "BikeReady2", shown ? 1 : 0); }
	
	public bool GetGameCompleteStatus() { return PlayerPrefs.GetInt(sPrefix + "GameComplete", 0) == 1; }
	public void SetGameCompleteStatus(bool complete) { PlayerPrefs.SetInt(sPrefix + "GameComplete", complete ? 1 : 0); }
}
