/*
 * Holds a target life component and a damage multiplier, with no behaviour of its own.
 */
using UnityEngine;

public class sc_dmg_on_explosion : MonoBehaviour {
	
	public sc_life target;
	public float multi = 1;
}
