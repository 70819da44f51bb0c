// Scene 2 "menu": the single-player level select (buttons "1".."21", each with hvezdy, its three
// stars and its label), the "gameType" object and the weapon shop ("shop" with shop, shop2, shop3
// and the labels and check marks shop fills). NGUI draws them; here each is a UILabel, and each
// button records what it is wired to (NguiButton), which `send` checks. The zombie
// game's match also comes back here with its "gamecontroler": nothing here is named as it looks up.
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildMenu () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
			Obj("gameType").AddComponent<gametype>().tag = "gameType";

			for (int n = 1; n <= 21; n++) {
				GameObject button = Obj(n.ToString());
				Wire(button, button, "a" + n);
				hvezdy h = button.AddComponent<hvezdy>();
				h.label = NguiLabel(button, "LEVEL " + n);
				h.hvezdyy = new GameObject[3];
				for (int i = 0; i < 3; i++) {
					h.hvezdyy[i] = NguiLabel(Obj("star" + n + "." + (i + 1), button.transform), "*").gameObject;
					h.hvezdyy[i].SetActive(false);
				}
			}

			GameObject shopObj = Obj("shop");
			shop s = shopObj.AddComponent<shop>();
			shopObj.AddComponent<shop2>();
			shopObj.AddComponent<shop3>();
			s.penize = NguiLabel(Obj("money", shopObj.transform), "");
			s.meeleZbrane = ShopLabels(shopObj, "meele", 8, "");
			s.rucniZbrane = ShopLabels(shopObj, "hand", 5, "");
			s.samZbrane = ShopLabels(shopObj, "sam", 14, "");
			s.otherZbrane = ShopLabels(shopObj, "other", 6, "");
			s.rucniNaboje = ShopLabels(shopObj, "hand", 5, "Ammo");
			s.samNaboje = ShopLabels(shopObj, "sam", 14, "Ammo");
			s.otherNaboje = ShopLabels(shopObj, "other", 6, "Ammo");
			s.meeleCheck = ShopChecks(shopObj, "meele", 8);
			s.rucniCheck = ShopChecks(shopObj, "hand", 5);
			s.samCheck = ShopChecks(shopObj, "sam", 14);
			s.otherCheck = ShopChecks(shopObj, "other", 6);
		}

		/// <summary>An NGUI label on an object (its text shows in `gui`).</summary>
		static UILabel NguiLabel (GameObject g, string text) {
			UILabel l = g.AddComponent<UILabel>();
			l.text = text;
			return l;
		}

		/// <summary>What an NGUI button is wired to, as its inspector holds it: the object, method and argument a click sends.</summary>
		internal class NguiButton : MonoBehaviour {
			public GameObject target;
			public string method;
			public object argument;

			/// <summary>Shown (active in the hierarchy) and its collider, if any, enabled.</summary>
			public bool Clickable { get { Collider c = GetComponent<Collider>(); return gameObject.activeInHierarchy && (c == null || c.enabled); } }
		}

		/// <summary>Makes g an NGUI button wired to a method of target.</summary>
		static GameObject Wire (GameObject g, GameObject target, string method, object argument = null) {
			NguiButton b = g.AddComponent<NguiButton>();
			b.target = target;
			b.method = method;
			b.argument = argument;
			return g;
		}

		/// <summary>One label a slot, named by the slot's PlayerPrefs key (meele1, hand1Ammo ...), a button
		/// wired to its shop2 method (meele1, rucni1Ammo ...); a weapon's slot also selects it (shop3).</summary>
		static UILabel[] ShopLabels (GameObject shopObj, string group, int n, string suffix) {
			string m = group == "hand" ? "rucni" : group == "sam" ? "samopal" : group;
			var labels = new UILabel[n];
			for (int i = 0; i < n; i++) {
				labels[i] = NguiLabel(Wire(Obj(group + (i + 1) + suffix, shopObj.transform), shopObj, m + (i + 1) + suffix), "");
				if (suffix == "") Wire(labels[i].gameObject, shopObj, m + "Checkbox" + (i + 1));
			}
			return labels;
		}

		static GameObject[] ShopChecks (GameObject shopObj, string group, int n) {
			var checks = new GameObject[n];
			for (int i = 0; i < n; i++) checks[i] = NguiLabel(Obj(group + (i + 1) + "Selected", shopObj.transform), "selected").gameObject;
			return checks;
		}
	}
}
