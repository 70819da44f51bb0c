/*
 * A pickup that, when grabbed on its owning peer, gives its id, quantity and ammo to the matching
 * player. The call is direct if that player is owned here, otherwise an RPC to the player's owner.
 * The pickup then destroys itself here and on the other peers. Optional decay removes it after a
 * timer, and outside level SP it draws a fading name label from the controller's item list.
 */
using UnityEngine;

public class sc_canbetaken : MonoBehaviour {
	public int itemid;
	public int quant;
	public int ammo;
	public Transform gamecontrol;
	
	
	public GUISkin guiskin;
	
	public bool decay;
	/// <summary>
	/// Counts down by 1000 per second, so 15000 lasts 15 seconds.
	/// </summary>
	public float decaytime = 15000;
	
	[RPC]
	public void grabitem(int playerid)
	{
		if(GetComponent<NetworkView>().isMine)
		{
		GameObject[] players;
		int i=0;
		int finalid = -1;
		players = GameObject.FindGameObjectsWithTag("Player");
		for(i=0;i<players.Length;i++)
		{
		// Tagged Player objects without sc_player are logged and skipped.
		if(players[i].GetComponent<sc_player>()==null)
		{
		Debug.Log(players[i].name);
		}
			else if(players[i].GetComponent<sc_player>().myid == playerid)
			{
			
			finalid = i;
			i=players.Length;
			}
		}
		if(finalid>=0)
		{
			if(players[finalid].GetComponent<NetworkView>().isMine)
			{
				players[finalid].GetComponent<sc_player>().receiveitem(itemid,quant,ammo);
			}
			else
			{
				players[finalid].GetComponent<NetworkView>().RPC("receiveitem", players[finalid].GetComponent<NetworkView>().owner, itemid,quant,ammo);
			}
		}
		GetComponent<NetworkView>().RPC("destroymeitem",RPCMode.OthersBuffered);
		DestroyImmediate(gameObject,false);
		}
	}
	
	public void Start ()
	{
	if(Application.loadedLevelName!="SP")
	{
		gamecontrol = GameObject.Find("gamecontroler").transform;
		}
	}
	
	
	public void Update ()
	{
	if(GetComponent<NetworkView>().isMine && decay)
	{
	decaytime-=1000*Time.deltaTime;
	if(decaytime<=0)
	{
	GetComponent<NetworkView>().RPC("destroymeitem",RPCMode.OthersBuffered);
	Destroy(gameObject);
	}
		}
	}
	
	public void OnGUI()
	{
	
	// In the level SP Start leaves gamecontrol unset, and there is nothing to label the item with.
	if(gamecontrol == null)
	{
		return;
	}
	GUI.skin = guiskin;
	
	Vector3 vec = Vector3.zero;
	float dist = 0;
	
		dist = Vector3.Distance(transform.position,gamecontrol.GetComponent<sc_gamecontrol>().cam.position);
		vec = gamecontrol.GetComponent<sc_gamecontrol>().cam.GetComponent<Camera>().WorldToScreenPoint(transform.position);
		
		vec.y = Screen.height - vec.y;
		
		if(vec.z>0)
		{
		if(dist>2.7f)
		{
		dist = 25-dist;
		if(dist<0)
		{
		dist = 0;
		}
		
		Color col = GUI.color;
		col.a = 0.3f*(dist/25f);
		GUI.color = col;
		
		// itemid must be a valid index into the controller's itemlist.
		GUI.Label(new Rect(vec.x-200,vec.y-20,400,40),gamecontrol.GetComponent<sc_gamecontrol>().itemlist[itemid].nome);
		}
		}
		}
	
	[RPC]
	public void destroymeitem()
	{
	Destroy(gameObject);
	}
}
