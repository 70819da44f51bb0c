using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildDemo () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		}
	}
}
