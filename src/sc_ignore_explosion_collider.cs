using UnityEngine;

/// <summary>
/// Marks a collider that stands in for target, so it does not shield target from a blast.
/// </summary>
public class sc_ignore_explosion_collider : MonoBehaviour {
	public GameObject target;
}
