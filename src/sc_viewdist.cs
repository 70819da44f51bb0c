using UnityEngine;

/// <summary>
/// Daylight coefficient for the view distance (0 night, 1 day); the player writes it from the
/// time controller.
/// </summary>
public class sc_viewdist : MonoBehaviour {
	public float coef = 1;
}
