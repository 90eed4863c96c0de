using UnityEngine;

/// <summary>
/// Shows the red flag whenever the level is shown, and the green one once the rider has passed.
/// </summary>
public class CheckpointSwitch : MonoBehaviour {
	public GameObject redFlag, greenFlag;
	
	void OnEnable()
	{
		redFlag.SetActive(true);
		greenFlag.SetActive(false);
	}
	
	public void SwitchToGreen()
	{
		redFlag.SetActive(false);
		greenFlag.SetActive(true);
	}
}
