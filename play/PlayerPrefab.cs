using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>sc_gamecontrol.playerprefab: the player with its rig and inspector data.</summary>
		public static GameObject PlayerPrefab () {
			return Prefab("player", g => { g.AddComponent<NetworkView>(); g.AddComponent<sc_life>(); });
		}
	}
}
