// The prefabs of the match world that the scripts instantiate, built once per engine start from
// blank placeholders, and the map's vehicle and plane. Names for WorldPrefab(name):
//   zombie (sc_matchcontroller.zumbifab), terra (its ground effect), ragdoll, ground_<item id>
//   (grounditens[id]; itemsrand = the same with itensprob = items.txt's loot column),
//   ammo_<gun id> (an ammo pickup), ammobox (ammoboxprefab), supply (supllyprefab), bag,
//   beartrap, barbwire, explosivething (contructions 0, 1, 2), ghost_beartrap, ghost_barbwire,
//   ghost_explosivething, bullet, missile, granada, flare, and the particles blood, spark, dust
//   (a bullet's std_particle), explosion, headblow.
// Layers as the scripts' masks read them: 8 scenery, 9 players (a zombie sees and reaches a
// player's colliders there; its reach hurts the sc_dmgtaker owner), 10 zombie hit parts, 11 zombie
// bodies (a push reaches them; zombies step around each other), 15 loot, 21 fortifications, 22 ammo
// boxes, 23 loot bags, 2 the placement ghosts.
// No contact solving in the stand-in: bodies that would rest on the ground (zombies, ragdolls,
// thrown things, the vehicle) have no gravity; zombies fall by their own vy.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static readonly Dictionary<string, GameObject> world = new Dictionary<string, GameObject>();
		// The loot bag's own pick: ammo of guns 0-6, bandage, canned food, medkit, flare, grenade (loot weights).
		static readonly string[] bagitems = { "ammo_0", "ammo_1", "ammo_2", "ammo_3", "ammo_4", "ammo_5", "ammo_6", "ground_12", "ground_13", "ground_14", "ground_16", "ground_17" };
		static readonly int[] bagprob = { 8, 4, 3, 3, 2, 1, 1, 10, 10, 4, 6, 4 };

		/// <summary>A prefab of the match world by name (zombie, bullet, missile, granada, beartrap, ...), built once per start.</summary>
		public static GameObject WorldPrefab (string name) {
			GameObject g;
			if (world.TryGetValue(name, out g) && g != null) return g;
			return world[name] = Prefab(name, WorldBuild(name));
		}
		static Transform WorldFab (string name) { return WorldPrefab(name).transform; }

		static Action<GameObject> WorldBuild (string name) {
			switch (name) {
			case "zombie": return Zombie;
			case "ragdoll": return Ragdoll;
			case "terra": return g => { Net(g); g.AddComponent<Animation>().AddClip(new AnimationClip { name = "rise2" }, "rise2"); g.AddComponent<sc_terraanim>(); };
			case "blood": case "spark": case "dust": case "explosion": case "headblow":
				return g => { Net(g); g.AddComponent<ParticleSystem>(); g.AddComponent<sc_timedkillme>().lifetime = 2; };
			case "ammobox": return g => { Loot(g, 22); g.AddComponent<sc_ammocrate>(); };
			case "supply": return g => { Moved(g); sc_suplly s = g.AddComponent<sc_suplly>(); s.bagprefab = WorldFab("bag"); s.height = 4; };
			case "bag": return g => {
				Moved(g);
				Solid(g, 23, new Vector3(0.5f, 0.4f, 0.5f), 0, false);
				sc_thebag b = g.AddComponent<sc_thebag>();
				b.myitemsrand = Array.ConvertAll(bagitems, WorldFab);
				b.myitensprob = (int[])bagprob.Clone();
			};
			case "beartrap": return g => {
				Fort(g);
				Solid(g, 21, new Vector3(0.8f, 0.3f, 0.8f), 0.15f, true);
				g.AddComponent<Animation>().AddClip(new AnimationClip { name = "chop" }, "chop");
				g.AddComponent<sc_beartrap>().bloodpart = WorldFab("blood");
			};
			case "barbwire": return g => {
				Fort(g);
				GameObject wire = Obj("wire", g.transform);
				Solid(wire, 21, new Vector3(2, 1, 0.4f), 0, true);
				sc_barbwire w = wire.AddComponent<sc_barbwire>();
				w.bloodpart = WorldFab("blood");
				w.lifetime = 25;
			};
			case "explosivething": return g => {
				Fort(g);
				Solid(g, 21, new Vector3(0.6f, 1, 0.6f), 0, false);
				sc_life life = g.AddComponent<sc_life>();
				life.quantia = 20;
				g.AddComponent<sc_dmgtaker>().owner = g.transform;
				g.AddComponent<sc_dmg_on_explosion>().target = life;
				g.AddComponent<sc_explosao>().blood_particle = WorldFab("blood");
				sc_explosivething e = g.AddComponent<sc_explosivething>();
				e.exp_part = WorldFab("explosion");
				e.range = 8; e.dano = 500; e.push = 15;
			};
			case "ghost_beartrap": return g => Ghost(g, new Vector3(0.8f, 0.3f, 0.8f));
			case "ghost_barbwire": return g => Ghost(g, new Vector3(2, 1, 0.4f));
			case "ghost_explosivething": return g => Ghost(g, new Vector3(0.6f, 1, 0.6f));
			case "bullet": return g => { Net(g); g.AddComponent<sc_shot>().std_particle = WorldFab("dust"); };
			case "missile": return g => { Net(g); g.AddComponent<SC_MISSILE>(); g.AddComponent<sc_explosao>().blood_particle = WorldFab("blood"); };
			case "granada": return g => {
				Thrown(g);
				sc_granada n = g.AddComponent<sc_granada>();
				n.dano = 300; n.exp_range = 10;
				g.AddComponent<sc_explosao>().blood_particle = WorldFab("blood");
			};
			case "flare": return g => { Thrown(g); g.AddComponent<Light>().range = 15; g.AddComponent<sc_timedkillme>().lifetime = 60; };
			}
			int id;
			if (name.StartsWith("ground_") && int.TryParse(name.Substring(7), out id)) return g => GroundItem(g, id, false);
			if (name.StartsWith("ammo_") && int.TryParse(name.Substring(5), out id)) return g => GroundItem(g, id, true);
			return null;
		}

		/// <summary>Networked, and removed on every peer by killmebuffered.</summary>
		static void Net (GameObject g) {
			g.AddComponent<NetworkView>();
			g.AddComponent<sc_killmebuffered>();
		}

		/// <summary>A networked object that its spawner moves (the spawner turns the sender on) and the other peers follow.</summary>
		static void Moved (GameObject g) {
			Net(g);
			g.AddComponent<sc_updateposition>();
			g.AddComponent<sc_sendpositionupdate>().enabled = false;
		}

		static BoxCollider Solid (GameObject g, int layer, Vector3 size, float up, bool trigger) {
			g.layer = layer;
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size;
			b.center = new Vector3(0, up, 0);
			b.isTrigger = trigger;
			return b;
		}

		/// <summary>What the match counts against its cap of ground items and a player takes by looking at it.</summary>
		static void Loot (GameObject g, int layer) {
			Moved(g);
			g.tag = "grounditem";
			Solid(g, layer, new Vector3(0.5f, 0.4f, 0.5f), 0, false);
		}

		static void GroundItem (GameObject g, int id, bool ammo) {
			Loot(g, 15);
			sc_canbetaken c = g.AddComponent<sc_canbetaken>();
			c.itemid = id;
			// A gun comes with a full magazine (an ammo pickup with none) and its spare rounds (items.txt
			// maxammo and receiverammo); any other item is one.
			c.quant = ammo ? 0 : GameData.Number(id, "maxammo", 1);
			c.ammo = GameData.Number(id, "receiverammo", 1);
			if (ammo) g.AddComponent<sc_ammo>().gunid = id;
		}

		static void Fort (GameObject g) {
			Net(g);
			g.AddComponent<sc_haveowner>();
		}

		/// <summary>A placement ghost: a trigger standing just above where it is put, touching nothing solid.</summary>
		static void Ghost (GameObject g, Vector3 size) {
			Solid(g, 2, size, size.y / 2, true);
			g.AddComponent<Rigidbody>().isKinematic = true;
			g.AddComponent<sc_canplace>();
		}

		/// <summary>Thrown along the look; it slides to a stop (no ground to bounce on) where it lands.</summary>
		static void Thrown (GameObject g) {
			Moved(g);
			Rigidbody r = g.AddComponent<Rigidbody>();
			r.useGravity = false;
			r.drag = 3;
		}

		static Material[] Paints (string name, int n) {
			var m = new Material[n];
			for (int i = 0; i < n; i++) m[i] = new Material { name = name + i };
			return m;
		}

		static Transform Mesh (string name, Transform parent, Vector3 pos) {
			GameObject g = Obj(name, parent, pos);
			g.AddComponent<MeshRenderer>();
			return g.transform;
		}

		static void Ragdoll (GameObject g) {
			g.tag = "bode";
			Rigidbody r = g.AddComponent<Rigidbody>();
			r.useGravity = false;
			r.drag = 2;
			sc_ragdoll d = g.AddComponent<sc_ragdoll>();
			Transform body = Mesh("body", g.transform, new Vector3(0, -0.2f, 0)), head = Mesh("head", g.transform, new Vector3(0, 0.55f, 0));
			d.parts = new[] { body, head };
			d.peles = new[] { head };
			d.camisas = new[] { body };
			d.headmesh = new[] { head };
			d.headpos = head;
			d.bloodfont = Obj("bloodfont", head).AddComponent<ParticleSystem>();
			d.bloodfont.emissionRate = 50;
			d.skincolor = Paints("skin", 3);
			d.camisacolor = Paints("shirt", 4);
		}

		static readonly string[] zombieclips = { "idle", "look", "walkslow", "walkfast", "run", "atackstrong", "fall", "born", "stepback", "hit_right", "hit_left", "stun_fall" };

		static void Zombie (GameObject g) {
			g.tag = "zumbi";
			g.layer = 11;
			g.AddComponent<NetworkView>();
			Rigidbody r = g.AddComponent<Rigidbody>();
			r.useGravity = false;
			r.isKinematic = true;
			CapsuleCollider cap = g.AddComponent<CapsuleCollider>();
			// The pivot stands 1.28 above the ground (where the match puts it); the capsule reaches down to it.
			cap.height = 2;
			cap.radius = 0.35f;
			cap.center = new Vector3(0, -0.25f, 0);
			g.AddComponent<sc_life>().quantia = 100;
			sc_zumbi z = g.AddComponent<sc_zumbi>();
			z.enabled = false;
			g.AddComponent<sc_zumbionlinecontroller>();
			Transform model = Obj("model", g.transform).transform;
			Animation anim = model.gameObject.AddComponent<Animation>();
			foreach (string c in zombieclips) anim.AddClip(new AnimationClip { name = c }, c);
			// Eyes and reach at a player's height: sight runs parallel to the line between the two pivots.
			Transform body = HitPart("body", model, new Vector3(0, -0.2f, 0), new Vector3(0.5f, 1.2f, 0.4f), 0, g.transform);
			Transform head = HitPart("head", model, new Vector3(0, 0.55f, 0), new Vector3(0.3f, 0.3f, 0.3f), 1, g.transform);
			sc_ragdoll rag = WorldPrefab("ragdoll").GetComponent<sc_ragdoll>();
			z.animador = model;
			z.FontCheckGameObject = model.gameObject;
			z.head = head;
			z.headmesh = head;
			z.eyepos = Obj("eyes", head, new Vector3(0, 0, 0.15f)).transform;
			z.armpos = Obj("arm", model, new Vector3(0, 0.3f, 0.3f)).transform;
			z.backpackobject = Obj("backpack", body, new Vector3(0, 0.2f, -0.3f)).transform;
			z.parts = new[] { body, head };
			z.peles = new[] { head };
			z.camisas = new[] { body };
			z.skincolor = rag.skincolor;
			z.camisacolor = rag.camisacolor;
			z.soundsources = new[] { g.AddComponent<AudioSource>() };
			z.sounds = new[] { Clip("zombie_bite"), Clip("zombie_punch") };
			z.stun_anim = new[] { "stepback", "stun_fall" };
			z.stun_move = new[] { -1.5f, 0 };
			z.stun_end = new[] { 80f, 200 };
			// Sight reaches frontsight (behind it backsight) times the player's exposure, halved at night:
			// a standing player is seen across the map from the spawn points, a crouching one much nearer.
			z.frontsight = 240;
			z.backsight = 60;
			z.cur_anim = "born";
			z.terrafab = WorldFab("terra");
			z.ragdoll = rag.transform;
			z.headblowpart = WorldFab("headblow");
		}

		/// <summary>A part of the zombie that bullets hit (layer 10): skin on it, its owner and part id (1 head).</summary>
		static Transform HitPart (string name, Transform parent, Vector3 pos, Vector3 size, int id, Transform owner) {
			Transform t = Mesh(name, parent, pos);
			Solid(t.gameObject, 10, size, 0, false);
			sc_dmgtaker d = t.gameObject.AddComponent<sc_dmgtaker>();
			d.owner = owner;
			d.partid = id;
			t.gameObject.AddComponent<sc_particula>().prefab = WorldFab("blood");
			return t;
		}

		/// <summary>What the map holds for the world beside the match's own objects (vehicle, plane, ...); called by BuildMap.</summary>
		public static void BuildWorldExtras () {
			GameObject car = Obj("vehicle", null, new Vector3(20, 0.6f, -20));
			Rigidbody r = car.AddComponent<Rigidbody>();
			r.useGravity = false;
			r.drag = 1;
			car.AddComponent<BoxCollider>().size = new Vector3(3, 0.6f, 1.8f);
			sc_vehicle v = car.AddComponent<sc_vehicle>();
			car.AddComponent<sc_veicle_control>();
			v.wheels = new Transform[4];
			for (int i = 0; i < 4; i++) {
				GameObject w = Obj("wheel" + i, car.transform, new Vector3(i < 2 ? 1.2f : -1.2f, 0, i % 2 == 0 ? 0.9f : -0.9f));
				sc_wheel sw = w.AddComponent<sc_wheel>();
				sw.motorized = i < 2;
				sw.motorforce = 300;
				GameObject roda = Obj("roda", w.transform, new Vector3(0, -0.3f, 0));
				roda.AddComponent<SphereCollider>().radius = 0.4f;
				roda.AddComponent<sc_roda>();
				sw.thewheel = roda.transform;
				v.wheels[i] = w.transform;
			}

			GameObject plane = Obj("plane", null, new Vector3(0, 60, -150));
			plane.AddComponent<Rigidbody>();
			plane.AddComponent<BoxCollider>().size = new Vector3(8, 1, 6);
			sc_plane p = plane.AddComponent<sc_plane>();
			p.wingpos = Obj("wing", plane.transform).transform;
			p.lemepos = Obj("leme", plane.transform, new Vector3(0, 0.5f, -3)).transform;
			p.flap = new[] { Obj("flapL", plane.transform, new Vector3(-4, 0, 0)).transform, Obj("flapR", plane.transform, new Vector3(4, 0, 0)).transform, Obj("elevator", plane.transform, new Vector3(0, 0, -3)).transform };
			p.flapstr = new[] { 1f, -1f, 1f };
			p.flapcontrol = new[] { "PlaneRot", "PlaneRot", "PlanePitch" };
			p.startimpulse = new Vector3(0, 0, 50);
			p.controlled = true;
			p.jetstr = 20;
			// Launchers under the wings, turned so that a missile's flying axis (x) points ahead.
			p.missile = new[] { Obj("launcherL", plane.transform, new Vector3(-2, -0.5f, 0.5f)).transform, Obj("launcherR", plane.transform, new Vector3(2, -0.5f, 0.5f)).transform };
			foreach (Transform t in p.missile) t.localEulerAngles = new Vector3(0, -90, 0);
			p.missilefab = new[] { WorldPrefab("missile"), WorldPrefab("missile") };
			p.missilecontrol = "Fire1";
			p.mdano = 200; p.mexp_range = 8; p.mpush = 10; p.mspeed = 80;
		}
	}
}
