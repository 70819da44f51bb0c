using UnityEngine;

public class voice : MonoBehaviour {
	
	public int state;
	public float conter;
	public int rate;
	public int x = 323;
	public int y = 232;
	// Use this for initialization
	public void Start ()
	{
		// With no microphone there is nothing to record, list or play.
		if(Microphone.devices.Length == 0)
		{
			enabled = false;
			return;
		}
		// Overwrites x and y with the first device's frequency capabilities.
		Microphone.GetDeviceCaps(Microphone.devices[0],out x,out y);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(state == 0)
		{
		// Records into a looping 15-second clip from the first device.
		GetComponent<AudioSource>().clip = Microphone.Start(Microphone.devices[0],true,15,rate);
			state=1;
		}
		
		if(state == 1)
		{
		conter+=Time.deltaTime;
		// Recording stops after 10 seconds and plays back once; state 2 does nothing more.
		if(conter>10)
		{
		Microphone.End(Microphone.devices[0]);
			GetComponent<AudioSource>().Play();
		state = 2;
		}
		}
	}
	public void OnGUI()
	{
		for(int i=0;i<Microphone.devices.Length;i++)
		{
			GUI.Label(new Rect(5,5+30*i,800,200),Microphone.devices[i]);
		}
		// Shows the clip's sample rate while the first device is recording.
		if(Microphone.IsRecording(Microphone.devices[0]))
		{
			GUI.Label(new Rect(5,Screen.height-35,800,200),""+GetComponent<AudioSource>().clip.frequency);
		}
	}
}
