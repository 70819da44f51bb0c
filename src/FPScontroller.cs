using UnityEngine;

/// <summary>
/// The single-player player's controller: walks and strafes by the Vertical and Horizontal axes,
/// turns by Mouse X, and lies down on death (lehnuti), after which it no longer moves.
/// </summary>
public class FPScontroller : MonoBehaviour {
	public float rychlost = 5f;
	public float citlivost = 3f;
	private bool lezi;

	void Update () {
		if (lezi) return;
		transform.Translate(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * rychlost * Time.deltaTime);
		transform.Rotate(0, Input.GetAxis("Mouse X") * citlivost, 0);
	}

	/// <summary>
	/// Tips the player onto its back.
	/// </summary>
	public void lehnuti () {
		lezi = true;
		transform.rotation = Quaternion.Euler(-90, transform.eulerAngles.y, 0);
	}
}
