using UnityEngine;

/// <summary>
/// Marks one of the player's hit box colliders. PlayerDamageSolo adds it and sets maxDamage from
/// its inspector list.
/// </summary>
public class HitBox : MonoBehaviour {
	public float maxDamage;
}
