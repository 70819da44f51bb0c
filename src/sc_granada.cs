using UnityEngine;

/// <summary>
/// Thrown grenade: on the owning peer it explodes through sc_explosao fuse seconds after it is
/// thrown, then removes itself on every peer.
/// </summary>
public class sc_granada : MonoBehaviour {
	public int shooter = -1;
	public Transform shooterobj;
	public float dano = 150;
	public float exp_range = 6;
	public float push = 5;
	public float fuse = 3;
	public float conter;

	public void Start () {
		// Only the owner counts the fuse, so the blast is applied once.
		if (!GetComponent<NetworkView>().isMine) {
			enabled = false;
		}
	}

	public void Update () {
		conter += Time.deltaTime;
		if (conter >= fuse) {
			// Zombies, then players (without pvp only the thrower himself is hurt, all are
			// stunned), then the sc_dmg_on_explosion objects.
			GetComponent<sc_explosao>().shooter = shooterobj;
			GetComponent<sc_explosao>().blow_up("zumbi", exp_range, shooter, (int)dano, push, false, false, transform.position);
			GetComponent<sc_explosao>().blow_up("Player", exp_range, shooter, (int)dano, push, false, false, transform.position);
			GetComponent<sc_explosao>().blow_up("", exp_range, shooter, (int)dano, push, false, true, transform.position);
			// The buffered RPC also removes the grenade for peers that join later.
			GetComponent<NetworkView>().RPC("killmebuffered", RPCMode.OthersBuffered);
			Destroy(gameObject);
		}
	}
}
