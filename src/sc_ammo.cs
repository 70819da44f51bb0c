/*
 * On the owning peer, gives this pickup's ammo to the player whose id matches, then destroys the
 * pickup here and, by buffered RPC, on the other peers.
 */
using UnityEngine;

public class sc_ammo : MonoBehaviour {

public int gunid;

	[RPC]
	public void grabammo(int playerid)
	{
		if(GetComponent<NetworkView>().isMine)
		{
		GameObject[] players;
		int i=0;
		int finalid = -1;
		players = GameObject.FindGameObjectsWithTag("Player");
		for(i=0;i<players.Length;i++)
		{
			if(players[i].GetComponent<sc_player>() != null && players[i].GetComponent<sc_player>().myid == playerid)
			{
			
			finalid = i;
			// Sets i past the end, so the loop stops at the first match.
			i=players.Length;
			}
		}
		if(finalid>=0)
		{
		players[finalid].GetComponent<NetworkView>().RPC("receiveammo",RPCMode.All,gunid,GetComponent<sc_canbetaken>().ammo);
		}
		GetComponent<NetworkView>().RPC("destroymeitem",RPCMode.OthersBuffered);
		Destroy(gameObject);
		}
	}
}
