/*
 * Runs only on the owner. It sinks at fallspeed per second while conter rises 100 per second. Once
 * conter passes timetofall (400 means 4 s), it network-spawns the bag and sets the bag to send
 * rather than receive position updates. Then it network-destroys itself.
 */
using UnityEngine;

public class sc_suplly : MonoBehaviour {
	
	public float conter;
	public Transform bagprefab;
	public float fallspeed = 1;
	public float timetofall = 400;
	public float height;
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
		Transform bag = null;
		transform.Translate(Vector3.down*fallspeed*Time.deltaTime);
		conter+=100*Time.deltaTime;
		if(conter>timetofall)
		{
			bag = (Transform)Network.Instantiate(bagprefab,transform.position,transform.rotation,1);
				bag.GetComponent<sc_sendpositionupdate>().enabled=true;
				bag.GetComponent<sc_updateposition>().enabled=false;
				Network.Destroy(GetComponent<NetworkView>().viewID);
		}
	}
}
