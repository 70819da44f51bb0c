/*
 * Runs a downed player's corpse. The owner counts down and shows the seconds left. When time runs
 * out, it marks the body died on all peers, moves the camera to the observer and drops inventory
 * slots 0 to 9, then later destroys the corpse everywhere. A revive RPC before that spawns a new
 * player that carries over appearance, settings and inventory. Appearance is requested and
 * broadcast by RPC and applied from the player prefab's material and beard arrays.
 */
using UnityEngine;

public class sc_deadplayer : MonoBehaviour {
	
	public float conter;
	public int state;
	public Transform head;
	public Transform headmesh;
	public Transform luzi;
	public bool died;
	public bool reviving;
	/// <summary>
	/// lifetime and dietime are in hundredths of a second because conter grows by 100 per second.
	/// 1500 gives 15 s on the ground, and 1000 gives 10 s more before removal.
	/// </summary>
	public int lifetime = 1500;
	public int dietime = 1000;
	public Transform myspawner;
	public Transform gamecontrol;
	public Transform cam;
	public string playername;
	public Transform playerprefab;
	public float mouse_sense;
	public int myid;
	public int lifes = 3;
	public bool autoreload;
	public int[] invent;
	public int[] ammo;
	public int[] quant;
	public GUISkin guiskin;
	
	
	//Aparencia
	public Transform[] skinpos;
	public Transform[] camisapos;
	public Transform beardpos;
	public Transform beard;
	public int beardnum;
	public int beardcolor;
	public int myskin;
	public int shirtcolor;
	
	
	//outros
	public Transform[] beardprefabs;
	public Material[] skincolors;
	public Material[] camisacolors;
	public Material[] haircolors;
	
	public bool ap_synced = false;
	public Transform playerfab;
	
	
	/// <summary>
	/// Only the owner answers, sending its appearance indices to the other peers.
	/// </summary>
	[RPC]
	public void dead_ask_aparence()
	{
		if(GetComponent<NetworkView>().isMine)
		{
		GetComponent<NetworkView>().RPC("dead_sync_aparence",RPCMode.Others,beardnum,myskin,beardcolor,shirtcolor);
		}
	}
	
	[RPC]
	public void dead_sync_aparence(int RPCbeardnum,int RPCmyskin,int RPCbeardcolor,int RPCshirtcolor)
	{
	
	myskin=RPCmyskin;
		beardcolor=RPCbeardcolor;
		shirtcolor=RPCshirtcolor;
		int i=0;
		
				// Each index is applied only if it fits the prefab's array; an out-of-range value
				// leaves that part unchanged.
				if(RPCmyskin>=0 && RPCmyskin<playerfab.GetComponent<sc_player>().skincolors.Length)
				{
				for(i=0;i<skinpos.Length;i++)
				{
					skinpos[i].GetComponent<Renderer>().material = playerfab.GetComponent<sc_player>().skincolors[RPCmyskin];
				}
				}
				if(RPCshirtcolor>=0 && RPCshirtcolor<playerfab.GetComponent<sc_player>().camisacolors.Length)
				{
				for(i=0;i<camisapos.Length;i++)
				{
					camisapos[i].GetComponent<Renderer>().material = playerfab.GetComponent<sc_player>().camisacolors[RPCshirtcolor];
				}
				}
				
				// The old beard is removed first so repeated syncs do not stack beards. An
				// out-of-range number leaves the body with no beard.
				if(beard!=null)
				{
					Destroy(beard.gameObject);
				}
				if(RPCbeardnum>=0 && RPCbeardnum<playerfab.GetComponent<sc_player>().beardprefabs.Length)
				{
					beard = (Transform)Instantiate(playerfab.GetComponent<sc_player>().beardprefabs[RPCbeardnum],beardpos.position,beardpos.rotation);
					beard.parent = beardpos;
					if(RPCbeardcolor>=0 && RPCbeardcolor<playerfab.GetComponent<sc_player>().haircolors.Length)
					{
					beard.GetComponent<sc_reference>().refer.GetComponent<Renderer>().material = playerfab.GetComponent<sc_player>().haircolors[RPCbeardcolor];
					}
				}
				ap_synced = true;
	}

	// Use this for initialization
	public void Start ()
	{
		// Non-owners stop Update and OnGUI, but the upward push below still runs on every copy.
		if(!GetComponent<NetworkView>().isMine)
		{
			enabled=false;
		}
		GetComponent<Rigidbody>().AddForce(Vector3.up*300);
		conter=0;
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		int i=0;
		if(state==0 && !reviving)
		{
		conter+=100*Time.deltaTime;
		// After the countdown ends, state 1 blocks revive, which needs state 0.
		if(conter>lifetime)
		{
		state=1;
		conter=0;
		GetComponent<NetworkView>().RPC("setdied",RPCMode.AllBuffered);
		myspawner.GetComponent<sc_spawner>().playerobj=null;
		gamecontrol.GetComponent<sc_gamecontrol>().scenecontroller.GetComponent<sc_scenecontroller>().observator.eulerAngles = Vector3.zero;
				cam.parent = gamecontrol.GetComponent<sc_gamecontrol>().scenecontroller.GetComponent<sc_scenecontroller>().observator;
				cam.localPosition = Vector3.zero;
				cam.localEulerAngles = Vector3.zero;
		// Drops slots 0 to 9, so invent, quant and ammo need at least ten entries. Each item lands
		// within 1 unit horizontally and 0.5 vertically of the body.
		for(i=0;i<10;i++)
		{
		Vector3 newpos = Vector3.zero;
			newpos = transform.position;
			newpos.x+=Random.Range(-1f,1f);
			newpos.z+=Random.Range(-1f,1f);
			newpos.y+=Random.Range(-0.5f,0.5f);
			// A client asks the server to drop each item; the server drops them directly.
			if(Network.isClient)
			{
			myspawner.GetComponent<NetworkView>().RPC("dropitem",RPCMode.Server,invent[i],newpos,transform.rotation,quant[i],ammo[i]);
			}
			else
			{
			myspawner.GetComponent<sc_spawner>().dropitem(invent[i],newpos,transform.rotation,quant[i],ammo[i]);
			}
		}
		}
		}
		
		// After death, a second wait of dietime removes the corpse on all peers.
		if(state==1)
		{
		conter+=100*Time.deltaTime;
		if(conter>dietime)
		{
		GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.AllBuffered);
		}
		}
	}
	
	public void OnGUI()
	{
		
		int sec=0;
		
		
		
		GUI.skin = guiskin;
		
		if(!died)
		{
		// The seconds left are rounded up by the +1 and the int cast. With conter at 730,
		// (1500-730)/100+1 = 8.7, which is shown as 8.
		sec = (int)((lifetime - conter)/100 + 1);
		if(!reviving)
		{
		// frase 52 prefixes the countdown; while reviving, frase 69 replaces it.
		GUI.Label(new Rect(Screen.width/2-300,Screen.height/2-25,600,50),gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[52]+sec);
		}
		else
		{
		GUI.Label(new Rect(Screen.width/2-300,Screen.height/2-25,600,50),gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[69]);
		}
		}
		}
	
	[RPC]
	public void revive()
	{
		// Only the owner can revive, and only before the countdown ends.
		if(GetComponent<NetworkView>().isMine && state==0 && !died)
		{
		Transform newchar;
		// The new player appears 2.1 units above the body.
		newchar = (Transform)Network.Instantiate(playerprefab,new Vector3(transform.position.x,transform.position.y+2.1f,transform.position.z),playerprefab.rotation,0);
			newchar.GetComponent<sc_player>().beardnum = beardnum;
			newchar.GetComponent<sc_player>().shirtcolor = shirtcolor;
			newchar.GetComponent<sc_player>().beardcolor = beardcolor;
			newchar.GetComponent<sc_player>().myskin = myskin;
			
			newchar.GetComponent<sc_player>().cam = cam;
			newchar.GetComponent<sc_player>().gamecontrol = gamecontrol;
			newchar.GetComponent<sc_player>().playername = playername;
			newchar.GetComponent<sc_player>().mouse_sense = mouse_sense;
			newchar.GetComponent<sc_player>().myid = myid;
			newchar.GetComponent<sc_player>().lifes = lifes;
			// Other peers learn the new player's id through setid.
			newchar.GetComponent<sc_player>().GetComponent<NetworkView>().RPC("setid",RPCMode.Others,myid);
			newchar.GetComponent<sc_player>().autoreload = autoreload;
			newchar.GetComponent<sc_player>().myspawner = myspawner;
			// The new player is driven locally: physics and sc_player are on, and
			// sc_onlinecontroller is off.
			newchar.GetComponent<sc_player>().controled = true;
			newchar.GetComponent<Rigidbody>().isKinematic = false;
			newchar.GetComponent<sc_player>().enabled=true;
			newchar.GetComponent<sc_onlinecontroller>().enabled=false;
			
			myspawner.GetComponent<sc_spawner>().playerobj=newchar;
			
			// Copies as many slots as the new player's item array holds, so the corpse's arrays
			// must be at least that long.
			for(int i=0;i<newchar.GetComponent<sc_player>().item.Length;i++)
			{
				
				newchar.GetComponent<sc_player>().item[i] = invent[i];
				newchar.GetComponent<sc_player>().ammo[i] = ammo[i];
				newchar.GetComponent<sc_player>().quant[i] = quant[i];
			}
			
			// The corpse is removed on all peers once the new player exists.
			GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.AllBuffered);
		}
	}
	
	[RPC]
	public void setdied()
	{
		died=true;
	}
	
	/// <summary>
	/// While reviving is true, the countdown in Update pauses.
	/// </summary>
	[RPC]
	public void setreviving(bool isit)
	{
	reviving = isit;
	}
}
