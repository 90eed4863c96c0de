/*
 * Runs a level's intro camera. SetPath flies the camera along the level's named iTween path and
 * shows a skip button. When the flight ends, skip is pressed or keypad 5 is held, the camera
 * switches to a scroll bar that places it along a second path. The static bReady, cleared on
 * enable, lets that switch happen only once.
 */
using UnityEngine;

public class CameraLust : MonoBehaviour {
	public GameObject camSkip, camScroll;
	private string path, pathScroll;
	public static bool bReady;
	private bool endAnim = false;
	
	private float fPercent;
	
	void OnEnable()
	{
		bReady = false;
		fPercent = 0.0f;
	}
	
	void Update()
	{
		if(Input.GetKey(KeyCode.Keypad5))
			ReadyToPlay();
	}
	
	public void ScrollCamera()
	{
		if(bReady)
		{
			// The bar is inverted: a value of 0.25 gives 1 - 0.25 = 0.75, so the camera sits 75%
			// of the way along the scroll path.
			fPercent = 1.0f - camScroll.transform.GetChild(0).GetComponent<UIScrollBar>().value;
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
		}
	}
	
	public void ReadyToPlay()
	{
		if(!bReady)
		{
			bReady = true;
			
			GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").GetComponent<CameraTarget>().SetScrollCamera();
			
			// Halts the intro flight still running on this object before the camera jumps to the
			// start of the scroll path.
			iTween.Stop(this.gameObject);
			MotorcycleController.isReady = true;
			camSkip.SetActive(false);
			camScroll.SetActive(true);
			fPercent = 0.0f;
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
		}
	}
	
	/// <summary>
	/// iTween calls this by name as the "oncomplete" of SetPath's move, so renaming it breaks that
	/// hand-off. It does not stop the tween because the tween has already finished.
	/// </summary>
	public void CameraReady()
	{
		if(!bReady)
		{
			bReady = true;
			
			GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").GetComponent<CameraTarget>().SetScrollCamera();
			MotorcycleController.isReady = true;
			camSkip.SetActive(false);
			camScroll.SetActive(true);
			fPercent = 0.0f;
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
		}
	}
	
	public void SetPath(int levelNum, Vector3 position)
	{
		CameraTarget.bDisableGameBGM = false;
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_Music_Game();
		
		camScroll.SetActive(false);
		// A bar value of 1 maps to percent 0, which matches the start point used by ReadyToPlay
		// and CameraReady.
		camScroll.transform.GetChild(0).GetComponent<UIScrollBar>().value = 1.0f;
		
		// Paths are looked up by name; level 3, for example, uses "Path3" for the intro and
		// "PathScroll3" for scrolling.
		path = "Path" + levelNum;
		pathScroll = "PathScroll" + levelNum;
		Vector3[] computePath = iTweenPath.GetPath(path);
         
		iTween.Stop(this.gameObject);
		transform.position = computePath[0];
		// Longer levels fly longer: level 5 takes 10 + 5 * 1.2 = 16 seconds.
		iTween.MoveTo(this.gameObject,
						iTween.Hash(
							"path", computePath,
							"time", 10.0f + levelNum * 1.2f,
							"oncomplete", "CameraReady",
							"easetype", iTween.EaseType.linear
						));
		
		// Skip button
		camSkip.SetActive(true);
	}
}
