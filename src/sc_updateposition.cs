using UnityEngine;

/// <summary>
/// Enabled on the copies of a networked object that this peer does not own: moves the copy
/// smoothly to the last position sc_sendpositionupdate sent.
/// </summary>
public class sc_updateposition : MonoBehaviour {
	public float posmulti = 10;
	public Vector3 posissao;

	public void Awake () {
		posissao = transform.position;
	}

	public void Update () {
		float coef = posmulti*Time.deltaTime;
		if (coef > 1) {
			coef = 1;
		}
		transform.Translate((posissao - transform.position)*coef, Space.World);
	}

	[RPC]
	public void receiveposition (Vector3 RPCpos) {
		posissao = RPCpos;
	}
}
