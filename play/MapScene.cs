using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>Scene 1 "map": what the match code finds in it. The camera is sc_gamecontrol's own (kept across loads).</summary>
		static void BuildMap () {
			GameObject ground = Obj("Terrain");
			ground.layer = 8;
			Terrain terrain = ground.AddComponent<Terrain>();
			BoxCollider box = ground.AddComponent<BoxCollider>();
			box.size = new Vector3(500, 1, 500);
			box.center = new Vector3(0, -0.5f, 0);

			GameObject time = Obj("timecontrol");
			time.AddComponent<NetworkView>();
			sc_timecontrol tc = time.AddComponent<sc_timecontrol>();
			tc.sol45 = Sun("sol45", time.transform, new Vector3(45, 30, 0));
			tc.solalt = Sun("solalt", time.transform, new Vector3(80, 0, 0));
			// One skybox asset in the engine: the boot scene's, shared with sc_gamecontrol.
			tc.skymaterial = RenderSettings.skybox ?? new Material { name = "sky" };
			tc.ALday = new Color(0.6f, 0.6f, 0.6f);
			tc.ALnight = new Color(0.08f, 0.08f, 0.12f);

			GameObject scene = Obj("scenecontrol");
			sc_scenecontroller sc = scene.AddComponent<sc_scenecontroller>();
			sc.observator = Obj("observator", scene.transform, new Vector3(0, 40, -60)).transform;
			// At the height a standing player's pivot has above the ground (1.16).
			GameObject spawn = Obj("playerspawn", scene.transform, new Vector3(0, 1.16f, 0));
			spawn.AddComponent<sc_playerspawn>();
			spawn.transform.localScale = new Vector3(16, 1, 16);
			sc.playerspawn = spawn.transform;
			sc.timecontroler = tc;
			sc.terrain_obj = terrain;

			// Zombie spawn points (also the supply drop points) at the edges, item spawn points nearer
			// the middle: the match picks a random point inside each one's x/z scale.
			for (int i = 0; i < 4; i++) {
				float x = i % 2 == 0 ? -1 : 1, z = i < 2 ? -1 : 1;
				GameObject zs = Obj("zombiespawn" + i, null, new Vector3(70 * x, 0, 70 * z));
				zs.tag = "zombiespawn";
				zs.transform.localScale = new Vector3(12, 1, 12);
				GameObject its = Obj("itemspawn" + i, null, new Vector3(25 * x, 0, 25 * z));
				its.tag = "itemspawn";
				its.AddComponent<sc_itemspawn>();
				its.transform.localScale = new Vector3(10, 1, 10);
			}
			BuildWorldExtras();
			BuildPlayerTryouts();
		}

		static Light Sun (string name, Transform parent, Vector3 angles) {
			GameObject g = Obj(name, parent);
			g.transform.localEulerAngles = angles;
			Light l = g.AddComponent<Light>();
			l.type = LightType.Directional;
			return l;
		}
	}
}
