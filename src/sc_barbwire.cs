/*
 * Damages whatever is inside the wire's trigger and wears the wire out. Zombies not in state 4
 * take 25 every 0.25 s while inside, and players take 10 when they enter; both share one cooldown.
 * After 25 hits, Update spawns an optional sound and destroys the parent here and, buffered, on
 * the other peers.
 */
using UnityEngine;

public class sc_barbwire : MonoBehaviour {
	
	public Transform bloodpart;
	public int lifetime = 25;
	public float dmgtime;
	public Transform soundef;
	
	public void OnTriggerStay(Collider other)
	{
	if(other.GetComponent<sc_zumbi>()!=null)
	{
	if(other.GetComponent<sc_zumbi>().state!=4)
	{
	if(dmgtime<=0)
	{
	other.gameObject.GetComponent<NetworkView>().RPC("setkillerid",RPCMode.All,-1);
	other.gameObject.GetComponent<sc_life>().hurtme(25);
					other.gameObject.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,25f);
				other.gameObject.GetComponent<NetworkView>().RPC("pushme",RPCMode.All,0);
					
					
	// Each hit uses one of the lifetime charges, so the default of 25 allows 25 hits.
	lifetime-=1;
	dmgtime = 0.25f;
	Network.Instantiate(bloodpart,(other.transform.position + transform.position)/2,bloodpart.rotation,3);
	}
	}
	}
	}
	
	public void OnTriggerEnter(Collider other)
	{
	if(other.GetComponent<sc_player>()!=null)
	{
	if(dmgtime<=0)
	{
	other.gameObject.GetComponent<sc_life>().quantia-=10f;
					other.gameObject.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,10f);
					other.gameObject.GetComponent<NetworkView>().RPC("spillblood",RPCMode.All);
				
	lifetime-=1;
	dmgtime = 0.25f;
	Network.Instantiate(bloodpart,(other.transform.position + transform.position)/2,bloodpart.rotation,3);
	}
	}
	}
	public void Start ()
	{
		// Clients stop Update, so the cooldown and the wear-out count run on the server.
		if(Network.isClient)
		{
			enabled=false;
		}
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		if(dmgtime>0)
		{
		dmgtime-=Time.deltaTime;
		}
		if(lifetime<=0)
		{
		if(soundef != null)
		{
			Network.Instantiate(soundef,transform.position,transform.rotation,11);
			}
			transform.parent.GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.OthersBuffered);
			Destroy(transform.parent.gameObject);
		}
	}
}
