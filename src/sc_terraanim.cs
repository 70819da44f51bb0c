/*
 * Plays rise2 at 0.8 speed on every copy. The owner counts 100 per second and, after timetokill
 * seconds (4.5 means conter over 450), destroys the object everywhere.
 */
using UnityEngine;

public class sc_terraanim : MonoBehaviour {
	
	public float conter;
	public float timetokill = 4.5f;
	// Use this for initialization
	public void Start ()
	{
		GetComponent<Animation>()["rise2"].speed = 0.8f;
		if(!GetComponent<NetworkView>().isMine)
		{
			enabled=false;
		}
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		if(GetComponent<NetworkView>().isMine)
		{
			conter += 100 * Time.deltaTime;
			if(conter>timetokill*100)
			{
				GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.AllBuffered);
			}
		}
	}
}
