/*
 * On the owning peer, it watches its own sc_life each frame. Once quantia reaches zero it runs
 * both blast modes at its position, spawns the effect, tells other peers to remove it with a
 * buffered RPC, then destroys itself.
 */
using UnityEngine;

public class sc_explosivething : MonoBehaviour {
	
	public Transform exp_part;
	public float range;
	public float dano;
	public float push;
	
	public void Start () { 
		if (GetComponent<NetworkView>().isMine == false) {
			enabled = false;
		}
	}
	
	public void Update () {
		if (GetComponent<sc_life>().quantia <= 0) {
			
			// A null shooter means no player is hurt through the shooter branch.
			GetComponent<sc_explosao>().shooter = null;
			GetComponent<sc_explosao>().blow_up("zumbi", range, GetComponent<sc_haveowner>().id, (int)dano, push, false, false, transform.position);
			GetComponent<sc_explosao>().blow_up("", range, GetComponent<sc_haveowner>().id, (int)dano, push, false, true, transform.position);
			
			Network.Instantiate(exp_part, transform.position, transform.rotation, 3);
			
			
			GetComponent<NetworkView>().RPC ("killmebuffered", RPCMode.OthersBuffered);
			Object.Destroy(gameObject);
		}
	}
	
}
