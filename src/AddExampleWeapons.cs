/*
 * Hands each example weapon to the weapon switch at start. Each frame it fades a tip label and
 * moves focus with the arrow keys, wrapping at both ends: Left at index 0 goes to lastIndex, and
 * Right at lastIndex goes to 0.
 */
using UnityEngine;

public class AddExampleWeapons : MonoBehaviour 
{
	[SerializeField] private SpaceD_WeaponSwitch weaponSwitch;
	[SerializeField] private GameObject[] exampleWeapons;
	[SerializeField] private UILabel tip;

	void Start ()
	{
		if (weaponSwitch == null) return;
		foreach (GameObject go in exampleWeapons) weaponSwitch.AddWeapon(go);
	}
	
	void Update () 
	{
		if (weaponSwitch == null) return;
		UIPanel panel = weaponSwitch.transform.GetComponent<UIPanel>();
		
		// The tip aims at 1 only while the panel's alpha is exactly 0. Lerp by deltaTime times 4
		// or 10 eases toward the target: at 60 fps it closes about 7% of the gap per frame fading
		// in and 17% fading out.
		if (tip != null && panel != null) tip.alpha = Mathf.Lerp(tip.alpha, panel.alpha == 0? 1f : 0f, Time.deltaTime * (panel.alpha == 0? 4f : 10f));
		
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if (weaponSwitch.currentIndex > 0) weaponSwitch.FocusWeapon(weaponSwitch.currentIndex - 1);
			else weaponSwitch.FocusWeapon(weaponSwitch.lastIndex);
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			if (weaponSwitch.currentIndex < weaponSwitch.lastIndex) weaponSwitch.FocusWeapon(weaponSwitch.currentIndex + 1);
			else weaponSwitch.FocusWeapon(0);
		}
	}
}
