/*
 * Destroys its GameObject lifeTime seconds after Awake, two by default.
 */
using UnityEngine;

public class WaitForDestroy : MonoBehaviour {

	public float lifeTime = 2;
	void Awake () {
		Destroy(this.gameObject, lifeTime);
	}
}
