using UnityEngine;

/// <summary>
/// Rides the bike from TouchZone's held buttons, and hands a crash or a finish on to the menus.
/// </summary>
public class MotorcycleController : MonoBehaviour {
	/// <summary>
	/// isReady: the camera intro is over. isControllable: the ride is on. crash: the rider hit
	/// something. crashed: the crash has been handled.
	/// </summary>
	public static bool isReady, isControllable, crash, crashed;
	
	public float fAcceleration = 8.0f, fBraking = 20.0f, fFriction = 2.0f, fFlipSpeed = 180.0f;
	
	private TouchZone touchZone;
	private CakeFactory cakeFactory;
	private LevelData levelData;
	private SoundControl soundControl;
	private Rigidbody body;
	
	void Start()
	{
		touchZone = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>();
		cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
		levelData = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>();
		soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();
		body = GetComponent<Rigidbody>();
	}
	
	void Update()
	{
		// The finish is handled first, so barrels hit past the finish line never show the fail screen.
		if(cakeFactory.GetFinishStatus()) {
			cakeFactory.CheckStarConditions();
			touchZone.DisplayLevelComplete();
		}
		
		if(crash && !crashed) {
			crashed = true;
			body.velocity = Vector3.zero;
			GetComponent<BreakBike>().ExplodeBike();
			soundControl.Play_OtherSounds(0);
			touchZone.DisplayLevelFailed();
		}
		
		isControllable = isReady && !crash && !CakeFactory.bLevelComplete;
		if(isControllable)
			Ride();
	}
	
	private void Ride()
	{
		Vector3 velocity = body.velocity;
		if(touchZone.bAccelerate) {
			velocity.x = Mathf.MoveTowards(velocity.x, levelData.fStigmaSpeed, fAcceleration * Time.deltaTime);
			soundControl.Play_BikeSounds(2);
		}
		else {
			velocity.x = Mathf.MoveTowards(velocity.x, 0, (touchZone.bBrake ? fBraking : fFriction) * Time.deltaTime);
			soundControl.Stop_BikeSounds(2);
		}
		body.velocity = velocity;
		
		if(touchZone.bBrake)
			soundControl.Play_BikeSounds(4);
		else
			soundControl.Stop_BikeSounds(4);
		
		if(touchZone.bFlipBack)
			transform.Rotate(0, 0, fFlipSpeed * Time.deltaTime);
		if(touchZone.bFlipFront)
			transform.Rotate(0, 0, -fFlipSpeed * Time.deltaTime);
		if(touchZone.bFlipBack || touchZone.bFlipFront)
			soundControl.Play_BikeSounds(3);
		else
			soundControl.Stop_BikeSounds(3);
	}
}
