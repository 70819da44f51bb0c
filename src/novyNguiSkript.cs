using UnityEngine;

/// <summary>
/// Gives the player a weapon picked up in a level: aN records weapon N as owned under the same
/// PlayerPrefs key that buying it in the shop writes (shop2): a1-a8 meele1-8, a9-a13 hand1-5,
/// a14-a26 sam1-13 and a27-a32 other1-6. PlayerDamageSolo.zmenZbran calls the one whose pickup
/// name matches.
/// </summary>
public class novyNguiSkript : MonoBehaviour {
	// baseball_bat
	public void a1 () {
		PlayerPrefs.SetInt("meele1", 1);
	}
	// aluminium_bat
	public void a2 () {
		PlayerPrefs.SetInt("meele2", 1);
	}
	// cleaver
	public void a3 () {
		PlayerPrefs.SetInt("meele3", 1);
	}
	// machete
	public void a4 () {
		PlayerPrefs.SetInt("meele4", 1);
	}
	// crowbar
	public void a5 () {
		PlayerPrefs.SetInt("meele5", 1);
	}
	// fireaxe
	public void a6 () {
		PlayerPrefs.SetInt("meele6", 1);
	}
	// kitchenknife
	public void a7 () {
		PlayerPrefs.SetInt("meele7", 1);
	}
	// pipewrench
	public void a8 () {
		PlayerPrefs.SetInt("meele8", 1);
	}
	// LongColt
	public void a9 () {
		PlayerPrefs.SetInt("hand1", 1);
	}
	// GLOCKGUN
	public void a10 () {
		PlayerPrefs.SetInt("hand2", 1);
	}
	// DesertEagleGUN
	public void a11 () {
		PlayerPrefs.SetInt("hand3", 1);
	}
	// ShortColt
	public void a12 () {
		PlayerPrefs.SetInt("hand4", 1);
	}
	// Usp45
	public void a13 () {
		PlayerPrefs.SetInt("hand5", 1);
	}
	// aa-12
	public void a14 () {
		PlayerPrefs.SetInt("sam1", 1);
	}
	// ak47
	public void a15 () {
		PlayerPrefs.SetInt("sam2", 1);
	}
	// FNscar
	public void a16 () {
		PlayerPrefs.SetInt("sam3", 1);
	}
	// G36
	public void a17 () {
		PlayerPrefs.SetInt("sam4", 1);
	}
	// m4
	public void a18 () {
		PlayerPrefs.SetInt("sam5", 1);
	}
	// m4-Mod
	public void a19 () {
		PlayerPrefs.SetInt("sam6", 1);
	}
	// m16
	public void a20 () {
		PlayerPrefs.SetInt("sam7", 1);
	}
	// mp5sub
	public void a21 () {
		PlayerPrefs.SetInt("sam8", 1);
	}
	// SG
	public void a22 () {
		PlayerPrefs.SetInt("sam9", 1);
	}
	// Steyr-Aug
	public void a23 () {
		PlayerPrefs.SetInt("sam10", 1);
	}
	// tommygun
	public void a24 () {
		PlayerPrefs.SetInt("sam11", 1);
	}
	// xm8
	public void a25 () {
		PlayerPrefs.SetInt("sam12", 1);
	}
	// ump45
	public void a26 () {
		PlayerPrefs.SetInt("sam13", 1);
	}
	// m202a1
	public void a27 () {
		PlayerPrefs.SetInt("other1", 1);
	}
	// rpg7
	public void a28 () {
		PlayerPrefs.SetInt("other2", 1);
	}
	// sniperenfield
	public void a29 () {
		PlayerPrefs.SetInt("other3", 1);
	}
	// barret-50
	public void a30 () {
		PlayerPrefs.SetInt("other4", 1);
	}
	// RugerScout
	public void a31 () {
		PlayerPrefs.SetInt("other5", 1);
	}
	// win2barrel
	public void a32 () {
		PlayerPrefs.SetInt("other6", 1);
	}
}
