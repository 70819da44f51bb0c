/*
 * Moves a projectile each frame along its local x axis at `speed`, plus a vertical speed that
 * `grav` keeps lowering. Only the owning peer raycasts ahead for hits. On a hit it sends damage,
 * knockback or blood RPCs to the target's owner, spawns an impact effect over the network and
 * removes the shot on every peer. Every peer moves the shot, but only after `setcanmove` has run.
 */
using UnityEngine;

public class sc_shot : MonoBehaviour {
	public float speed = 300F;
	public float dano = 5F;
	public float push = 5F;
	public float grav;
	public float vy;
	public int shooter = -1;
	public float conter;
	public bool canmove;
	public Transform std_particle;
	public Transform shooterobj;
	public int piercing;
	public Transform lasthit;

	public void Start () {
	
	}

	public void Update () {
		var direction = Vector3.zero;
		var forward = Vector3.zero;
		LayerMask filter;
		filter = new LayerMask();
		var hitt = false;
		RaycastHit hit;
		hit = new RaycastHit();
		var deltaMove = Vector3.zero;
		// `vy` builds up over the shot's life: with `grav` 10, it is -5 after 0.5 s.
		vy -= grav*Time.deltaTime;
		forward.x = speed;
		forward *= Time.deltaTime;
		// The horizontal step goes through the shot's rotation, but the vertical step is added
		// afterwards in world space, so gravity always pulls along world y.
		deltaMove = transform.TransformDirection(forward);
		deltaMove.y += vy*Time.deltaTime;
		if (GetComponent<NetworkView>().isMine) {
			filter = 0x200500;
			direction = transform.TransformDirection(forward);
			// The ray follows only the horizontal direction and is 1.5 times this frame's full
			// step. With speed 300 and a 0.02 s frame, the step is 6 units and the ray 9, so fast
			// shots don't skip thin colliders.
			hitt = Physics.Raycast(transform.position, direction, out hit, deltaMove.magnitude*1.5F, (int) filter);
			if (hitt) {
				// A hit on `lasthit` skips the damage, but it still spawns the effect and removes
				// the shot.
				if (hit.collider.gameObject.GetComponent<sc_dmgtaker>() != null && hit.collider.transform != lasthit) {
					if (hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>() != null) {
						if (hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>().state != -1) {
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("setkillerid", RPCMode.All, shooter);
							// Damage is applied locally and sent to `Others`, so each peer applies
							// it once.
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().hurtme(dano);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme", RPCMode.Others, dano);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("forcar", RPCMode.All, transform.right*60F*push);
							if (hit.collider.gameObject.GetComponent<sc_dmgtaker>().partid == 1) {
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurthead", RPCMode.Others, dano);
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>().hurthead(dano);
							}
						}
					} else if (hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_player>() != null) {
						hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("spillblood", RPCMode.All);
					} else {
						hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme", RPCMode.Others, dano);
						hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().hurtme(dano);
					}
				
					if (shooterobj != null) {
						shooterobj.GetComponent<sc_player>().add_hitmarker();
					}
				}
				
				if (hit.collider.gameObject.GetComponent<sc_particula>() != null) {
					Network.Instantiate(hit.collider.gameObject.GetComponent<sc_particula>().prefab, hit.point, Quaternion.LookRotation(hit.normal), 3);
				} else {
					Network.Instantiate(std_particle, hit.point, Quaternion.LookRotation(hit.normal), 3);
				}
				GetComponent<NetworkView>().RPC("killmebuffered", RPCMode.AllBuffered);
			}
			// `conter` rises by 100 per second, so the shot is removed after about 3.5 s.
			conter += 100F*Time.deltaTime;
			if (conter > 350F) {
				GetComponent<NetworkView>().RPC("killmebuffered", RPCMode.AllBuffered);
			}
		}
		if (canmove) {
			transform.Translate(deltaMove, Space.World);
		}
	}

	[RPC]
	public void setcanmove () {
		canmove = true;
	}	
}
