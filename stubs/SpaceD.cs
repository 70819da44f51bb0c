// Stand-in for the SpaceD UI kit's widgets that the demo scripts call: SpaceD_WeaponSwitch
// (AddExampleWeapons) and SpaceD_StepBar (StepBarTest). They show their state as GUI.Label
// calls in OnGUI, which the game's `gui` output records.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A weapon bar that appears when a weapon is focused and fades out again a few seconds later.
/// The UIPanel on the same object carries the fade: alpha 0 means the bar is hidden.
/// </summary>
public class SpaceD_WeaponSwitch : MonoBehaviour {
	public List<GameObject> weapons = new List<GameObject>();
	public int currentIndex;
	public int lastIndex = -1;
	public float showTime = 2f;
	public float fadeSpeed = 2f;
	private float zbyva;

	public void AddWeapon (GameObject weapon) {
		weapons.Add(weapon);
		lastIndex = weapons.Count - 1;
	}

	/// <summary>
	/// Focuses the weapon at index and shows the bar for showTime seconds.
	/// </summary>
	public void FocusWeapon (int index) {
		currentIndex = index;
		GetComponent<UIPanel>().alpha = 1f;
		zbyva = showTime;
	}

	void Update () {
		if (zbyva > 0f) {
			zbyva -= Time.deltaTime;
			return;
		}
		UIPanel panel = GetComponent<UIPanel>();
		panel.alpha = Mathf.MoveTowards(panel.alpha, 0f, fadeSpeed * Time.deltaTime);
	}

	void OnGUI () {
		string zbran = weapons.Count > 0 ? weapons[currentIndex].name : "none";
		GUI.Label(new Rect(0, 0, 400, 20), "SpaceD_WeaponSwitch " + name + ": " + zbran + " (" + currentIndex + "/" + lastIndex + ")");
	}
}

/// <summary>
/// A bar of steps; SetStep sets how many are filled.
/// </summary>
public class SpaceD_StepBar : MonoBehaviour {
	public int step;

	public void SetStep (int value) {
		step = value;
	}

	void OnGUI () {
		GUI.Label(new Rect(0, 0, 400, 20), "SpaceD_StepBar " + name + ": step " + step);
	}
}
