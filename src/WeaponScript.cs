using UnityEngine;
using System.Collections;

/// <summary>
/// One gun under WeaponManager (the weapon object is a child of the manager). While it is selected
/// it fires as long as the fire button is held, spends the ammo of its GunType, reloads from the
/// reserve when the clip is empty and aims through the manager's cameras. It sends takeIn,
/// takeOut, Fire and Reloading to the animation script on its object.
/// </summary>
public class WeaponScript : MonoBehaviour {
	public string weaponName;
	public enum gunType {MACHINE_GUN, GRENADE_LAUNCHER, SHOTGUN};
	public gunType GunType;

	/// <summary>
	/// Ammo and shot of a machine gun or shotgun. clips is the reserve in bullets, not in clips,
	/// as WeaponPickUp counts it; bulletsLeft is what the clip holds. A shotgun fires several
	/// pellets per shell.
	/// </summary>
	[System.Serializable]
	public class Zasobnik {
		public int bulletsPerClip = 30;
		public int bulletsLeft = 30;
		public int clips = 90;
		public float fireRate = 0.1f;
		public float reloadTime = 2f;
		public float range = 100f;
		public int damage = 20;
		public int pellets = 1;
		public float spread = 0f;
	}

	/// <summary>
	/// ammoCount grenades; each shot fires a projectile (a Rigidbody with Projectile) from spawnPoint,
	/// then the next one is loaded for reloadTime.
	/// </summary>
	[System.Serializable]
	public class Granatomet {
		public int ammoCount = 3;
		public GameObject projectile;
		public Transform spawnPoint;
		public float initialSpeed = 20f;
		public float reloadTime = 2f;
	}

	public Zasobnik machineGun = new Zasobnik();
	public Zasobnik ShotGun = new Zasobnik();
	public Granatomet grenadeLauncher = new Granatomet();
	// The code WeaponManager.zmenKameruAim zooms by for this gun (99 keeps the normal view).
	public int aimKod = 99;
	// Layers bullets hit: all but Ignore Raycast (2), where the player's own colliders belong.
	public LayerMask mask = Physics.DefaultRaycastLayers;
	[HideInInspector]
	public bool aimed;

	private WeaponManager manager;
	private bool vybrana;
	private bool nabiji;
	private float dalsiVystrel;

	void Awake () {
		manager = transform.parent.GetComponent<WeaponManager>();
	}

	public void selectWeapon () {
		vybrana = true;
		// A reload cut off by putting the weapon away never finished, so it is dropped here.
		nabiji = false;
		SendMessage("takeIn", SendMessageOptions.DontRequireReceiver);
		ukazNaboje();
	}

	public void deselectWeapon () {
		vybrana = false;
		if (aimed) {
			aimed = false;
			manager.backToNormal();
		}
		SendMessage("takeOut", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Machine gun and shotgun show "in clip/reserve", the grenade launcher its grenades.
	/// </summary>
	public void ukazNaboje () {
		if (GunType == gunType.GRENADE_LAUNCHER) {
			manager.naboje.text = grenadeLauncher.ammoCount.ToString();
		} else {
			manager.naboje.text = zasobnik().bulletsLeft + "/" + zasobnik().clips;
		}
	}

	void Update () {
		if (!vybrana) return;
		// nguiskript's aim button sets "aim" to 1 on each press; the weapon takes the press and
		// toggles between its zoom and the normal view.
		if (PlayerPrefs.GetInt("aim") == 1) {
			PlayerPrefs.SetInt("aim", 0);
			aimed = !aimed;
			if (aimed) manager.zmenKameruAim(aimKod);
			else manager.backToNormal();
		}
		if (nabiji) return;
		if (GunType != gunType.GRENADE_LAUNCHER && zasobnik().bulletsLeft == 0 && zasobnik().clips > 0) {
			StartCoroutine(prebit(zasobnik().reloadTime, zasobnik()));
			return;
		}
		if (!strili() || Time.time < dalsiVystrel) return;
		if (GunType == gunType.GRENADE_LAUNCHER) vystrelGranat();
		else vystrel(zasobnik());
	}

	Zasobnik zasobnik () {
		if (GunType == gunType.SHOTGUN) return ShotGun;
		return machineGun;
	}

	/// <summary>
	/// Fire is held through PlayerPrefs "shoot" in single player and helperSkript.shoot online,
	/// both set by nguiskript's fire button.
	/// </summary>
	bool strili () {
		if (PlayerPrefs.GetInt("single") == 1) return PlayerPrefs.GetInt("shoot") == 1;
		return manager.nguig.helspeSkript.shoot;
	}

	/// <summary>
	/// One bullet or shell from the clip; each pellet is a ray from the main camera, and what it
	/// hits gets the "Damage" message with the gun's damage.
	/// </summary>
	void vystrel (Zasobnik z) {
		if (z.bulletsLeft == 0) return;
		z.bulletsLeft--;
		dalsiVystrel = Time.time + z.fireRate;
		SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
		Transform kamera = manager.kamery[0].transform;
		for (int i = 0; i < z.pellets; i++) {
			Vector3 smer = kamera.forward + kamera.right * Random.Range(-z.spread, z.spread) + kamera.up * Random.Range(-z.spread, z.spread);
			RaycastHit hit;
			if (Physics.Raycast(kamera.position, smer, out hit, z.range, mask)) {
				hit.collider.gameObject.SendMessage("Damage", z.damage, SendMessageOptions.DontRequireReceiver);
			}
		}
		ukazNaboje();
	}

	void vystrelGranat () {
		if (grenadeLauncher.ammoCount == 0) return;
		grenadeLauncher.ammoCount--;
		SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
		Transform spawn = grenadeLauncher.spawnPoint;
		GameObject granat = Instantiate(grenadeLauncher.projectile, spawn.position, spawn.rotation) as GameObject;
		granat.GetComponent<Rigidbody>().velocity = spawn.forward * grenadeLauncher.initialSpeed;
		ukazNaboje();
		if (grenadeLauncher.ammoCount > 0) StartCoroutine(prebit(grenadeLauncher.reloadTime, null));
	}

	/// <summary>
	/// Plays the reload for reloadTime, then fills the clip from the reserve (z is null for the
	/// grenade launcher, whose reload only loads the next grenade).
	/// </summary>
	IEnumerator prebit (float reloadTime, Zasobnik z) {
		nabiji = true;
		SendMessage("Reloading", reloadTime, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(reloadTime);
		if (z != null) {
			int pocet = Mathf.Min(z.bulletsPerClip - z.bulletsLeft, z.clips);
			z.bulletsLeft += pocet;
			z.clips -= pocet;
		}
		nabiji = false;
		ukazNaboje();
	}
}
