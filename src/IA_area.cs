using UnityEngine;

/// <summary>
/// Marks a collider as an area of the map for sc_findmyarea.
/// </summary>
public class IA_area : MonoBehaviour {
}
