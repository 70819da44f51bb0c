/*
 * Holds one object reference; sc_deadplayer recolours a beard's renderer through it.
 */
using UnityEngine;

[System.Serializable]
public class sc_reference : MonoBehaviour {

	public GameObject refer;
}
