using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildLevel (string name) {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		}
	}
}
