using UnityEngine;

/// <summary>
/// A bomb (on an object tagged "bomb" with a trigger BoxCollider). PlayerDamageSolo arms it with
/// aktivovat when the player presses the bomb button in its zone; nguiskript pays the reward.
/// </summary>
public class bomba : MonoBehaviour {
	public bool aktivovana;

	public void aktivovat () {
		aktivovana = true;
		print("bomba aktivovana: " + name);
	}
}
