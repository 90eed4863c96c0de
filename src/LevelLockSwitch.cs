/*
 * Compares the saved unlocked-level count with levelNumber to show lock art. An isLock instance
 * hides itself and shows the icon when the level is unlocked. Other instances show their icon only
 * while the level is locked.
 */
using UnityEngine;

public class LevelLockSwitch : MonoBehaviour {
	public bool isLock = false;
	public GameObject icon;
	public int levelNumber;
	
	void OnEnable()
	{
		if(GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetUnlockedLevelCount() >= levelNumber)
		{
			if(isLock) {
				icon.SetActive(true);
				gameObject.SetActive(false);
			}
			else
				icon.SetActive(false);
		}
		else
		{
			if(isLock)
			{
				icon.SetActive(false);
				gameObject.SetActive(true);
			}
			else
				icon.SetActive(true);
		}
	}
}
