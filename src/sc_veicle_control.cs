/*
 * Reads keys and input axes every frame into public fields that other code can read.
 */
using UnityEngine;

public class sc_veicle_control : MonoBehaviour {

	public float engine = 0;
	public float vertical;
	public float horizontal;
	public float roll;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.GetKey(KeyCode.LeftControl)){
			 engine = -1;
		}
		
		// Space is checked after LeftControl, so holding both gives 1 and holding neither gives 0.
		if (Input.GetKey(KeyCode.Space)){
			engine = 1;
		}
		
		if (!Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.Space)){
			engine = 0;
		}
		
		vertical = Input.GetAxis("Vertical");
		horizontal = Input.GetAxis("Horizontal");

		// PlaneRot has to be set up as an input axis for this call to work.
		roll = Input.GetAxis("PlaneRot");
	}
}
