using UnityEngine;

/// <summary>
/// The portal logo in the main menu. TouchZone.Start works out the page's domain and raises
/// disableLogo on the listed portals, where the logo stays hidden.
/// </summary>
public class Y8Logo : MonoBehaviour {
	public static string domainName = "";
	public static bool disableLogo = false;
	
	void Update()
	{
		gameObject.GetComponent<UITexture>().enabled = !disableLogo;
	}
}
