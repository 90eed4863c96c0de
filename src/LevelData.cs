using UnityEngine;

/// <summary>
/// Loads the levels: shows the current one, spawns the bike at its start and starts the camera intro.
/// </summary>
public class LevelData : MonoBehaviour {
	public GameObject[] levels;
	public Transform[] startPoints;
	public GameObject bikePrefab;
	public CameraLust cameraLust;
	
	/// <summary>
	/// Top speed of each rider's bike; the dearer bike is the faster.
	/// </summary>
	public float[] fRiderSpeeds = { 12.0f, 16.0f, 20.0f };
	public float fStigmaSpeed = 12.0f;
	
	private GameObject bike;
	private Vector3 respawnPosition;
	
	public void LoadLevel()
	{
		int level = CakeFactory.iCurrentLevel;
		
		// Showing the level again puts its checkpoints, fireworks and barrels back; the stars taken
		// on the last run come back here.
		for(int i = 0; i < levels.Length; i++)
			levels[i].SetActive(false);
		levels[level].SetActive(true);
		for(int i = 0; i < levels[level].transform.childCount; i++) {
			if(levels[level].transform.GetChild(i).tag == "Star")
				levels[level].transform.GetChild(i).gameObject.SetActive(true);
		}
		
		respawnPosition = startPoints[level].position;
		SpawnBike();
		MotorcycleController.isReady = false;
		
		CakeFactory cakeFactory = GetComponent<CakeFactory>();
		cakeFactory.ResetStarsAndStuff();
		cakeFactory.currentLevelDisplay.text = "Level " + (level + 1);
		GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ResetAll();
		
		cameraLust.GetComponent<CameraFollow2D>().enabled = false;
		cameraLust.SetPath(level, respawnPosition);
	}
	
	/// <summary>
	/// A fresh bike at the last checkpoint passed (or the start), riding at once without the intro.
	/// </summary>
	public void RespawnLevel()
	{
		SpawnBike();
		MotorcycleController.isReady = true;
		GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").GetComponent<CameraTarget>().FollowBike();
	}
	
	private void SpawnBike()
	{
		if(bike)
			Destroy(bike);
		bike = Instantiate(bikePrefab, respawnPosition, Quaternion.identity);
		MotorcycleController.crash = MotorcycleController.crashed = false;
	}
	
	public void SetRespawn(Vector3 position)
	{
		respawnPosition = position;
	}
	
	public void SetStigmaSpeed(int rider)
	{
		fStigmaSpeed = fRiderSpeeds[rider];
	}
}
