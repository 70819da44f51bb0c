using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildMap () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		}
	}
}
