// What the map holds for trying out the player, north of the player spawn: a wall to grab and
// climb, a low wall to vault, a ladder (layer 27) up to a platform, ground items (layer 15), an ammo
// crate (layer 22) and a loot bag (layer 23), made from the world's prefabs.
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>Called by BuildMap.</summary>
		public static void BuildPlayerTryouts () {
			// A standing player's pivot is 1.16 up: a jump holding Interact grabs a 1.5 m top well
			// enough to climb it; a sprint holding Interact vaults a 1 m wall.
			Block("climbwall", new Vector3(0, 0.75f, 14), new Vector3(4, 1.5f, 3));
			Block("vaultwall", new Vector3(6, 0.5f, 13), new Vector3(3, 1, 0.4f));
			// The ladder faces +z (it is taken from its front, -z); the platform behind it is its top.
			Block("ladderplatform", new Vector3(-6, 2, 14.6f), new Vector3(3, 4, 3));
			GameObject ladder = Obj("ladder", null, new Vector3(-6, 2, 13));
			ladder.layer = 27;
			ladder.AddComponent<BoxCollider>().size = new Vector3(1, 4, 0.2f);

			// A grenade, a medkit and pistol ammo on the ground, an ammo crate and a loot bag.
			string[] loot = { "ground_17", "ground_14", "ammo_0", "ammobox", "bag" };
			for (int i = 0; i < loot.Length; i++) Object.Instantiate(WorldPrefab(loot[i]), new Vector3(-4 + 2 * i, 0.2f, 9), Quaternion.identity);
		}

		static void Block (string name, Vector3 pos, Vector3 size) {
			GameObject b = Obj(name, null, pos);
			b.layer = 8;
			b.AddComponent<BoxCollider>().size = size;
		}
	}
}
