using UnityEngine;

/// <summary>
/// The single-player weapon shop, on the same object as shop2 and shop3. It buys weapons and ammo
/// with the PlayerPrefs "money" that levels pay, records a weapon as owned (key = 1) and ammo as a
/// count under the button's key, and shows the money, what is owned, the ammo and which weapon of
/// each group is selected. The three callers number the groups differently: buying a weapon uses
/// meele 0, hand 1, sam 2, other 4; buying ammo hand 1, sam 2, other 3; selecting meele 0, rucni 1,
/// machine 2, other 3.
/// </summary>
public class shop : MonoBehaviour {
	public UILabel penize;
	// "OWNED" or "BUY" per slot of each weapon group.
	public UILabel[] meeleZbrane, rucniZbrane, samZbrane, otherZbrane;
	// The ammo bought per slot (hand, sam and other have ammo).
	public UILabel[] rucniNaboje, samNaboje, otherNaboje;
	// The check mark per slot; only the selected weapon's is shown.
	public GameObject[] meeleCheck, rucniCheck, samCheck, otherCheck;

	// Key prefixes by the buy group number; slot i's key is prefix + (i + 1), as in shop2.
	private string[] zbraneKlice = {"meele", "hand", "sam", "", "other"};
	// Key prefixes by the ammo group number; slot i's key is prefix + (i + 1) + "Ammo".
	private string[] nabojeKlice = {"", "hand", "sam", "other"};
	// Selection keys by the select group number, as shop3 writes them.
	private string[] vyberKlice = {"meeleSelected", "rucniSelected", "machineSelected", "otherSelected"};

	void Start () {
		ukazPenize();
		ukazZbrane(0);
		ukazZbrane(1);
		ukazZbrane(2);
		ukazZbrane(4);
		ukazNaboje(1);
		ukazNaboje(2);
		ukazNaboje(3);
		updateCheckboxes(0);
		updateCheckboxes(1);
		updateCheckboxes(2);
		updateCheckboxes(3);
	}

	/// <summary>
	/// A weapon already owned is not bought again; too little money refuses the purchase.
	/// </summary>
	public void nakupZbrani (int price, string key, int slot, int group) {
		if (PlayerPrefs.GetInt(key) == 1) return;
		if (PlayerPrefs.GetInt("money") < price) {
			print("Not enough money for " + key);
			return;
		}
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - price);
		PlayerPrefs.SetInt(key, 1);
		ukazPenize();
		ukazZbrane(group);
	}

	public void nakupNaboju (int price, string key, int slot, int amount, int group) {
		if (PlayerPrefs.GetInt("money") < price) {
			print("Not enough money for " + key);
			return;
		}
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - price);
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
		ukazPenize();
		ukazNaboje(group);
	}

	public void updateCheckboxes (int group) {
		GameObject[] checks = checkySkupiny(group);
		for (int i = 0; i < checks.Length; i++) {
			checks[i].SetActive(i == PlayerPrefs.GetInt(vyberKlice[group]));
		}
	}

	void ukazPenize () {
		penize.text = PlayerPrefs.GetInt("money").ToString();
	}

	void ukazZbrane (int group) {
		UILabel[] labely = zbraneSkupiny(group);
		for (int i = 0; i < labely.Length; i++) {
			labely[i].text = PlayerPrefs.GetInt(zbraneKlice[group] + (i + 1)) == 1 ? "OWNED" : "BUY";
		}
	}

	void ukazNaboje (int group) {
		UILabel[] labely = nabojeSkupiny(group);
		for (int i = 0; i < labely.Length; i++) {
			labely[i].text = PlayerPrefs.GetInt(nabojeKlice[group] + (i + 1) + "Ammo").ToString();
		}
	}

	UILabel[] zbraneSkupiny (int group) {
		if (group == 0) return meeleZbrane;
		if (group == 1) return rucniZbrane;
		if (group == 2) return samZbrane;
		return otherZbrane;
	}

	UILabel[] nabojeSkupiny (int group) {
		if (group == 1) return rucniNaboje;
		if (group == 2) return samNaboje;
		return otherNaboje;
	}

	GameObject[] checkySkupiny (int group) {
		if (group == 0) return meeleCheck;
		if (group == 1) return rucniCheck;
		if (group == 2) return samCheck;
		return otherCheck;
	}
}
