using UnityEngine;

/// <summary>
/// Ends the arrow boost when the player touches a building.
/// </summary>
public class ResetPlayer : MonoBehaviour {
	public MyPlayer player;
	public bool doIt;
	

	void OnTriggerStay(Collider other)
	{
		
		// && binds tighter than ||, so "Building" ends the boost even when doIt is false and only
		// "Optional" needs doIt.
		if(other.tag == "Building" || other.tag == "Optional" && doIt){
			player.SetNormal();
			doIt = false;
		}
	}
}
