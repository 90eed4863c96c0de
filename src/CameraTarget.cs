using UnityEngine;

/// <summary>
/// Sits on the bike. After the intro the camera is left to the scroll bar; once the rider sets off,
/// the camera follows this target.
/// </summary>
public class CameraTarget : MonoBehaviour {
	public static bool bDisableGameBGM;
	
	private bool bScrollCamera = false;
	private Vector3 startPosition;
	
	public void SetScrollCamera()
	{
		bScrollCamera = true;
		startPosition = transform.position;
	}
	
	void Update()
	{
		if(bScrollCamera && transform.position.x != startPosition.x)
			FollowBike();
	}
	
	public void FollowBike()
	{
		bScrollCamera = false;
		CameraLust cam = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().cameraLust;
		cam.camScroll.SetActive(false);
		cam.GetComponent<CameraFollow2D>().target = transform;
		cam.GetComponent<CameraFollow2D>().enabled = true;
	}
}
