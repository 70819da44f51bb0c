using System.Collections.Generic;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static readonly Dictionary<string, GameObject> world = new Dictionary<string, GameObject>();

		/// <summary>A prefab of the match world by name (zombie, bullet, missile, granada, beartrap, ...), built once per start.</summary>
		public static GameObject WorldPrefab (string name) {
			GameObject g;
			if (world.TryGetValue(name, out g) && g != null) return g;
			return world[name] = Prefab(name);
		}
	}
}
