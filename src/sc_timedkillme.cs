using UnityEngine;

public class sc_timedkillme : MonoBehaviour {
	
	public float lifetime=2;
	public float conter;
	// Use this for initialization
	public void Start ()
	{
		if(!GetComponent<NetworkView>().isMine)
		{
			enabled=false;
		}
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		// The outer check makes the buffered kill go out only once.
		if(conter<lifetime)
		{
		conter+=1*Time.deltaTime;
		if(conter>=lifetime)
		{
			GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.AllBuffered);
		}
		}
	}
}
