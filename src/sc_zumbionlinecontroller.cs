using UnityEngine;

/// <summary>
/// Moves a zombie copy on a client toward the yaw and position the server's sc_zumbi sends with
/// setzumbistuff; the server disables it on its own zombies.
/// </summary>
public class sc_zumbionlinecontroller : MonoBehaviour {
	public float posmulti = 10;
	public float anglerpcoef = 20;
	public int yang;
	public Vector3 posissao;

	public void Awake () {
		posissao = transform.position;
		yang = (int)transform.eulerAngles.y;
	}

	public void Update () {
		float relrotcoef = anglerpcoef*Time.deltaTime;
		// Clamped to 1 so a long frame snaps to the target instead of overshooting.
		if (relrotcoef > 1) {
			relrotcoef = 1;
		}
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, yang, 0)), relrotcoef);
		float coef = posmulti*Time.deltaTime;
		if (coef > 1) {
			coef = 1;
		}
		transform.Translate((posissao - transform.position)*coef, Space.World);
	}

	[RPC]
	public void setzumbistuff (int RPCyang, Vector3 RPCpos) {
		yang = RPCyang;
		posissao = RPCpos;
	}
}
