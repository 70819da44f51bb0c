using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>sc_gamecontrol.spawnerprefab: one per connected player.</summary>
		public static GameObject SpawnerPrefab () {
			return Prefab("spawner", g => { g.AddComponent<NetworkView>(); g.AddComponent<sc_spawner>(); });
		}

		/// <summary>sc_gamecontrol.matchcontrollerprefab, with its inspector data.</summary>
		public static GameObject MatchControllerPrefab () {
			return Prefab("matchcontroller", g => { g.AddComponent<NetworkView>(); g.AddComponent<sc_matchcontroller>(); });
		}

		/// <summary>sc_gamecontrol.matchdataprefab, with its arrays at the sizes the code indexes.</summary>
		public static GameObject MatchDataPrefab () {
			return Prefab("matchdata", g => { g.AddComponent<NetworkView>(); g.AddComponent<sc_matchdata>(); });
		}
	}
}
