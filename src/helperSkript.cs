using UnityEngine;

/// <summary>
/// Holds the fire button state online, where nguiskript sets shoot instead of PlayerPrefs
/// "shoot"; WeaponScript reads it.
/// </summary>
public class helperSkript : MonoBehaviour {
	public bool shoot;
}
