/*
 * Applies radial explosion damage around pos, scaling each effect linearly with distance and
 * skipping targets hidden behind scenery. With ISCMP set, it scans every sc_dmg_on_explosion and
 * lowers its target's quantia. Otherwise, it scans objects with the given tag, stuns players over
 * a wider radius, damages zombies and players, and relays the changes to peers through RPCs.
 */
using UnityEngine;

public class sc_explosao : MonoBehaviour {
	
	public Transform blood_particle;
	public Transform shooter;
	
	/// <summary>
	/// Returns true only in the tag mode, when some object was in range and unobstructed. ranger
	/// must be nonzero because it divides the falloff.
	/// </summary>
	public bool blow_up(string tegui, float ranger, int shooterid, int dano, float push, bool pvp, bool ISCMP, Vector3 pos) {
		
		
		float dist = 0;
		float pwr = 0;
		LayerMask lmasktest;
		RaycastHit hitest;
		bool res = false;
		
		int i = 0;
		
		bool bloqueado;
		
		////////DANO
		if (ISCMP == true) {
			
			sc_dmg_on_explosion[] objsHit;
			
			objsHit = (sc_dmg_on_explosion[])FindObjectsOfType(typeof(sc_dmg_on_explosion));
			
			for (i=0; i<objsHit.Length; i++) {
		
				dist = Vector3.Distance (objsHit[i].transform.position, pos);
		
				lmasktest = 256; //cenario
			
				// The ray reaches 0.05 past the target. A hit counts as cover unless it is the
				// target itself or an sc_ignore_explosion_collider naming it.
				bloqueado = Physics.Raycast(pos, objsHit[i].transform.position - pos, out hitest, dist+0.05f, lmasktest);
				
				if (bloqueado == true) {
					if (hitest.collider.gameObject == objsHit [i].gameObject) {
						bloqueado = false;
					}
					if (hitest.collider.gameObject.GetComponent<sc_ignore_explosion_collider>() != null) {
						if (hitest.collider.gameObject.GetComponent<sc_ignore_explosion_collider>().target == objsHit [i].gameObject) {
							bloqueado = false;
						}
					}
				}
			
				// With ranger 10 and dist 4, pwr is 0.6, so dano 50 removes 30 before multi;
				// beyond ranger it clamps to 0.
				pwr = ranger - dist;
			
				pwr = pwr / ranger;
			
				if (pwr < 0) {
					pwr = 0;
				}


				if (pwr > 0 && bloqueado == false) {
					objsHit[i].target.quantia -= dano * pwr * objsHit[i].multi;
				}
			}
			
		} else {
		
			GameObject[] objsHit;
			
			objsHit = GameObject.FindGameObjectsWithTag(tegui);
			
			for (i=0; i<objsHit.Length; i++) {
			
				dist = Vector3.Distance (objsHit[i].transform.position, pos);
			
				lmasktest = 256; //cenario
			
				bloqueado = Physics.Raycast(pos, objsHit[i].transform.position - pos, out hitest, dist+0.05f, lmasktest);
				
				if (bloqueado == true) {
					if (hitest.collider.gameObject == objsHit [i]) {
						bloqueado = false;
					}
				}
				
				// Stun uses 2.5 times the radius and ignores cover: with ranger 10 and dist 15,
				// pwr is 0.4, giving a stun of 8.
				pwr = (ranger*2.5f) - dist;
				
				pwr = pwr / (ranger*2.5f);
				
				if (pwr < 0) {
					pwr = 0;

				}


				/////////STUN
				if (pwr > 0 && objsHit [i].GetComponent<sc_player>() != null) { 
					objsHit[i].GetComponent<sc_player>().stun_me(20.0f * pwr);
					objsHit[i].GetComponent<NetworkView>().RPC ("stun_me", RPCMode.Others, 20.0f * pwr);
				}
				
				pwr = ranger - dist;
				
				pwr = pwr / ranger;
				
				if (pwr < 0) {
					pwr = 0;
				}
			
			
				if (pwr > 0 && bloqueado == false) {
					res = true;
					if (objsHit [i].GetComponent<sc_zumbi>() != null) {
						// Zombies in state -1 take nothing, yet res is set and blood spawns.
						if (objsHit [i].GetComponent<sc_zumbi>().state != -1) {
							objsHit[i].GetComponent<sc_life>().quantia -= dano * pwr;
							objsHit[i].GetComponent<NetworkView>().RPC ("hurtme", RPCMode.Others, dano * pwr);
							
							objsHit[i].GetComponent<sc_zumbi>().setkillerid(shooterid);
							objsHit[i].GetComponent<NetworkView>().RPC("setkillerid", RPCMode.Server, shooterid);
							
							objsHit[i].GetComponent<NetworkView>().RPC ("forcar", RPCMode.All, (objsHit[i].transform.position - pos) * 60.0f * push * pwr);
						}
					}
					if (objsHit [i].GetComponent<sc_player>() != null) {
						// Without pvp, only the player whose transform is shooter is hurt.
						// sec_life loses half the damage.
						if (pvp == true) {
							objsHit [i].GetComponent<NetworkView>().RPC ("spillblood", RPCMode.All);
							objsHit[i].GetComponent<sc_life>().quantia -= dano * pwr;
							objsHit[i].GetComponent<sc_player>().sec_life -= dano * pwr/2;
							objsHit[i].GetComponent<NetworkView>().RPC ("hurt2", RPCMode.Others, dano * pwr);
							objsHit[i].GetComponent<NetworkView>().RPC ("hurtme", RPCMode.Others, dano * pwr);
						}
						else if (shooter == objsHit [i].transform) {
							objsHit [i].GetComponent<NetworkView>().RPC ("spillblood", RPCMode.All);
							objsHit [i].GetComponent<sc_life>().quantia -= dano * pwr;
							objsHit [i].GetComponent<sc_player>().sec_life -= dano * pwr/2;
							objsHit [i].GetComponent<NetworkView>().RPC ("hurt2", RPCMode.Others, dano * pwr);
							objsHit[i].GetComponent<NetworkView>().RPC ("hurtme", RPCMode.Others, dano * pwr);
						}
					}
					Network.Instantiate (blood_particle, objsHit[i].transform.position, Quaternion.LookRotation(objsHit[i].transform.position - pos), 3);
				}
		
			}
		}
		////////DANO END
		
		return (res);
		
	}
}
