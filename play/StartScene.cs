using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildStart () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		}
	}
}
