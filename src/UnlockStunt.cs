/*
 * Shows newStunt only on the first enable at level 6; the static flag blocks any later showing.
 */
using UnityEngine;

public class UnlockStunt : MonoBehaviour {
	public GameObject newStunt;
	
	private static bool stuntUnlocked = false;
	
	void Awake()
	{
		newStunt.SetActive(false);	
	}
	
	void OnEnable()
	{
		if(CakeFactory.iCurrentLevel == 6 && !stuntUnlocked) {
			newStunt.SetActive(true);
			stuntUnlocked = true;
		}
		else
			newStunt.SetActive(false);	
	}
}
