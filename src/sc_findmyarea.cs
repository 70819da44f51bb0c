/*
 * On the server, it probes 1.4 units below the object each frame for an area collider. myarea and
 * realarea are set to an IA_area directly or to an sc_fakearea's real.
 */
using UnityEngine;

public class sc_findmyarea : MonoBehaviour {
	
	public GameObject myarea;
	public GameObject realarea;
	
	public LayerMask lmasktest = 33554432;
	
	public void Start () { 
		if (Network.isServer == false) {
			enabled = false;
		}
	}
	
	public void Update () {
		
		
		RaycastHit hitest;
		LayerMask areamask;
		
		areamask = 33554432;
		
		if (Physics.Raycast(transform.position, Vector3.down, out hitest, 1.4f, areamask)) {
			
			if (hitest.collider.GetComponent<IA_area>() != null) {
				myarea = hitest.collider.gameObject;
				realarea = hitest.collider.gameObject;
			}
			else if (hitest.collider.GetComponent<sc_fakearea>() != null) {
							myarea = hitest.collider.GetComponent<sc_fakearea>().real;
							realarea = hitest.collider.GetComponent<sc_fakearea>().real; 
						}
			else { 
				realarea = null;
			}
			
		} else {
				realarea = null;
		}
		
		
	}
	
}
