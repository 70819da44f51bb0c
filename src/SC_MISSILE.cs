using UnityEngine;

/// <summary>
/// Rocket: flies like sc_shot (along its local x, once canmove is set) and explodes through
/// sc_explosao where it hits. Only the owner, or a local missile (ignore_net, fired by sc_plane
/// without the network), tests for hits.
/// </summary>
public class SC_MISSILE : MonoBehaviour {
	public float speed = 50;
	public float dano = 100;
	public float exp_range = 5;
	public float push = 5;
	public int shooter = -1;
	public Transform shooterobj;
	public float conter;
	public bool canmove;
	public bool ignore_net;

	public void Update () {
		var forward = Vector3.zero;
		var deltaMove = Vector3.zero;
		LayerMask filter;
		RaycastHit hit;
		forward.x = speed;
		forward *= Time.deltaTime;
		deltaMove = transform.TransformDirection(forward);
		if (canmove && (ignore_net || GetComponent<NetworkView>().isMine)) {
			filter = 0x200500;
			// The ray reaches 1.5 times this frame's move so the rocket cannot pass a thin
			// collider between two frames.
			if (Physics.Raycast(transform.position, deltaMove, out hit, deltaMove.magnitude*1.5F, (int) filter)) {
				// Pulled back off the surface so the wall that was hit does not shield the blast.
				explode(hit.point + hit.normal*0.1F);
				return;
			}
			// Grows by 100 per second, so a rocket that hits nothing is removed after 3.5 s.
			conter += 100F*Time.deltaTime;
			if (conter > 350F) {
				killme();
				return;
			}
		}
		if (canmove) {
			transform.Translate(deltaMove, Space.World);
		}
	}

	public void explode (Vector3 pos) {
		// Zombies, then players (without pvp only the shooter himself is hurt, all are stunned),
		// then the sc_dmg_on_explosion objects.
		GetComponent<sc_explosao>().shooter = shooterobj;
		GetComponent<sc_explosao>().blow_up("zumbi", exp_range, shooter, (int)dano, push, false, false, pos);
		GetComponent<sc_explosao>().blow_up("Player", exp_range, shooter, (int)dano, push, false, false, pos);
		GetComponent<sc_explosao>().blow_up("", exp_range, shooter, (int)dano, push, false, true, pos);
		killme();
	}

	public void killme () {
		canmove = false;
		if (ignore_net) {
			Destroy(gameObject);
		} else {
			// Buffered so peers that join later also remove the rocket.
			GetComponent<NetworkView>().RPC("killmebuffered", RPCMode.AllBuffered);
		}
	}

	[RPC]
	public void setcanmove () {
		canmove = true;
	}
}
