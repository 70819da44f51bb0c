/*
 * Holds fortification settings and prefab references as public fields; Start and Update are empty.
 */
using UnityEngine;

public class sc_fortification : MonoBehaviour {
	
	
	public float downintheground;
	public int fabid;
	public Transform fort_fab;
	public float upintheair = 1.0f;
	
	public Transform ghost;
	public Transform ghost_fab;
	
	public string hold_anim;

	
	public void Start () {
		
	}
	
	public void Update () {
		
	}
}
