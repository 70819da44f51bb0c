using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildMenu () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		}
	}
}
