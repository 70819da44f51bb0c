using UnityEngine;

/// <summary>
/// Enabled on the owner of a networked object: sends its position to the other peers, where
/// sc_updateposition moves the copy there.
/// </summary>
public class sc_sendpositionupdate : MonoBehaviour {
	public float sendrate = 10;
	public float dataconter;

	public void Update () {
		// The counter gains 1000 per second times sendrate, so sendrate 10 sends every 0.1 s.
		dataconter += 1000*sendrate*Time.deltaTime;
		if (dataconter > 1000) {
			GetComponent<NetworkView>().RPC("receiveposition", RPCMode.Others, transform.position);
			dataconter -= 1000;
		}
	}
}
