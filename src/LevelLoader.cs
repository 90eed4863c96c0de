/*
 * Handles the level-select arrows that swap between two level sets, and a next button. The next
 * button advances the level, marks the game complete after the last level, or goes home. The
 * bClicked flag, cleared by a one-second coroutine, keeps quick repeated taps from acting more
 * than once.
 */
using UnityEngine;
using System.Collections;

public class LevelLoader : MonoBehaviour {
	private LevelData levelData;
	public GameObject leftArrow, rightArrow, levelSet_1, levelSet_2;
	private bool bClicked = false;
		
	void Start()
	{
		levelData = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>();
	}
	
	public void LeftPressed()
	{
		levelSet_1.SetActive(true);
		rightArrow.SetActive(true);
		
		levelSet_2.SetActive(false);
		leftArrow.SetActive(false);
	}
	
	public void RightPressed()
	{
		levelSet_1.SetActive(false);
		rightArrow.SetActive(false);
	
		levelSet_2.SetActive(true);
		leftArrow.SetActive(true);
	}
	
	public void LoadLevel_Next()
	{
		if(!bClicked)
		{
			// Below 19 a tap advances the level. At 19, the first tap saves the game-complete flag
			// and shows that screen, and once the flag is saved later taps go home.
			if(CakeFactory.iCurrentLevel < 19)
			{
				CakeFactory.iCurrentLevel++;
				levelData.LoadLevel();
				
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickLevel();	
			}
			else if(!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetGameCompleteStatus()) {
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetGameCompleteStatus(true);
				
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().DisplayGameComplete();
			}
			else
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickHome();
			
			bClicked = true;
			// The flag set just above is released one second later by this coroutine.
			StartCoroutine(ResetClick());
		}
	}
	
	IEnumerator ResetClick()
	{
		yield return new WaitForSeconds(1.0f);
		bClicked = false;	
	}
}
