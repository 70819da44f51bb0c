// The game data the inspector held, loaded from src/Data: the language packs (one phrase a line,
// line N+1 is frase[N]) and the item list (tab-separated; the header names the columns). Each item
// gets a blank prefab with the component its `component` column names, its fields set from the
// `fields` column: name=value;... where `@name` is a world prefab, `a,b` fills an array and
// `ref.field` sets a field on the prefab (or a part of it) that the item's `ref` field points at.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Play {
	public static class GameData {
		/// <summary>sc_gamecontrol.language: Portuguese at 0, English at 1 (languageset starts at 1 and the game opens in English).</summary>
		public static sc_linguajar[] Languages () { return new[] { Language("pt"), Language("en") }; }

		static sc_linguajar Language (string code) {
			return new sc_linguajar { flag = Scenes.Tex("flag_" + code, 32, 32), frase = File.ReadAllLines(Scenes.DataFile("lang_" + code + ".txt")) };
		}

		static string[][] rows;
		/// <summary>items.txt's rows (the header left out) split into columns, read once.</summary>
		public static string[][] Rows () {
			return rows ?? (rows = File.ReadAllLines(Scenes.DataFile("items.txt")).Skip(1).Where(l => l.Trim() != "").Select(l => l.Split('\t')).ToArray());
		}

		/// <summary>A number from an item's fields column, or the default where the item has no such field.</summary>
		public static int Number (int id, string field, int otherwise) {
			string[] c = Rows().First(r => int.Parse(r[0]) == id);
			string pair = (c.Length > 7 ? c[7] : "").Split(';').FirstOrDefault(p => p.StartsWith(field + "="));
			return pair == null ? otherwise : int.Parse(pair.Substring(field.Length + 1), CultureInfo.InvariantCulture);
		}

		/// <summary>sc_gamecontrol.itemlist, indexed by the id column.</summary>
		public static sc_item[] Items () {
			string[][] lines = Rows();
			var items = new sc_item[lines.Length];
			foreach (string[] c in lines) {
				int id = int.Parse(c[0]);
				items[id] = new sc_item { nome = c[1], tipo = int.Parse(c[2]), price = int.Parse(c[3]), sellprice = int.Parse(c[4]),
					sprite = Scenes.Tex("sprite_" + c[1], 96, 33), prefab = Scenes.Prefab(c[1], g => Build(g, c[6], c.Length > 7 ? c[7] : "")).transform };
			}
			return items;
		}

		static void Build (GameObject g, string component, string fields) {
			if (component == "-") return;
			Type t = typeof(sc_item).Assembly.GetType(component);
			if (t == null) throw new InvalidDataException("items.txt: no component " + component);
			Component c = g.AddComponent(t);
			var gun = c as sc_gunscript;
			if (gun != null) {
				// Bullets and the muzzle flash leave from here.
				gun.output = Scenes.Obj("output", g.transform).transform;
				gun.meshtohide = new Renderer[0];
			}
			foreach (string pair in fields.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] kv = pair.Split(new[] { '=' }, 2);
				string[] path = kv[0].Split('.');
				object target = c;
				if (path.Length == 2) {
					var refd = (Component)Field(c, path[0]).GetValue(c);
					target = refd.GetComponentsInChildren<Component>(true).FirstOrDefault(x => x.GetType().GetField(path[1]) != null);
					if (target == null) { Debug.LogWarning("items.txt: " + g.name + ": " + refd.name + " has no " + path[1]); continue; }
				}
				FieldInfo f = Field(target, path[path.Length - 1]);
				f.SetValue(target, Value(f.FieldType, kv[1]));
			}
		}

		static FieldInfo Field (object o, string name) {
			FieldInfo f = o.GetType().GetField(name);
			if (f == null) throw new InvalidDataException("items.txt: " + o.GetType().Name + " has no field " + name);
			return f;
		}

		static object Value (Type t, string s) {
			if (t.IsArray) {
				string[] parts = s.Split(',');
				Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++) a.SetValue(Value(t.GetElementType(), parts[i]), i);
				return a;
			}
			if (t == typeof(Transform)) return Scenes.WorldPrefab(s.TrimStart('@')).transform;
			if (t == typeof(bool)) return bool.Parse(s);
			if (t == typeof(string)) return s;
			return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}
	}
}
