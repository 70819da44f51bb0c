/*
 * Spawns seven networked items around a bag and then removes the bag over the network. Only the
 * peer that owns the bag's NetworkView does any of this when openbag is called as an RPC. Each
 * slot holds either a random shop item, found through the match controller, or a weighted pick
 * from this bag's own list. Every spawned item is switched to sending its position rather than
 * receiving it.
 */
using UnityEngine;

public class sc_thebag : MonoBehaviour {

	public GameObject matchcontroller = null;
	public Transform[] myitemsrand;
	/// <summary>
	/// Weights are paired by index with myitemsrand, so this array needs at least as many entries.
	/// </summary>
	public int[] myitensprob;
	
	public int myprobmin = 1;
	public int myprobmax = 8;

	[RPC]
		public void openbag(){
		
		int weight = 0;
		int weigtchoice = 0;
		Transform item_instance = null;
		Transform item_out_bag = null;
		Vector3 position = Vector3.zero;
		int total_prob = 0;
		int probsumator = 0;
						
		if (GetComponent<NetworkView>().isMine){
			if (matchcontroller == null){
				matchcontroller = GameObject.Find("matchcontroller(Clone)");
			}
			
			if (matchcontroller != null){
				// 7 itens podem ser criados nessa saco.
				for (int i = 0; i < 7; i++){
					position = new Vector3(Random.Range(-0.5f, 0.5f),Random.Range(0f, 0.5f),Random.Range(-0.5f, 0.5f));
					// Vai cria item?
					weight = Random.Range(0, myprobmax);
					// With the defaults weight is 0..7, so about 1 slot in 8 takes a shop item.
					if (weight < myprobmin){
						// outro item da loja
						weigtchoice = Random.Range(0, matchcontroller.GetComponent<sc_matchcontroller>().gamecontrol.GetComponent<sc_gamecontrol>().itemtosell.Length);

						// The shop's itemtosell values are used as indices into the match
						// controller's grounditens array.
						item_out_bag = matchcontroller.GetComponent<sc_matchcontroller>().grounditens[matchcontroller.GetComponent<sc_matchcontroller>().gamecontrol.GetComponent<sc_gamecontrol>().itemtosell[weigtchoice]];
		            	item_instance = (Transform)Network.Instantiate(item_out_bag, transform.position + position, item_out_bag.rotation, 5);
						item_instance.GetComponent<sc_updateposition>().enabled = false; 
						item_instance.GetComponent<sc_sendpositionupdate>().enabled = true; 
					}else{
						// item principal da bolsa
						total_prob = 0;
						for(int a = 0; a < myitemsrand.Length; a++){
							total_prob += myitensprob[a];
						}
						
						weigtchoice = Random.Range(0, total_prob);
						probsumator = 0;

						for(int a = 0; a < myitemsrand.Length; a++){
							// Each item owns a run of draws as long as its weight: with weights
							// {3,1} the total is 4, draws 0..2 pick index 0 and draw 3 picks index
							// 1.
							if (weigtchoice >= probsumator && weigtchoice < probsumator + myitensprob[a]){
								weigtchoice = a;
								break;
							}
							probsumator += myitensprob[a];
						}
						position.y += 0.3f;
		            	item_instance = (Transform)Network.Instantiate(myitemsrand[weigtchoice], transform.position + position, myitemsrand[weigtchoice].rotation, 5);
						item_instance.GetComponent<sc_updateposition>().enabled = false; 
						item_instance.GetComponent<sc_sendpositionupdate>().enabled = true; 
					
					}
					
				}
			}
			
			// This runs even when no match controller was found, so the bag vanishes for all peers
			// either way.
			Network.Destroy(GetComponent<NetworkView>().viewID);
		}		
	}

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
