using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Projectile : MonoBehaviour {
	//a prefab for the explosion effect
	public GameObject explosion;
	public float destroyDelay;
	public GameObject[] objectsToDestroy;
	[HideInInspector]
	public bool isRemote;
	ContactPoint contact;
	Quaternion rotation = Quaternion.identity;
	public float timeOut=3;

	/// <summary>
	/// A timed Kill is always scheduled: after destroyDelay when positive, else after timeOut
	/// seconds.
	/// </summary>
	void Start (){

		if(destroyDelay > 0)
			Invoke("Kill", destroyDelay);
		else
			Invoke("Kill", timeOut);
	}

	void FixedUpdate () {

		//face towards where the velocity is going - this is so that missiles will face where it is heading towards.
		transform.rotation = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);
	}

	// Called when a collider hits this projectile
	void OnCollisionEnter(Collision collision) {
		print(collision.gameObject.name);
		contact = collision.contacts[0];
		
		// Makes the explosion's up axis follow the surface normal at the first contact point.
		rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);

		// With a positive delay a hit only records the rotation, and the timed Kill explodes
		// later.
		if(destroyDelay > 0) {
			//the delayed Kill will explode and destroy. Use this if you have a long particle lifetime.
			return;
		}

		Kill();
	}


	void Kill () {

		//quick hack to make sure the explosion pops on the same direction as the missile. If you don't do this, the explosion will face towards your camera

		GameObject exp = Instantiate(explosion, transform.position, rotation) as GameObject;

		// The explosion prefab must carry an ExplosionDamage component.
		exp.GetComponent<ExplosionDamage>().isRemote = isRemote;

		//grab our emitter and stop it emitting
		ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
		if (emitter) emitter.emit = false;
		
		//detach all children. The emitter is a child and it needs time to live.
		transform.DetachChildren();
		
		Destroy(gameObject);

		//delete all objects to destroy in this case for Hydra this will destroy the missile drum 
		if(objectsToDestroy.Length > 0)
		{
			for(int i=0; i<objectsToDestroy.Length;i++)
				Destroy(objectsToDestroy[i]);
		}
		
	}
}
