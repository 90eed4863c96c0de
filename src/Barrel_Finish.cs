using UnityEngine;

public class Barrel_Finish : MonoBehaviour {
	public Rigidbody[] barrels;
	public float fForce = 600.0f, fRadius = 20.0f;
	
	private Vector3[] startPositions;
	
	/// <summary>
	/// Barrels blown away on an earlier run stand in their places again whenever the level is shown.
	/// </summary>
	void OnEnable()
	{
		if(startPositions == null) {
			startPositions = new Vector3[barrels.Length];
			for(int i = 0; i < barrels.Length; i++)
				startPositions[i] = barrels[i].transform.localPosition;
		}
		for(int i = 0; i < barrels.Length; i++) {
			barrels[i].transform.localPosition = startPositions[i];
			barrels[i].velocity = Vector3.zero;
		}
	}
	
	public void ExplodeAllBarrels()
	{
		for(int i = 0; i < barrels.Length; i++)
			barrels[i].AddExplosionForce(fForce, transform.position, fRadius);
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_OtherSounds(2);
	}
}
