using UnityEngine;

/// <summary>
/// On a fortification's placement ghost: can turns true once the ghost has touched no solid
/// collider for willcan's worth of physics steps in a row (the player resets willcan to 0 when
/// there is no ground to place on).
/// </summary>
public class sc_canplace : MonoBehaviour {
	public bool can;
	public int willcan;
	public int stepsneeded = 2;
	public bool touching;

	public void OnTriggerEnter (Collider other) {
		if (!other.isTrigger) {
			touching = true;
		}
	}

	public void OnTriggerStay (Collider other) {
		if (!other.isTrigger) {
			touching = true;
		}
	}

	// FixedUpdate runs before the physics step's trigger messages, so touching holds what the
	// previous step found.
	public void FixedUpdate () {
		if (touching) {
			willcan = 0;
			can = false;
		} else {
			willcan++;
			if (willcan >= stepsneeded) {
				can = true;
			}
		}
		touching = false;
	}
}
