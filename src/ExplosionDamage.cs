using UnityEngine;

/// <summary>
/// On a Projectile's explosion. When it appears, everything with a collider within radius gets the
/// "Damage" message (as from a bullet), falling from damage at the centre to 0 at the edge. A remote
/// copy (isRemote) only shows the explosion. Projectile sets isRemote right after creating it, so
/// the damage is dealt in Start.
/// </summary>
public class ExplosionDamage : MonoBehaviour {
	[HideInInspector]
	public bool isRemote;
	public float radius = 5f;
	public float damage = 100f;

	void Start () {
		if (isRemote) return;
		Collider[] zasazene = Physics.OverlapSphere(transform.position, radius);
		for (int i = 0; i < zasazene.Length; i++) {
			float vzdalenost = Vector3.Distance(transform.position, zasazene[i].transform.position);
			int zraneni = (int)(damage * (1f - vzdalenost / radius));
			if (zraneni > 0) zasazene[i].gameObject.SendMessage("Damage", zraneni, SendMessageOptions.DontRequireReceiver);
		}
	}
}
