// Scenes "SP" and "SP2": a single-player level. The player (PlayerDamageSolo, FPScontroller,
// WeaponPickUp; its camera holds the weapon camera and WeaponManager with the weapons), "ngui"
// (nguiskript, novyNguiSkript and the NGUI widgets: HUD labels, the weapon wheel with its locks, the
// pause panels; each button records what it is wired to, see NguiButton), sbirani with sixteen star
// places, the pickups, the triggers and "gameType".
// The player starts at 0,0,0 facing +z and walks 0.1 a frame on the Horizontal/Vertical axes:
//   ahead (Vertical 1): the star places, x 0, z 3, 5 ... 33 (15 of them get a star);
//   right (Horizontal 1): the "strela" trigger at x 4;
//   left (Horizontal -1): the bomb zone at x -4, the "DeadTrigger" at x -12;
//   behind (Vertical -1): the "baseball_bat" pickup at z -4, "m16" (F picks it up) at z -8, ak47
//   ammo at z -12.
using System.Collections.Generic;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		// The wheel's buttons gun1..gun9 take WeaponManager index 8, 6, 4, 7, 0, 5, 1, 3, 2
		// (nguiskript); these are the weapons at index 0..8, then one that is only picked up.
		static readonly string[] spWeapons = { "Usp45", "barret-50", "aa-12", "mp5sub", "ak47", "m4", "G36", "GLOCKGUN", "rpg7", "m16" };
		static readonly int[] wheelIndex = { 8, 6, 4, 7, 0, 5, 1, 3, 2 };

		static void BuildLevel (string name) {
			BoxCollider ground = Obj("ground").AddComponent<BoxCollider>();
			ground.size = new Vector3(200, 1, 200);
			ground.center = new Vector3(0, -0.5f, 0);
			Obj("gameType").AddComponent<gametype>().tag = "gameType";

			// The NGUI root: nguiskript moves it far away in Start, out of the world.
			GameObject ui = Obj("ngui");
			nguiskript ngui = ui.AddComponent<nguiskript>();
			novyNguiSkript novy = ui.AddComponent<novyNguiSkript>();
			ngui.helspeSkript = ui.AddComponent<helperSkript>();
			ngui.penize = ui.AddComponent<AudioSource>();
			ngui.penize.clip = Clip("money");
			GameObject Panel (string n, string text, bool active, Transform parent = null) {
				GameObject g = Obj(n, parent ?? ui.transform);
				if (text != null) NguiLabel(g, text);
				g.SetActive(active);
				return g;
			}
			UILabel life = NguiLabel(Panel("life", null, true), "100");
			UILabel time = NguiLabel(Panel("time", null, true), "");
			UILabel stars = NguiLabel(Panel("stars", null, true), "");
			UILabel ammo = NguiLabel(Panel("ammo", null, true), "");
			GameObject start = Panel("start", null, true);
			GameObject crosshair = Panel("crosshair", "+", true);
			GameObject blood = Panel("blood", "blood", false);
			GameObject pauseMenu = Panel("pauseMenu", "PAUSED", false);
			GameObject fire = Wire(Wire(Panel("fireButton", "FIRE", true), ui, "shootStart"), ui, "shootEnd");
			GameObject aim = Wire(Panel("aimButton", "AIM", true), ui, "aim"), wheelButton = Wire(Panel("wheelButton", "WEAPONS", true), ui, "koleckoSeZbranema");
			GameObject pauseButtons = Panel("pauseButtons", null, true, pauseMenu.transform), graphicsPanel = Panel("graphicsPanel", null, false, pauseMenu.transform);
			Wire(Panel("resumeButton", "RESUME", true, pauseButtons.transform), ui, "pause");
			Wire(Panel("graphicsButton", "GRAPHICS", true, pauseButtons.transform), ui, "graphics");
			Wire(Panel("mainMenuButton", "MAIN MENU", true, pauseButtons.transform), ui, "toMainMenu");
			foreach (string q in new[] { "normal", "high", "impressive", "ultra" }) Wire(Panel(q + "Button", q.ToUpper(), true, graphicsPanel.transform), ui, q);
			ngui.pauuza = new[] { pauseMenu, Panel("pauseExtra", null, false), fire, aim, wheelButton, pauseButtons, graphicsPanel, Panel("joystick", "MOVE", true) };
			ngui.kolo = Panel("wheel", "WEAPON WHEEL", false);
			ngui.tlacitkaKolo = new GameObject[9];
			ngui.zamky = new GameObject[9];
			for (int i = 0; i < 9; i++) {
				ngui.tlacitkaKolo[i] = Wire(Panel("slot" + (i + 1), "gun" + (i + 1) + " " + spWeapons[wheelIndex[i]], true, ngui.kolo.transform), ui, "gun" + (i + 1));
				// Slot 1 is always open; nguiskript unlocks the others from PlayerPrefs.
				ngui.tlacitkaKolo[i].AddComponent<BoxCollider>().enabled = i == 0;
				ngui.zamky[i] = Panel("lock" + (i + 1), "locked", i != 0, ngui.tlacitkaKolo[i].transform);
			}

			GameObject player = Obj("Player");
			player.tag = "Player";
			player.layer = 2;
			Rigidbody body = player.AddComponent<Rigidbody>();
			body.isKinematic = true;
			body.useGravity = false;
			CapsuleCollider capsule = player.AddComponent<CapsuleCollider>();
			capsule.center = new Vector3(0, 1, 0);
			GameObject head = Obj("head", player.transform, new Vector3(0, 1.7f, 0));
			head.layer = 2;
			head.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);

			GameObject cam = Obj("Main Camera", player.transform, new Vector3(0, 1.6f, 0));
			cam.tag = "MainCamera";
			cam.AddComponent<AudioListener>();
			Camera weaponCam = Obj("WeaponCamera", cam.transform).AddComponent<Camera>();
			weaponCam.fieldOfView = 50;
			GameObject weapons = Obj("Weapons", cam.transform, new Vector3(0.3f, -0.3f, 0.5f));
			weapons.AddComponent<AudioSource>();
			WeaponManager manager = weapons.AddComponent<WeaponManager>();
			manager.takeInAudio = Clip("takein");
			manager.naboje = ammo;
			manager.kamery = new[] { cam.AddComponent<Camera>(), weaponCam };
			manager.nguig = ngui;
			manager.novyngui = novy;
			manager.allWeapons = new List<WeaponScript>();
			GameObject scope = Panel("scope", "SCOPE", false);
			for (int i = 0; i < spWeapons.Length; i++) {
				WeaponScript w = SpWeapon(spWeapons[i], weapons.transform, i, crosshair, scope);
				if (i < 9) manager.allWeapons.Add(w);
			}
			ngui.managerZbrani = manager;

			PlayerDamageSolo pds = player.AddComponent<PlayerDamageSolo>();
			pds.zdrojZvuku = player.AddComponent<AudioSource>();
			pds.klipy = new[] { Clip("pickup") };
			pds.hitBoxes.Add(new PlayerDamageSolo.HitBoxes(capsule, 40));
			pds.hitBoxes.Add(new PlayerDamageSolo.HitBoxes(head.GetComponent<BoxCollider>(), 100));
			pds.zivoty = life;
			pds.casLabel = time;
			pds.labelProHvezdy = stars;
			pds.zacatek = start;
			pds.labelNazacatku = NguiLabel(start, "");
			pds.ButtonBomba = Wire(Panel("bombButton", "ACTIVATE BOMB", false), player, "aktivovatBombu");
			pds.UI_objekty = new[] { fire, aim, wheelButton, Panel("deadScreen", "YOU ARE DEAD", false) };
			pds.koneccc = Panel("timeUp", "TIME IS UP", false);
			pds.koneccc2 = Panel("levelEnd", "LEVEL END", false);
			pds.spritee = blood.AddComponent<TweenAlpha>();
			pds.ngui = ngui;
			pds.novyngui = novy;
			pds.typnepratel = new[] { Obj("enemiesStarLevel"), Obj("enemiesKillLevel") };
			player.AddComponent<FPScontroller>();

			WeaponPickUp pickUp = player.AddComponent<WeaponPickUp>();
			pickUp.weapManager = manager;
			pickUp.guiStyle = new GUISkin();
			pickUp.spawnObject = Obj("throwPoint", cam.transform, new Vector3(0, 0, 1)).transform;
			foreach (string w in spWeapons) pickUp.weapons.Add(Prefab(w, g => WeaponItemBox(g)));

			sbirani sb = Obj("starPlaces").AddComponent<sbirani>();
			sb.mista = new GameObject[16];
			for (int i = 0; i < 16; i++) sb.mista[i] = Obj("place" + (i + 1), sb.transform, new Vector3(0, 0.5f, 3 + 2 * i));
			sb.hvezda = Prefab("star", g => {
				g.tag = "HVEZDA";
				g.AddComponent<BoxCollider>().isTrigger = true;
				g.AddComponent<MeshRenderer>();
				g.AddComponent<AudioSource>().clip = Clip("star");
			});

			Zone("strela", "strela", new Vector3(4, 0.5f, 0), Vector3.one);
			Zone("DeadTrigger", "DeadTrigger", new Vector3(-12, 0.5f, 0), new Vector3(2, 1, 2));
			Zone("bombZone", "bomb", new Vector3(-4, 0.5f, 0), new Vector3(2, 1, 2)).AddComponent<bomba>();
			Zone("baseball_bat", "zbran", new Vector3(0, 0.5f, -4), Vector3.one);
			WeaponItemBox(Obj("m16", null, new Vector3(0, 0.5f, -8)));
			WeaponItemBox(Obj("ak47", null, new Vector3(0, 0.5f, -12)));
		}

		/// <summary>A weapon under WeaponManager: WeaponScript, its animation and a label while in hand.
		/// Its zoom code for zmenKameruAim is its index; barret-50 is the sniper, rpg7 the launcher.</summary>
		static WeaponScript SpWeapon (string name, Transform manager, int index, GameObject crosshair, GameObject scope) {
			GameObject g = Obj(name, manager);
			g.AddComponent<Animation>();
			WeaponScript w = g.AddComponent<WeaponScript>();
			w.weaponName = name;
			w.aimKod = index;
			NguiLabel(g, "in hand");
			WeaponScript.Zasobnik z = w.machineGun;
			if (name == "aa-12") { w.GunType = WeaponScript.gunType.SHOTGUN; z = w.ShotGun; z.pellets = 6; z.spread = 0.05f; z.damage = 12; }
			if (name == "Usp45" || name == "GLOCKGUN" || name == "aa-12") { z.bulletsPerClip = z.bulletsLeft = 12; z.clips = 36; z.fireRate = 0.2f; z.reloadTime = 1.5f; }
			// Two clips in reserve, so the ak47 ammo on the ground can be picked up.
			if (name == "ak47") z.clips = 60;
			if (name == "rpg7") {
				w.GunType = WeaponScript.gunType.GRENADE_LAUNCHER;
				w.grenadeLauncher.spawnPoint = Obj("muzzle", g.transform, new Vector3(0, 0, 1)).transform;
				w.grenadeLauncher.projectile = Prefab("rocket", r => {
					r.AddComponent<Rigidbody>();
					r.AddComponent<SphereCollider>().radius = 0.1f;
					Projectile p = r.AddComponent<Projectile>();
					p.objectsToDestroy = new GameObject[0];
					p.explosion = Prefab("explosion", e => e.AddComponent<ExplosionDamage>());
				});
			}
			if (name == "barret-50") {
				z.bulletsPerClip = z.bulletsLeft = 5; z.clips = 15; z.fireRate = 1; z.damage = 100;
				g.AddComponent<SniperAnimation>();
				SniperScope s = g.AddComponent<SniperScope>();
				s.scopeTexture = Tex("scope");
				s.objectsToDeactivate = new[] { crosshair };
				s.sprite = scope;
			} else g.AddComponent<WeaponAnimation>();
			return w;
		}

		/// <summary>A weapon on the ground that WeaponPickUp takes with F (WeaponItem, a trigger).</summary>
		static void WeaponItemBox (GameObject g) {
			g.AddComponent<BoxCollider>().isTrigger = true;
			Rigidbody r = g.AddComponent<Rigidbody>();
			r.useGravity = false;
			r.drag = 10;
			g.AddComponent<WeaponItem>();
		}

		/// <summary>A tagged trigger box that the player walks into.</summary>
		static GameObject Zone (string name, string tag, Vector3 pos, Vector3 size) {
			GameObject g = Obj(name, null, pos);
			g.tag = tag;
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = size;
			return g;
		}
	}
}
