using UnityEngine;

public class sc_ammo : MonoBehaviour {

public int gunid;

	[RPC]
	public void grabammo(int playerid)
	{
		if(GetComponent<NetworkView>().isMine)
		{
		GameObject[] ems;
		int i=0;
		int finalid = -1;
		ems = GameObject.FindGameObjectsWithTag("Player");
		for(i=0;i<ems.Length;i++)
		{
			if(ems[i].GetComponent<sc_player>() != null && ems[i].GetComponent<sc_player>().myid == playerid)
			{
			
			finalid = i;
			i=ems.Length;
			}
		}
		if(finalid>=0)
		{
		ems[finalid].GetComponent<NetworkView>().RPC("receiveammo",RPCMode.All,gunid,GetComponent<sc_canbetaken>().ammo);
		}
		GetComponent<NetworkView>().RPC("destroymeitem",RPCMode.OthersBuffered);
		Destroy(gameObject);
		}
	}
}
