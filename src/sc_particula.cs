/*
 * Holds only a Transform prefab reference, with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class sc_particula : MonoBehaviour {

	public Transform prefab;

}
