/*
 * Only holds inspector-set values: a prefab, a float, three flags and an integer.
 */
using UnityEngine;

public class sc_throwable : MonoBehaviour {

	public Transform throw_prefab;
	public float throw_force = 10;
	public bool cinturavel;
	public bool islight;
	public bool isgrenade;
	public int decayend = 100;

	// Use this for initialization
	public void Start () {

	}

}
