// Scene 2 "menu": the single-player level select (buttons "1".."21", each with hvezdy, its three
// stars and its label), the "gameType" object and the weapon shop ("shop" with shop, shop2, shop3
// and the labels and check marks shop fills). NGUI draws them; here each is a UILabel. The zombie
// game's match also comes back here with its "gamecontroler": nothing here is named as it looks up.
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildMenu () {
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
			Obj("gameType").AddComponent<gametype>().tag = "gameType";

			for (int n = 1; n <= 21; n++) {
				GameObject button = Obj(n.ToString());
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

		/// <summary>One label a slot, named by the slot's PlayerPrefs key (meele1, hand1Ammo ...).</summary>
		static UILabel[] ShopLabels (GameObject shopObj, string group, int n, string suffix) {
			var labels = new UILabel[n];
			for (int i = 0; i < n; i++) labels[i] = NguiLabel(Obj(group + (i + 1) + suffix, shopObj.transform), "");
			return labels;
		}

		static GameObject[] ShopChecks (GameObject shopObj, string group, int n) {
			var checks = new GameObject[n];
			for (int i = 0; i < n; i++) checks[i] = NguiLabel(Obj(group + (i + 1) + "Selected", shopObj.transform), "selected").gameObject;
			return checks;
		}
	}
}
