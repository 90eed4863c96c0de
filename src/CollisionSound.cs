/*
 * Holds one static flag, bPlaySound, shared program-wide and lowered at start.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour {
	public static bool bPlaySound = false;
}
