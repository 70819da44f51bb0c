/*
 * Links a body part to its owner transform and has no behaviour.
 */
using UnityEngine;

public class sc_deadbodyparts : MonoBehaviour {
	
	public Transform owner;
}
