// Stand-in for NGUI (the UI toolkit the single-player game and the SpaceD demos draw with): the
// UILabel, UIPanel and TweenAlpha members that src calls. No NGUI renderer exists here, so a label
// and a panel show themselves as GUI.Label calls in OnGUI, which the game's `gui` output records.
using UnityEngine;

/// <summary>
/// A text widget: the text and the alpha it is drawn with.
/// </summary>
public class UILabel : MonoBehaviour {
	public string text = "";
	public float alpha = 1f;

	void OnGUI () {
		GUI.Label(new Rect(0, 0, 400, 20), "UILabel " + name + ": " + text + " (alpha " + alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ")");
	}
}

/// <summary>
/// A group of widgets drawn together; its alpha fades them all.
/// </summary>
public class UIPanel : MonoBehaviour {
	public float alpha = 1f;

	void OnGUI () {
		GUI.Label(new Rect(0, 0, 400, 20), "UIPanel " + name + " (alpha " + alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ")");
	}
}

/// <summary>
/// Fades the alpha of the UILabel or UIPanel on its object from `from` to `to` over `duration`
/// seconds while enabled, then disables itself. ResetToBeginning starts it over from `from`.
/// </summary>
public class TweenAlpha : MonoBehaviour {
	public float from = 1f;
	public float to = 0f;
	public float duration = 1f;
	private float faktor;

	void Update () {
		faktor = Mathf.Clamp01(faktor + Time.deltaTime / duration);
		nastav(Mathf.Lerp(from, to, faktor));
		if (faktor >= 1f) enabled = false;
	}

	public void ResetToBeginning () {
		faktor = 0f;
		nastav(from);
	}

	void nastav (float hodnota) {
		UILabel label = GetComponent<UILabel>();
		UIPanel panel = GetComponent<UIPanel>();
		if (label != null) label.alpha = hodnota;
		if (panel != null) panel.alpha = hodnota;
	}
}
