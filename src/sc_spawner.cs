using UnityEngine;

/// <summary>
/// One per connected player, owned by that player's peer. It registers with the host's
/// sc_matchcontroller, spawns the player once allowed, hands chat, dropped items and supply calls
/// to the server, keeps the player's match kills and money, and ends the match on its owner.
/// </summary>
public class sc_spawner : MonoBehaviour {
	public Transform matchdata;
	public Transform gamecontrol;
	public Transform playerobj;
	public float mousesense = 1;
	public bool autoreload;
	public bool autoaim;
	public int my_beard = -1;
	public int my_shirtcolor;
	public int my_skincolor;
	public int my_beardcolor;
	public int[] inve = new int[10];
	public string playername;
	public bool canspawn;
	public int myid = -1;
	public int kills;
	public int money;
	//0 = waiting for permission
	//1 = in the match
	//2 = match ended
	public int state;
	public GUISkin guiskin;
	public string servermes;
	public float servermes_a;

	public void Start () {
		if (!GetComponent<NetworkView>().isMine) {
			enabled = false;
		}
		// The host's own spawner is added by sc_gamecontrol; a client's asks the server, sending
		// the name the roster shows.
		if (GetComponent<NetworkView>().isMine && Network.isClient) {
			GetComponent<NetworkView>().RPC("askpermission", RPCMode.Server, playername);
		}
	}

	public void Update () {
		// canspawn is cleared when the player dies, so the player is spawned once; revives go
		// through the dead body.
		if (state == 1 && canspawn && playerobj == null) {
			spawnplayer();
		}
		// 2 at a new message: fully shown for 2 s, then fades out over 2 s.
		if (servermes_a > 0) {
			servermes_a -= 0.5f*Time.deltaTime;
		}
	}

	public void OnGUI () {
		if (servermes_a > 0) {
			GUI.skin = guiskin;
			Color col = Color.white;
			col.a = Mathf.Clamp01(servermes_a);
			GUI.color = col;
			GUI.Label(new Rect(Screen.width/2-300, Screen.height/2-200, 600, 50), servermes);
			GUI.color = Color.white;
		}
	}

	public sc_matchcontroller matchcontroller () {
		return GameObject.Find("gamecontroler").GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>();
	}

	/// <summary>
	/// Creates the player at the map's spawn point with this spawner's look, settings and
	/// inventory: a gun comes with a full magazine and receiverammo in reserve, any other item
	/// as a stack of one.
	/// </summary>
	public void spawnplayer () {
		int i = 0;
		Transform newchar;
		Transform spawnpoint;
		Vector3 pos;
		sc_gamecontrol gc = gamecontrol.GetComponent<sc_gamecontrol>();
		sc_player pl;
		
		// A random point inside the spawn point's x/z scale, as the zombie and item spawn
		// points are used.
		spawnpoint = gc.scenecontroller.GetComponent<sc_scenecontroller>().playerspawn;
		pos = spawnpoint.position;
		pos.x += Random.Range(-spawnpoint.localScale.x/2, spawnpoint.localScale.x/2);
		pos.z += Random.Range(-spawnpoint.localScale.z/2, spawnpoint.localScale.z/2);
		newchar = (Transform)Network.Instantiate(gc.playerprefab, pos, gc.playerprefab.rotation, 0);
		pl = newchar.GetComponent<sc_player>();
		pl.beardnum = my_beard;
		pl.shirtcolor = my_shirtcolor;
		pl.beardcolor = my_beardcolor;
		pl.myskin = my_skincolor;
		pl.cam = gc.cam;
		pl.gamecontrol = gamecontrol;
		pl.playername = playername;
		pl.mouse_sense = mousesense;
		pl.autoreload = autoreload;
		pl.autoaim = autoaim;
		pl.myid = myid;
		newchar.GetComponent<NetworkView>().RPC("setid", RPCMode.Others, myid);
		pl.myspawner = transform;
		pl.controled = true;
		newchar.GetComponent<Rigidbody>().isKinematic = false;
		pl.enabled = true;
		newchar.GetComponent<sc_onlinecontroller>().enabled = false;
		for (i = 0; i < pl.item.Length; i++) {
			pl.item[i] = inve[i];
			pl.quant[i] = 0;
			pl.ammo[i] = 0;
			if (inve[i] >= 0) {
				if (gc.itemlist[inve[i]].tipo == 0) {
					pl.quant[i] = gc.itemlist[inve[i]].prefab.GetComponent<sc_gunscript>().maxammo;
					pl.ammo[i] = gc.itemlist[inve[i]].prefab.GetComponent<sc_gunscript>().receiverammo;
				} else {
					pl.ammo[i] = 1;
				}
			}
		}
		playerobj = newchar;
	}

	/// <summary>
	/// Runs on the server's copy of a client's spawner.
	/// </summary>
	[RPC]
	public void askpermission (string RPCplayername) {
		playername = RPCplayername;
		matchcontroller().updatepermission(gameObject);
	}

	/// <summary>
	/// The host's matchcontroller sends it when it adds the spawner and again, with the new
	/// index, whenever it renumbers the roster. Only the first grant allows the spawn.
	/// </summary>
	[RPC]
	public void setpermission (bool allowed, int id) {
		myid = id;
		if (state == 0 && allowed) {
			canspawn = true;
			state = 1;
		}
		// A renumbered player keeps being credited for his kills.
		if (playerobj != null && playerobj.GetComponent<sc_player>() != null) {
			playerobj.GetComponent<sc_player>().myid = id;
			playerobj.GetComponent<NetworkView>().RPC("setid", RPCMode.Others, id);
		}
	}

	/// <summary>
	/// Sent to every spawner on every peer; only the owner's copy shows the line, so each peer
	/// shows it once.
	/// </summary>
	[RPC]
	public void receivechat (string mes, int cor) {
		if (GetComponent<NetworkView>().isMine) {
			// sc_gamecontrol hands matchdata over only in its next Update, and the host's first
			// line ("X connected.") comes before that.
			if (matchdata == null && GameObject.Find("matchdata(Clone)") != null) {
				matchdata = GameObject.Find("matchdata(Clone)").transform;
			}
			if (matchdata != null) {
				matchdata.GetComponent<sc_matchdata>().addmessage(mes, cor);
			}
		}
	}

	[RPC]
	public void servermessage (string mes) {
		servermes = mes;
		servermes_a = 2;
	}

	[RPC]
	public void sendchat (string mes, int cor) {
		if (Network.isServer) {
			matchcontroller().spreadchat(mes, cor);
		} else {
			GetComponent<NetworkView>().RPC("sendchat", RPCMode.Server, mes, cor);
		}
	}

	/// <summary>
	/// Drops an item on the ground (it decays); empty slots (-1) drop nothing.
	/// </summary>
	[RPC]
	public void dropitem (int id, Vector3 pos, Quaternion rot, int quant, int ammo) {
		if (id != -1) {
			if (Network.isServer) {
				matchcontroller().spawnitem(id, pos, rot, quant, ammo, true);
			} else {
				GetComponent<NetworkView>().RPC("dropitem", RPCMode.Server, id, pos, rot, quant, ammo);
			}
		}
	}

	[RPC]
	public void asksuplly () {
		if (Network.isServer) {
			matchcontroller().spawnsuplly();
		} else {
			GetComponent<NetworkView>().RPC("asksuplly", RPCMode.Server);
		}
	}

	[RPC]
	public void addkill () {
		kills++;
	}

	[RPC]
	public void addmoney (int m) {
		money += m;
	}

	/// <summary>
	/// The host sends it to the clients' spawners when the match is over; on the owner it does
	/// what sc_matchcontroller does for the host: score screen, earnings saved, back to the menu.
	/// </summary>
	[RPC]
	public void endgame (int score, int secs, int mins) {
		// The host repeats the call every frame until it quits, so it is done once.
		if (GetComponent<NetworkView>().isMine && state != 2) {
			state = 2;
			sc_gamecontrol gc = gamecontrol.GetComponent<sc_gamecontrol>();
			Cursor.visible = true;
			Screen.lockCursor = false;
			gc.lastscore = score;
			gc.timesurvivedsecs = secs;
			gc.timesurvivedmins = mins;
			gc.cam.parent = null;
			gc.cam.localPosition = Vector3.zero;
			gc.cam.localEulerAngles = Vector3.zero;
			gc.disconecplease = true;
			gc.gamestate = 12;
			gc.money = gc.money + money;
			gc.lastaccmoney = money;
			gc.save();
			Application.LoadLevel(2);
		}
	}
}
