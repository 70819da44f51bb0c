/*
 * Drives a networked wave-based zombie match from one component. Each frame Update samples the
 * frame rate, packs and prunes the list of player spawners, refreshes the scoreboard and pushes it
 * through the matchdata object's RPCs. Once gamestarted is set, Update also spawns ground items
 * and zombie waves and advances the match clock. Players are tracked as spawner objects whose
 * first spawners entries in everybodyspawners are the live slots; adding, removing and sorting
 * keep that prefix packed and tell each moved spawner its new index through the setpermission RPC.
 * When no Player-tagged object remains the match ends, and after a delay the results are saved
 * into gamecontrol and scene index 2 is loaded.
 */
using UnityEngine;

public class sc_matchcontroller : MonoBehaviour {
	
	/// <summary>
	/// Raised by one each time a wave starts; zombie stat bonuses scale with wave-1, so wave 1
	/// zombies keep their prefab values.
	/// </summary>
	public int wave;
	public int secstoincrease=30;
	public float rateincrease=0.5f;
	public GameObject[] itemspawnpoints;
	public float itemspawnrate=0.05f;
	/// <summary>
	/// Grows by 1000*itemspawnrate per second and triggers a spawn past 1000, so a rate of 0.05
	/// means one attempt about every 20 seconds.
	/// </summary>
	public float itemspawncont=0;
	/// <summary>
	/// Cap on objects tagged grounditem; no new item spawns while the scene holds this many or
	/// more.
	/// </summary>
	public int ismax=15;
	public float zspawncont=0;
	public float zspawnrate=0.2f;
	/// <summary>
	/// A wave spawns zminforwave+(wave-1)*ZperWave zombies, e.g. 15+2*4=23 on wave 3, still limited
	/// by zsmax.
	/// </summary>
	public int ZperWave=4;
	public GameObject[] zsinscene;
	public GameObject[] playersinscene;
	public GameObject[] bodiesinscene;
	public GameObject[] isinscene;
	public GameObject[] zspawnpoints;
	/// <summary>
	/// Cap on zumbi-tagged objects, checked before each single zombie spawn.
	/// </summary>
	public int zsmax=50;
	public int zminforwave=15;
	public Transform zumbifab;
	public Transform terra;
	public GameObject[] bagspawnpoints;
	public GameObject[] everybodyspawners;
	/// <summary>
	/// Number of live slots; entries 0 to spawners-1 of everybodyspawners are the connected
	/// players' spawners.
	/// </summary>
	public int spawners=0;
	public Transform gamecontrol;
	
	public int minute=0;
	public int second=0;
	/// <summary>
	/// Milliseconds accumulated toward the next whole second of match time.
	/// </summary>
	public float timecont=0;
	public int increasesecs=0;
	public bool gamestarted=false;
	
	public Transform matchdata;
	public Transform myspawner;
	
	public bool gameended=false;
	public float endgameconter=0;
	public int secstoendgame=3;
	public Transform[] grounditens;
	public bool separator_of_metal=false;
	
	public Transform supllyprefab;
	public Transform ammoboxprefab;
	public Transform[] itemsrand;
	/// <summary>
	/// Weights matched by index to itemsrand; an item's chance is its weight over the sum of all
	/// weights.
	/// </summary>
	public int[] itensprob;
	/// <summary>
	/// A random draw in 0..probmax-1 below probmin gives a weighted random item, otherwise an ammo
	/// box.
	/// </summary>
	public int probmax;
	public int probmin;
	/// <summary>
	/// Same draw for zombies: below backpackprobmin out of backpackprobmax sets carryitem.
	/// </summary>
	public int backpackprobmax;
	public int backpackprobmin;
	public float matinfoconter=0;
	public float matinfosendconter=0;
	public float endconter=0;
	
	/// <summary>
	/// Only the first bannedips entries are in use; the array length is the blacklist capacity.
	/// </summary>
	public string[] bannedip;
	public int bannedips=0;
	
	public int randomcont;
	public Transform[] contructions;
	public float sorttimer=0;
	/// <summary>
	/// Rolling per-frame FPS samples for the F1 graph; fpsnow counts filled entries until the
	/// buffer starts shifting.
	/// </summary>
	public int[] fpslist;
	public int fpsnow=0;
	
	public Texture cubinho;
	public Texture cubinho_b;
	
	/// <summary>
	/// Spawns the construction prefab at index bid for every peer and stamps it with the owner's
	/// id.
	/// </summary>
	public void generate_bulding(int bid,int ownerid,Vector3 pos,Quaternion rot){
		Transform build=(Transform)Network.Instantiate(contructions[bid],pos,rot,10);
		build.GetComponent<sc_haveowner>().id=ownerid;
	}
	
	/// <summary>
	/// Checks each new connection against the in-use blacklist entries by exact IP string and drops
	/// it on the first match.
	/// </summary>
	public void OnPlayerConnected(NetworkPlayer pl){
		int i=0;
		for(i=0;i<bannedips;i++){
			if(pl.ipAddress==bannedip[i]){
				Network.CloseConnection(pl, true);
				break;
			}
		}
	}

	/// <summary>
	/// Removes entry n by moving the last entry into its place, so the list order changes and
	/// indices shown in the F1 overlay shift.
	/// </summary>
	public void disban_player_ip(int n){
		if(n<bannedips){
			// Called directly rather than as an RPC, so only this machine's slot 0 spawner shows
			// the notice.
			everybodyspawners[0].GetComponent<sc_spawner>().receivechat("Ubanned: "+bannedip[n],5);
			bannedip[n]=bannedip[bannedips-1];
			bannedips--;
		}else{
			spreadchat("Invalid IP Id!",2);
		}
	}
	
	/// <summary>
	/// Bans the player in slot p: records the connection's IP in the next free blacklist entry,
	/// then closes the connection.
	/// </summary>
	public void ban_player_ip(int p){
		if(p<spawners){
			// Comparing the slot's owner with Network.player stops the local machine from banning
			// itself.
			if(everybodyspawners[p].GetComponent<NetworkView>().owner!=Network.player){
				if(bannedips<bannedip.Length){
					spreadchat("Admin banned "+everybodyspawners[p].GetComponent<sc_spawner>().playername,2);
					bannedip[bannedips]=everybodyspawners[p].GetComponent<NetworkView>().owner.ipAddress;
					Network.CloseConnection(everybodyspawners[p].GetComponent<NetworkView>().owner, true);
					bannedips++;
				}else{
					everybodyspawners[0].GetComponent<sc_spawner>().receivechat("Blacklist is full!",2);
				}
			}else{
				everybodyspawners[0].GetComponent<sc_spawner>().receivechat("Cant ban yourself!",2);
			}
		}

	}
	
	/// <summary>
	/// Same slot and self checks as banning, but nothing is recorded, so the player may reconnect.
	/// </summary>
	public void kick_player(int p){
		if(p<spawners){
			if(everybodyspawners[p].GetComponent<NetworkView>().owner!=Network.player){
				spreadchat("Admin kicked "+everybodyspawners[p].GetComponent<sc_spawner>().playername,2);
				Network.CloseConnection(everybodyspawners[p].GetComponent<NetworkView>().owner, true);
			}else{
				everybodyspawners[0].GetComponent<sc_spawner>().receivechat("Cant kick yourself!",2);
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Sends the message once through each live slot's NetworkView with RPCMode.All.
	/// </summary>
	public void server_say(string mes){
		int i=0;
		for(i=0;i<spawners;i++){
			everybodyspawners[i].GetComponent<NetworkView>().RPC("servermessage",RPCMode.All,mes);
		}
	}
	
	/// <summary>
	/// Broadcasts through each live slot's view, skipping empty slots; cor is passed on to
	/// receivechat as is.
	/// </summary>
	public void spreadchat(string mes,int cor){
		int i;
		for(i=0;i<spawners;i++){
			if(everybodyspawners[i]!=null){
				everybodyspawners[i].GetComponent<NetworkView>().RPC("receivechat",RPCMode.All,mes, cor);
			}
		}
	}
	
	/// <summary>
	/// Only the instance that owns this component's NetworkView spawns supply drops.
	/// </summary>
	public void spawnsuplly(){
		if(GetComponent<NetworkView>().isMine){
			int intchosen=0;
			Transform spawnedsuplly=null;
			// Supply drops use the same zombiespawn-tagged points as zombies (see Start).
			intchosen=Random.Range(0,bagspawnpoints.Length);
			Vector2 pointchosen=Vector2.zero;
			pointchosen.x=bagspawnpoints[intchosen].transform.position.x;
			pointchosen.y=bagspawnpoints[intchosen].transform.position.z;

			spawnedsuplly=(Transform)Network.Instantiate(supllyprefab,new Vector3(pointchosen.x,bagspawnpoints[intchosen].transform.position.y,pointchosen.y),bagspawnpoints[intchosen].transform.rotation,5);
			Vector3 tp=spawnedsuplly.position;
			// Lifts the drop by the height set on its own sc_suplly component above the chosen
			// point.
			tp.y+=	spawnedsuplly.GetComponent<sc_suplly>().height;
			spawnedsuplly.position=tp;
			
			// The spawning side sends position updates and does not take them, so this copy is the
			// authority for the object's movement.
			spawnedsuplly.GetComponent<sc_sendpositionupdate>().enabled=true;
			spawnedsuplly.GetComponent<sc_updateposition>().enabled=false;
		}
	}
	
	
	/// <summary>
	/// A negative id spawns nothing; otherwise quant, ammo and decay come from the caller, and
	/// decaytime is always set to 30000.
	/// </summary>
	public void spawnitem(int id,Vector3 pos,Quaternion rot,int quant,int ammo,bool decay){
		Transform grounditem=null;
		if(id>=0){
			grounditem=(Transform)Network.Instantiate(grounditens[id],pos,rot,6);
			grounditem.GetComponent<sc_updateposition>().enabled=false;
			grounditem.GetComponent<sc_sendpositionupdate>().enabled=true;
			grounditem.GetComponent<sc_canbetaken>().decaytime=30000;
			grounditem.GetComponent<sc_canbetaken>().quant=quant;
			grounditem.GetComponent<sc_canbetaken>().ammo=ammo;
			grounditem.GetComponent<sc_canbetaken>().decay=decay;
		}
	}
	
	
	/// <summary>
	/// Re-sends a known spawner its slot index, or adds it at the end if it is not among the live
	/// slots.
	/// </summary>
	public void updatepermission(GameObject Fspawner){
		int i=0;
		bool spawnerfounded=false;
		for(i=0;i<spawners;i++){
			if(everybodyspawners[i].gameObject==Fspawner){
				Fspawner.GetComponent<NetworkView>().RPC("setpermission",RPCMode.AllBuffered,true,i);
				spawnerfounded=true;
				// Setting i to spawners ends the loop after the first match.
				i=spawners;
			}
		}
		if(!spawnerfounded){
			addspawner(Fspawner);
		}
	}
	
	/// <summary>
	/// When every slot is taken the spawner is ignored and no message is sent.
	/// </summary>
	public void addspawner(GameObject Fspawner){
		int i=0;
		if(spawners<everybodyspawners.Length){
			everybodyspawners[spawners]=Fspawner;
			// AllBuffered stores the slot assignment, so peers that connect later receive it too.
			everybodyspawners[spawners].GetComponent<NetworkView>().RPC("setpermission",RPCMode.AllBuffered,true,spawners);
			spawners++;
			spreadchat(everybodyspawners[spawners-1].GetComponent<sc_spawner>().playername+" connected.",3);
			i=0;
			for(i=0;i<spawners;i++){
				(matchdata).GetComponent<sc_matchdata>().playernames[i]=everybodyspawners[i].GetComponent<sc_spawner>().playername;
				(matchdata).GetComponent<sc_matchdata>().playerkills[i]=everybodyspawners[i].GetComponent<sc_spawner>().kills;
				(matchdata).GetComponent<sc_matchdata>().playermoneys[i]=everybodyspawners[i].GetComponent<sc_spawner>().money;
				(matchdata).GetComponent<sc_matchdata>().playersingame=spawners;
			}
			
			// Names are sent one RPC per slot, then kills, money, pings and the player count in a
			// single syncinfo call.
			i=0;
			for(i=0;i<spawners;i++){
				(matchdata).GetComponent<NetworkView>().RPC("syncnames",RPCMode.Others,(matchdata).GetComponent<sc_matchdata>().playernames[i],i);
			}
			(matchdata).GetComponent<NetworkView>().RPC("syncinfo",RPCMode.Others,(matchdata).GetComponent<sc_matchdata>().playerkills,(matchdata).GetComponent<sc_matchdata>().playermoneys,(matchdata).GetComponent<sc_matchdata>().playerpings,(matchdata).GetComponent<sc_matchdata>().playersingame);
		}
	}
	
	/// <summary>
	/// Fills the freed slot with the last live spawner and re-sends its new index, then rebuilds
	/// and re-sends the scoreboard as adding does.
	/// </summary>
	public void removespawner(int slot){
		int i=0;
		everybodyspawners[slot]=everybodyspawners[spawners-1];
		if(everybodyspawners[slot]!=null){
			everybodyspawners[slot].GetComponent<NetworkView>().RPC("setpermission",RPCMode.All,true,slot);
		}
		spawners--;
		// The moved spawner's old slot is cleared, or sort_spawners counted it a second time.
		everybodyspawners[spawners]=null;
		i=0;
		for(i=0;i<spawners;i++){
		(matchdata).GetComponent<sc_matchdata>().playernames[i]=everybodyspawners[i].GetComponent<sc_spawner>().playername;
		(matchdata).GetComponent<sc_matchdata>().playerkills[i]=everybodyspawners[i].GetComponent<sc_spawner>().kills;
		(matchdata).GetComponent<sc_matchdata>().playermoneys[i]=everybodyspawners[i].GetComponent<sc_spawner>().money;
		(matchdata).GetComponent<sc_matchdata>().playersingame=spawners;
		}
		i=0;
		for(i=0;i<spawners;i++){
			(matchdata).GetComponent<NetworkView>().RPC("syncnames",RPCMode.Others,(matchdata).GetComponent<sc_matchdata>().playernames[i],i);
		}
		(matchdata).GetComponent<NetworkView>().RPC("syncinfo",RPCMode.Others,(matchdata).GetComponent<sc_matchdata>().playerkills,(matchdata).GetComponent<sc_matchdata>().playermoneys,(matchdata).GetComponent<sc_matchdata>().playerpings,(matchdata).GetComponent<sc_matchdata>().playersingame);
	}
	
	/// <summary>
	/// Moves each empty slot's gap to the end by pulling the furthest non-empty spawner into it.
	/// For [A, empty, B, empty], B moves to slot 1 and is told index 1; at slot 2 nothing non-empty
	/// lies beyond, so spawners becomes 2.
	/// </summary>
	public void sort_spawners(){
		int i=0;
		int j=0;
		for(i=0;i<everybodyspawners.Length;i++){
			if(everybodyspawners[i]==null){
				j=everybodyspawners.Length-1;
				for(;j>i;j--){
					if(everybodyspawners[j]!=null){
						everybodyspawners[i]=everybodyspawners[j];
						everybodyspawners[j]=null;
						everybodyspawners[i].GetComponent<NetworkView>().RPC("setpermission",RPCMode.All,true,i);
						break;
					}
				}
				// j reaching i means no spawner exists past this gap, so the live count ends here;
				// with no gaps spawners is left unchanged.
				if(j==i){
					spawners=i;
					break;	
				}
			}	
		}
	}
	
	
	// Use this for initialization
	public void Start () {
		// Spawn point arrays are filled once here; points added to the scene later are not picked
		// up.
		zspawnpoints=GameObject.FindGameObjectsWithTag("zombiespawn");
		itemspawnpoints=GameObject.FindGameObjectsWithTag("itemspawn");
		bagspawnpoints=GameObject.FindGameObjectsWithTag("zombiespawn");
		
		
		
		// Starting samples at 1 keeps the graph from reading zero.
		for(int i=0;i<fpslist.Length;i++){
			fpslist[i]=1;
		}
	}
	
	
	// Update is called once per frame
	public void Update () {
		
		int i=0;
		
		// While filling, samples go to indices 0 to Length-2. After that each frame shifts
		// everything left by one and writes the newest at Length-1, where i stops. With Length 4:
		// fill 0, 1, 2, then shift and write at 3.
		if(fpsnow<fpslist.Length-1){
			fpslist[fpsnow]=(int)(1/Time.deltaTime);
			fpsnow++;
		}else{
			i=0;
			for(i=0;i<fpslist.Length-1;i++){
				fpslist[i]=fpslist[i+1];
			}
			fpslist[i]=(int)(1/Time.deltaTime);
		}
		
		
	
		
		int j=0;
		int k=0;
		int l=0;
		float x=0;		
		float z=0;		
		Transform spawned=null;
		sorttimer+=Time.deltaTime;
		// Packs the spawner list twice a second.
		if(sorttimer>0.5f){
			sort_spawners();	
			sorttimer=0;
		}
		
		// Grows by 50 per second and fires past 100, so the scoreboard arrays are refreshed about
		// every 2 seconds.
		matinfoconter+=50*Time.deltaTime;
		if(matinfoconter>100){
		i=0;
		for(i=0;i<spawners;i++){
			(matchdata).GetComponent<sc_matchdata>().playerpings[i]=Network.GetAveragePing(everybodyspawners[i].GetComponent<NetworkView>().owner);
			(matchdata).GetComponent<sc_matchdata>().playernames[i]=everybodyspawners[i].GetComponent<sc_spawner>().playername;
			(matchdata).GetComponent<sc_matchdata>().playerkills[i]=everybodyspawners[i].GetComponent<sc_spawner>().kills;
			(matchdata).GetComponent<sc_matchdata>().playermoneys[i]=everybodyspawners[i].GetComponent<sc_spawner>().money;	
			(matchdata).GetComponent<sc_matchdata>().playersingame=spawners;
		}
		matinfoconter=0;
		}
			
		// Grows by 100 per second and fires past 75, so syncinfo goes out about every 0.75
		// seconds.
		matinfosendconter+=100*Time.deltaTime;
		if(matinfosendconter>75){
			(matchdata).GetComponent<NetworkView>().RPC("syncinfo",RPCMode.Others,(matchdata).GetComponent<sc_matchdata>().playerkills,(matchdata).GetComponent<sc_matchdata>().playermoneys,(matchdata).GetComponent<sc_matchdata>().playerpings,(matchdata).GetComponent<sc_matchdata>().playersingame);
			matinfosendconter=0;
		}
		
		
		
		//verifica se algum player disconectou sem avisar;
		i=0;
		for(i=0;i<spawners;i++){
			if(everybodyspawners[i]==null){
				// removespawner moves the last spawner into slot i and lowers the count, so i is
				// stepped back to check the new occupant of that slot.
				removespawner(i);
				i--;
			}
		}
		
		if(gamestarted==true){
		
			//verifica se precisa spawnar item no chao
			itemspawncont+=1000*itemspawnrate*Time.deltaTime;
			// The counter resets only after a spawn; at the item cap it keeps growing, so a spawn
			// follows as soon as the count drops.
			if(itemspawncont>1000){
				isinscene=GameObject.FindGameObjectsWithTag("grounditem");
				if(isinscene.Length<ismax){
					j=Random.Range(0,itemspawnpoints.Length);
					
					// The spawn point's scale sets the spawn area: a point with x scale 10 gives
					// an offset of up to 5 either side on x, and likewise on z.
					x=itemspawnpoints[j].transform.position.x+Random.Range(-itemspawnpoints[j].transform.localScale.x/2,itemspawnpoints[j].transform.localScale.x/2);
					z=itemspawnpoints[j].transform.position.z+Random.Range(-itemspawnpoints[j].transform.localScale.z/2,itemspawnpoints[j].transform.localScale.z/2);
					
					k=Random.Range(0,probmax);	
					if(k<probmin){
						
						// Weighted pick. With weights {5,3,2} the total is 10; a draw of 7 is
						// outside [0,5) and inside [5,8), so l becomes index 1.
						randomcont=0;
						for(i=0;i<itemsrand.Length;i++){
							randomcont+=itensprob[i];
						}
						l=Random.Range(0,randomcont);
						randomcont=0;
						for(i=0;i<itemsrand.Length;i++){
							if((l>=randomcont)&&(l<randomcont+itensprob[i])){
								l=i;
								break;
							}
							randomcont+=itensprob[i];
						}
						
						
						spawned=(Transform)Network.Instantiate(itemsrand[l],new Vector3(x,itemspawnpoints[j].transform.position.y+1.28f,z),itemsrand[l].rotation,5);
						if(spawned.GetComponent<sc_updateposition>()==null){
							Debug.Log(spawned.name);
						}
						spawned.GetComponent<sc_updateposition>().enabled=false;
						spawned.GetComponent<sc_sendpositionupdate>().enabled=true;
					}else{
						spawned=(Transform)Network.Instantiate(ammoboxprefab,new Vector3(x,itemspawnpoints[j].transform.position.y+1.28f,z),ammoboxprefab.rotation,5);
						spawned.GetComponent<sc_updateposition>().enabled=false;
						spawned.GetComponent<sc_sendpositionupdate>().enabled=true;
					}
					
					isinscene=GameObject.FindGameObjectsWithTag("grounditem");
					itemspawncont=0;
				}
			}
			
			//verifica se precisa criar inimigo
			zsinscene=GameObject.FindGameObjectsWithTag("zumbi");
			zspawncont+=1*Time.deltaTime;
			// A new wave starts whenever three or fewer zombies are left, including the first
			// frame after the match starts, when there are none.
			if(zsinscene.Length<=3){
				wave++;
				(matchdata).GetComponent<NetworkView>().RPC("syncwave",RPCMode.All,wave);
				spreadchat("Wave "+wave+" started!",5);
				zspawncont=0;
				for(i=0;i<spawners;i++){
					if(everybodyspawners[i]!=null){
						everybodyspawners[i].GetComponent<NetworkView>().RPC("servermessage",RPCMode.All,"Wave "+wave);	
					}
				}
				// zsinscene is refreshed after each spawn, so the zsmax check counts the zombies
				// added in this loop.
				for(i=0;i<zminforwave+((wave-1)*ZperWave);i++){
					if(zsinscene.Length<zsmax){
						if(zspawnpoints.Length>0){
							j=Random.Range(0,zspawnpoints.Length);
						}
						
						x=zspawnpoints[j].transform.position.x+Random.Range(-zspawnpoints[j].transform.localScale.x/2,zspawnpoints[j].transform.localScale.x/2);
						z=zspawnpoints[j].transform.position.z+Random.Range(-zspawnpoints[j].transform.localScale.z/2,zspawnpoints[j].transform.localScale.z/2);
						spawned=(Transform)Network.Instantiate(zumbifab,new Vector3(x,+zspawnpoints[j].transform.position.y+1.28f,z),zumbifab.rotation,5);
						spawned.GetComponent<Rigidbody>().isKinematic=false;
						
						spawned.GetComponent<sc_zumbionlinecontroller>().enabled=false;
						spawned.GetComponent<sc_zumbi>().enabled=true;
						spawned.GetComponent<sc_zumbi>().gamecontrol=gamecontrol;
						spawned.GetComponent<sc_zumbi>().matchcontrol=this.transform;
						
						// On wave 3 each zombie gains 8 headlife, 20 life, 1.2 to both damage
						// bounds and 0.12 speed, with speed capped at 6.
						spawned.GetComponent<sc_zumbi>().headlife+=4*(wave-1);
						spawned.GetComponent<sc_life>().quantia+=10*(wave-1);
						spawned.GetComponent<sc_zumbi>().dmgmin+=0.6f*(wave-1);
						spawned.GetComponent<sc_zumbi>().dmgmax+=0.6f*(wave-1);
						spawned.GetComponent<sc_zumbi>().speed+=0.06f*(wave-1);
						if(spawned.GetComponent<sc_zumbi>().speed>6){
							spawned.GetComponent<sc_zumbi>().speed=6;
						}
						
						k=Random.Range(0,backpackprobmax);	
						if(k<backpackprobmin){
							spawned.GetComponent<sc_zumbi>().carryitem=true;
						}
						
						// RPCMode.All also runs it here, so it is not called directly as well (the host got two).
						spawned.GetComponent<NetworkView>().RPC("nasceterra",RPCMode.All);
						
						zspawncont=0;
						zsinscene=GameObject.FindGameObjectsWithTag("zumbi");
						
					}
				}
			}
			
			//atualiza timer
			if(gameended==false){
				// Subtracting 1000 rather than zeroing keeps the leftover milliseconds, so the
				// clock doesn't drift.
				timecont+=1000*Time.deltaTime;
				if(timecont>1000){
					second++;
					if(second>=60){
						minute++;
						second-=60;
					}
					increasesecs++;
					// With secstoincrease 30 this fires when increasesecs reaches 31, so
					// zspawnrate rises every 31 seconds.
					if(increasesecs>secstoincrease){
						zspawnrate+=rateincrease;
						increasesecs=0;
					}
					timecont-=1000;
				}
			}
	
			//if all dead
			playersinscene=GameObject.FindGameObjectsWithTag("Player");
			// Only checked while the match runs, so the match ends once no Player-tagged object is
			// left.
			if(playersinscene.Length==0){
				gameended=true;
			}
		}
		
		if(gameended==true){
			//sinc data
			endconter+=100*Time.deltaTime;
			// endconter grows by 100 per second, so results begin going out 4 seconds after the
			// end and are re-sent each frame after that.
			if(endconter>400){
				for(i=0;i<spawners;i++){
					if(everybodyspawners[i]!=null){
						if(!everybodyspawners[i].GetComponent<NetworkView>().isMine){
							everybodyspawners[i].GetComponent<NetworkView>().RPC("endgame",RPCMode.OthersBuffered,(matchdata).GetComponent<sc_matchdata>().zombieskilled,(matchdata).GetComponent<sc_matchdata>().seconds,(matchdata).GetComponent<sc_matchdata>().minutes);
						}
					}
				}
				endgameconter+=1000*Time.deltaTime;
				// Leaves secstoendgame seconds after the results start going out, or at once if
				// one or no players remain.
				if((endgameconter>1000*secstoendgame)||(spawners<=1)){
					Cursor.visible=true;
					Screen.lockCursor=false;
					gamecontrol.GetComponent<sc_gamecontrol>().lastscore=matchdata.GetComponent<sc_matchdata>().zombieskilled;
					gamecontrol.GetComponent<sc_gamecontrol>().timesurvivedsecs=matchdata.GetComponent<sc_matchdata>().seconds;
					gamecontrol.GetComponent<sc_gamecontrol>().timesurvivedmins=matchdata.GetComponent<sc_matchdata>().minutes;
					gamecontrol.GetComponent<sc_gamecontrol>().cam.parent=null;
					gamecontrol.GetComponent<sc_gamecontrol>().cam.localPosition=Vector3.zero;
					gamecontrol.GetComponent<sc_gamecontrol>().cam.localEulerAngles=Vector3.zero;
					gamecontrol.GetComponent<sc_gamecontrol>().disconecplease=true;
					gamecontrol.GetComponent<sc_gamecontrol>().gamestate=12;
					// Adds this player's match money to their saved total before saving and
					// loading scene index 2.
					gamecontrol.GetComponent<sc_gamecontrol>().money=gamecontrol.GetComponent<sc_gamecontrol>().money+myspawner.GetComponent<sc_spawner>().money;
					gamecontrol.GetComponent<sc_gamecontrol>().lastaccmoney=myspawner.GetComponent<sc_spawner>().money;
					gamecontrol.GetComponent<sc_gamecontrol>().save();
					Application.LoadLevel(2);	
				}
			}
		}
		
		(matchdata).GetComponent<sc_matchdata>().minutes=minute;
		(matchdata).GetComponent<sc_matchdata>().seconds=second;
		(matchdata).GetComponent<sc_matchdata>().isstarted=gamestarted;
	}
	
	
	
	
	/// <summary>
	/// While F1 is held, draws the FPS graph, the blacklist with the index used to unban, and the
	/// latest zombie and item counts.
	/// </summary>
	public void OnGUI(){
		int i=0;
		float perc=0;
		int fpsint=0;
		if(Input.GetKey (KeyCode.F1)){
			Color overlay=GUI.color;
			overlay.a=0.9f;
			GUI.color=overlay;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),cubinho_b,ScaleMode.StretchToFill, true, 10f);
			GUI.color=Color.white;
			
			
			perc=1/Time.smoothDeltaTime;
			fpsint=(int)perc;
			
			GUI.Label(new Rect(200,5,400,40),"FPS "+fpsint);
			for(i=0;i<fpsnow;i++){
				// Each bar is 1 pixel wide and as tall as its FPS value. Its colour goes from red
				// to green as FPS nears 60, so 30 FPS is halfway.
				perc=(float)fpslist[i]/60;
				GUI.color=Color.Lerp(Color.red,Color.green,perc);
				GUI.DrawTexture(new Rect(200+i,25,1,fpslist[i]),cubinho,ScaleMode.StretchToFill, true, 10f);
				GUI.color=Color.white;
			}
			GUI.Label(new Rect(10,5,400,40),"BAN. IP.");
			for(i=0;i<bannedips;i++){
				GUI.Label(new Rect(10,30+(30*i),400,40),i+" = "+bannedip[i]);
			}
			GUI.Label(new Rect(200,150,400,40),"SERVER INFO");
			GUI.Label(new Rect(200,170,400,40),"Zombie = "+zsinscene.Length);
			GUI.Label(new Rect(200,190,400,40),"Item = "+isinscene.Length);
			
		}
	}
	
}
