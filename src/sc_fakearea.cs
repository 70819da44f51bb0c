using UnityEngine;

/// <summary>
/// A collider that counts as the area real for sc_findmyarea.
/// </summary>
public class sc_fakearea : MonoBehaviour {
	public GameObject real;
}
