using UnityEngine;

/// <summary>
/// Life of a player, zombie, explosive object or fortification. Owners test quantia &lt;= 0 for
/// death; callers apply damage locally and send hurtme to Others, so each peer applies it once.
/// </summary>
public class sc_life : MonoBehaviour {
	public float quantia = 100;

	[RPC]
	public void hurtme (float dmg) {
		quantia -= dmg;
	}
}
