using UnityEngine;

/// <summary>
/// One language pack of sc_gamecontrol.language: its flag button and the phrases by index.
/// </summary>
[System.Serializable]
public class sc_linguajar {
	public Texture flag;
	public string[] frase;
}
