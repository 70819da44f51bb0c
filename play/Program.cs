// The start: does the engine's part for the game scripts. It registers the scenes, loads the
// first one (or the one named on the command line), runs the frame loop and takes typed
// commands, one a line, printing what the game draws.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Play {
	public static class Program {
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		public static int Main (string[] args) {
			Start(args.Length > 0 ? args[0] : null);
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
			Network.Disconnect();
			return 0;
		}

		/// <summary>A fresh engine with every scene registered and the first (or named) one loaded.</summary>
		public static void Start (string scene) {
			Engine.Reset();
			Scenes.Register();
			int level = scene == null ? 0 : Engine.SceneIndex(scene);
			if (level < 0) throw new ArgumentException("No scene " + scene + "; scenes: " + string.Join(", ", Engine.SceneNames()));
			Engine.LoadNow(level, false);
		}

		public static void Frames (int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Step(); }

		/// <summary>One typed command. Clicks, typing, key presses and sends run one frame.</summary>
		public static void Command (string line) {
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			string rest = line.Trim().Substring(w[0].Length).Trim();
			TextWriter o = Engine.output;
			switch (w[0]) {
			case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
			case "gui": foreach (GuiCall c in GUI.lastFrame) o.WriteLine(c); break;
			case "click":
				float x, y;
				if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, inv, out x) && float.TryParse(w[2], NumberStyles.Float, inv, out y)) GUI.ClickAt(x, y);
				else GUI.Click(rest);
				Acted();
				break;
			case "type": GUI.Type(F(w[1]), F(w[2]), Tail(line, 3)); Acted(); break;
			case "set": GUI.Set(F(w[1]), F(w[2]), F(w[3])); Acted(); break;
			case "press": Input.Press(rest); Frames(1); break;
			case "hold": Input.Hold(rest); break;
			case "release": Input.Release(rest); Frames(1); break;
			case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), F(w[w.Length - 1]), false); break;
			case "mouse": Input.mousePosition = new Vector3(F(w[1]), Screen.height - F(w[2]), 0); Frames(1); break;
			case "send": Send(w); Frames(1); break;
			case "scene": foreach (GameObject g in Engine.Roots()) Print(g.transform, 0); break;
			case "quit": Engine.quit = true; break;
			default: o.WriteLine("unknown command: " + w[0]); break;
			}
		}

		static float F (string s) { return float.Parse(s, inv); }
		static string Tail (string line, int words) {
			string s = line.Trim();
			for (int i = 0; i < words; i++) s = s.Substring(s.IndexOf(' ') + 1).TrimStart();
			return s;
		}

		static void Acted () {
			Frames(1);
			if (GUI.Pending) { Engine.output.WriteLine("nothing on screen takes that"); Frames(1); }
		}

		/// <summary>Stands for an NGUI button wired to a method: send OBJECT METHOD [ARG]. Refused when the
		/// method has buttons and none can be clicked; a method with no button is called as it is.</summary>
		static void Send (string[] w) {
			var all = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject);
			GameObject g = all.FirstOrDefault(x => x.name == w[1]);
			if (g == null) { Engine.output.WriteLine("no object " + w[1]); return; }
			object arg = null;
			if (w.Length > 3) {
				int i; float f;
				if (int.TryParse(w[3], NumberStyles.Integer, inv, out i)) arg = i;
				else if (float.TryParse(w[3], NumberStyles.Float, inv, out f)) arg = f;
				else arg = string.Join(" ", w.Skip(3));
			}
			var buttons = all.SelectMany(x => x.GetComponents<Scenes.NguiButton>()).Where(b => b.target == g && b.method == w[2] && (b.argument == null || b.argument.Equals(arg))).ToList();
			if (buttons.Count > 0 && !buttons.Any(b => b.Clickable)) { Engine.output.WriteLine("the button for " + w[2] + " can't be clicked"); return; }
			g.SendMessage(w[2], arg);
		}

		static void Print (Transform t, int depth) {
			GameObject g = t.gameObject;
			Engine.output.WriteLine(new string(' ', depth * 2) + g.name + (g.tag != "Untagged" ? " [" + g.tag + "]" : "") + " " + t.position + " rot " + t.eulerAngles + (g.activeSelf ? "" : " (inactive)"));
			foreach (Transform c in t) Print(c, depth + 1);
		}
	}
}
