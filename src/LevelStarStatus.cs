/*
 * Shows whether a level has earned at least starNumber stars. A normal star just turns its texture
 * on or off. An isLock instance hides itself and shows otherStar once earned, and does the reverse
 * otherwise.
 */
using UnityEngine;

public class LevelStarStatus : MonoBehaviour {
	private PlayerPrefsData playerPrefsData;
	public bool isLock = false;
	public int levelNumber, starNumber;
	public GameObject otherStar;
	
	void OnEnable()
	{		
		if(GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetLevelStarCount(levelNumber) >= starNumber)
		{
			if(!isLock)
				gameObject.GetComponent<UITexture>().enabled = true;				
			else {
				gameObject.SetActive(false);
				otherStar.SetActive(true);
			}
		}
		else
		{
			if(!isLock)
				gameObject.GetComponent<UITexture>().enabled = false;
			else {
				gameObject.SetActive(true);
				otherStar.SetActive(false);
			}
				
		}
		
	}
}
