/*
 * Per-wheel settings read by sc_vehicle: contact object, drive flag and push force.
 */
using UnityEngine;

public class sc_wheel : MonoBehaviour {
	
	public Transform thewheel;
	public bool motorized = true;
	public float motorforce = 100;
}
