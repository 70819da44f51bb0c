/*
 * Snaps once when a collider enters. A zombie not in state 4 takes lethal damage credited to the
 * trap's owner, and the chop animation plays here and, by buffered RPC, on the other peers. A 20
 * second countdown then destroys the trap everywhere.
 */
using UnityEngine;

public class sc_beartrap : MonoBehaviour {
	
	public Transform bloodpart;
	public bool activated;
	/// <summary>
	/// -1 means idle. From 0 it counts seconds until the trap is removed.
	/// </summary>
	public float conter=-1;
	public int ownerid = -1;
	// Use this for initialization
	public void Start ()
	{
		if(Network.isClient)
		{
			enabled=false;
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<sc_zumbi>()!=null && !activated)
		{
			if(other.GetComponent<sc_zumbi>().state!=4)
			{
				other.gameObject.GetComponent<NetworkView>().RPC("setkillerid",RPCMode.All,GetComponent<sc_haveowner>().id);
				other.gameObject.GetComponent<sc_life>().hurtme(999999);
				other.gameObject.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,999999f);		
			}
		}
			// Activation does not depend on the zombie check, so any collider springs the trap.
			if(!activated)
			{
				GetComponent<NetworkView>().RPC("activatebeartrap",RPCMode.OthersBuffered);
				GetComponent<Animation>()["chop"].speed = 10;
				GetComponent<Animation>().Play("chop");
				activated = true;
				conter = 0;
				Network.Instantiate(bloodpart,(other.transform.position + transform.position)/2,bloodpart.rotation,3);
			}
	}
	
	
	[RPC]
	public void activatebeartrap()
	{
			// Remote copies only play the animation and set the flag. Their removal comes from the
			// sender's buffered killmebuffered.
			GetComponent<Animation>()["chop"].speed = 10;
				GetComponent<Animation>().Play("chop");
				activated = true;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(conter>=0)
		{
		conter+=1*Time.deltaTime;
		if(conter>20)
		{
		GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.OthersBuffered);
		Destroy(gameObject);
		}
		}
	}
}
