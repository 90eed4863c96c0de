/*
 * A level button that pops in from zero width and height on enable and shrinks slightly on hover
 * or click. It loads its level only if the saved unlocked-level count reaches levelNumber.
 * levelData is fetched in Start, so loading needs Start to have run.
 */
using UnityEngine;

public class LevelLockStatus : MonoBehaviour {
	private LevelData levelData;
	public int levelNumber;
	public float scaleTime, scaleDelay;

	private Vector3 defaultScale, hoverScale, clickScale;
	
	void Start()
	{
		levelData = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>();
	}
	
	void OnEnable()
	{
		defaultScale = Vector3.one;
		hoverScale = defaultScale * 0.9f;
		// Hover and click both use 90% of full size, so they look the same.
		clickScale = defaultScale * 0.9f;
		
		iTween.Stop(this.gameObject);
		// Starts flat on x and y so the easeOutBack tween grows it back to 1 with a slight
		// overshoot; z is left at 1.
		transform.localScale = new Vector3(0,0,1);
		
		iTween.ScaleTo(this.gameObject, 
		iTween.Hash(
				"x", 1,
				"y", 1,
				"time", scaleTime,
				"easeType", "easeOutBack",
				"delay", scaleDelay + 0.01f
			) );
	}
	
	public void HoverOut()
	{
		iTween.ScaleTo(this.gameObject, defaultScale, 0.2f);	
	}
	
	public void HoverIn()
	{
		iTween.ScaleTo(this.gameObject, hoverScale, 0.2f);	
	}
	
	public void Click()
	{
		iTween.ScaleTo(this.gameObject, clickScale, 0.2f);	
	}
	
	public void LoadLevel()
	{
		if(GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetUnlockedLevelCount() >= levelNumber) 
		{
			CakeFactory.iCurrentLevel = levelNumber;
			LoadLevelForSure();
		}
	}
	
	/// <summary>
	/// Skips the unlock check and does not set CakeFactory.iCurrentLevel itself.
	/// </summary>
	public void LoadLevelForSure()
	{
		GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickLevel();
		levelData.LoadLevel();	
	}
}
