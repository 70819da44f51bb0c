/*
 * Toggles a Light with the G key and plays a click clip through the required AudioSource on each
 * toggle.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Flashlight : MonoBehaviour
{
	public bool turnOn = false;
	public Light flashLight;
	public AudioClip OnOffAudio;

	private void Start()
	{
		// Start applies the inspector's initial state silently, so only key presses make a sound.
		if(turnOn)
			flashLight.enabled = true;
		else
			flashLight.enabled = false;
	}

	private void Update()
	{
		if(Input.GetKeyDown (KeyCode.G))
		{
			turnOn = !turnOn;
			flashLightOnOff();
		}
	}

	private void flashLightOnOff()
	{
		GetComponent<AudioSource>().clip = OnOffAudio;
		GetComponent<AudioSource>().Play();
		
		if(turnOn)
			flashLight.enabled = true;
		else
			flashLight.enabled = false;
	}
}
