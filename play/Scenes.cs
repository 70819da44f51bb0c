// The scenes that the engine would load from the build, registered in build order, and the small
// helpers the scene builders share. No scene or art is written: objects are built in code from
// blank placeholders with the components and inspector values the scripts read.
using System;
using System.IO;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		public static void Register () {
			Engine.AddScene("start", BuildStart);
			Engine.AddScene("map", BuildMap);
			Engine.AddScene("menu", BuildMenu);
			Engine.AddScene("SP", () => BuildLevel("SP"));
			Engine.AddScene("SP2", () => BuildLevel("SP2"));
			Engine.AddScene("demo", BuildDemo);
		}

		/// <summary>A game object under a parent (or at the root) at a local position.</summary>
		public static GameObject Obj (string name, Transform parent = null, Vector3? pos = null) {
			var g = new GameObject(name);
			if (parent != null) g.transform.SetParent(parent, false);
			if (pos.HasValue) g.transform.localPosition = pos.Value;
			return g;
		}

		/// <summary>A blank placeholder texture (missing art).</summary>
		public static Texture2D Tex (string name, int w = 64, int h = 64) { return new Texture2D(w, h) { name = name }; }

		/// <summary>A blank placeholder sound (missing art).</summary>
		public static AudioClip Clip (string name, float length = 0.5f) { return new AudioClip { name = name, length = length }; }

		/// <summary>A prefab: built like a scene object, then kept out of the scene.</summary>
		public static GameObject Prefab (string name, Action<GameObject> build = null) {
			GameObject g = new GameObject(name);
			if (build != null) build(g);
			return Engine.MakePrefab(g);
		}

		/// <summary>A file that ships with the game (src/Data), copied beside play.</summary>
		public static string DataFile (string name) {
			string p = Path.Combine(AppContext.BaseDirectory, "Data", name);
			return File.Exists(p) ? p : Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "src", "Data", name);
		}
	}
}
