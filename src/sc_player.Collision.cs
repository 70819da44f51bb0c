/*
 * While leg state is 8 or 9 and a layer-9 collider is touched, the player leaves that state once
 * it is over 0.7 units from interact_obj on the XZ plane. It then starts the jump animation and
 * resets its arm state, mirroring each change to other peers over RPC.
 */
using UnityEngine;

public partial class sc_player : MonoBehaviour {
	void OnCollisionStay (Collision collision) {
		if(legstate == 8 || legstate == 9) {
			if(collision.collider.gameObject.layer == 9) { //queremos jugadores
				Debug.Log("" + Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(interact_obj.transform.position.x, interact_obj.transform.position.z)));
				// Height is ignored, so offsets of 0.5 in x and 0.5 in z give about 0.707, which
				// passes.
				if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(interact_obj.transform.position.x, interact_obj.transform.position.z)) > 0.7) {
					armrottype = 0;
					GetComponent<NetworkView>().RPC("setrot", RPCMode.Others, armrottype);
					canspin = true;
					legstate = 0;
					legs.GetComponent<Animation>().CrossFade("jump", 0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim", RPCMode.Others, "jump", 0.3f, legs.GetComponent<Animation>()["jump"].speed);
					armstate = 11;
					animationcont = 0; //a 0 igualmente siempre
					futurearmstate = 0;
					waitingtime = 250;
					// A negative item in the selected slot plays the no-gun idle instead.
					if(item[itemselected] >= 0) {
						animateinoptions();
					} else {
						chest.GetComponent<Animation>().CrossFade("nogunidle", 0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, "nogunidle", 0.2f, chest.GetComponent<Animation>()["nogunidle"].speed);
					}
				}
			}
		}
	}
}
