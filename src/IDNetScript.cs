using UnityEngine;

/// <summary>
/// Signs the player in to the portal; TouchZone.Update polls the result.
/// </summary>
public class IDNetScript : MonoBehaviour {
	
	public void Login()
	{
		Idnet.User.Login();
	}
}
