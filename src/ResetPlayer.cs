using UnityEngine;

/// <summary>
/// Ends the arrow boost when the player touches a building.
/// </summary>
public class ResetPlayer : MonoBehaviour {
	public MyPlayer player;
	public bool doIt;
	

	void OnTriggerStay(Collider other)
	{
		
		// Either kind of building ends the boost, but only once the Perfect marker has set doIt.
		if((other.tag == "Building" || other.tag == "Optional") && doIt){
			player.SetNormal();
			doIt = false;
		}
	}
}
