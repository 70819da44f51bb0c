/*
 * Draws the player's on-screen HUD on each GUI pass and holds the RPC handlers that change this
 * player's held and belt items, animations, name, id, flash light, blood splats and inventory.
 * OnGUI reads state that the RPCs write. spillblood fills the bloodalpha, bloodpos and bloodtype
 * arrays, which OnGUI draws and fades. receiveitem and receiveammo fill the item, quant and ammo
 * slot arrays that the inventory and counters show, and set the message fields that OnGUI fades.
 * changeitem replaces handitem, whose sc_gunscript supplies the scope, crosshair flag and aiming
 * ray. Item data comes from the itemlist on the gamecontrol object.
 */
using UnityEngine;
using System.Collections;
using System;
using Hashtable = System.Collections.Hashtable;


public partial class sc_player : MonoBehaviour
{
	public void OnGUI()
	{
		int life = 0;
		int sprintbarint = 0;
		int i = 0;
		float fa = 0;
		
		// With the HUD hidden, only the match-start prompt in the else branch is drawn.
		if(showhud)
		{
			
			// A negative item id marks an empty slot, so it is checked before indexing itemlist;
			// tipo 0 items are read through the sc_gunscript on handitem.
			if(item[itemselected] >= 0)
			{
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)
				{
					if(showscope)
					GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), handitem.GetComponent<sc_gunscript>().scope, ScaleMode.ScaleToFit, true);
					
				}
				
			}
			
			
			if(bleeding > 0)
			{
				GUI.color = Color.red;
				// The red overlay pulses: fa is a cosine of red_a scaled to plus or minus 0.2, and
				// its absolute value becomes the alpha. For example, red_a 0.5 gives 0 (invisible)
				// and red_a 1 gives -0.2, which is drawn at alpha 0.2.
				fa = (Mathf.Cos(red_a*Mathf.PI) * 0.2f);
				if(fa < 0)
				{
					Color newcol = GUI.color;
					newcol.a = -fa;
					GUI.color = newcol;
				}else
				{
					Color newcol = GUI.color;
					newcol.a = fa;
					GUI.color = newcol;
				}
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), whitecube, ScaleMode.StretchToFill, true);
			}
			
			//if bloods active
			GUI.color = Color.white;
			
			for(i=0; i<bloods;i++)
			{
				Color newcol = GUI.color;
				newcol.a = bloodalpha[i];
				GUI.color = newcol;
				
				// Each splat is drawn at eight times its texture size, centred on bloodpos; a
				// 32x32 texture covers 256x256 pixels, starting 128 left of and above the point.
				GUI.DrawTexture(new Rect(bloodpos[i].x-bloodspill[bloodtype[i]].width*4, bloodpos[i].y-bloodspill[bloodtype[i]].height*4, bloodspill[bloodtype[i]].width*8, bloodspill[bloodtype[i]].height*8), bloodspill[bloodtype[i]], ScaleMode.StretchToFill, true);
			}
			
			//reduce alpha
			for(i=0;i<bloods;i++)
			{
				// Alpha drops by 0.1 times the frame time on each pass through this loop.
				bloodalpha[i] -= 0.1f*Time.deltaTime;
				if(bloodalpha[i] <= 0)
				{
					bloodalpha[i] = 0;
					
					// A faded splat is removed by copying the last active entry into its place and
					// decrementing bloods, so active entries stay packed in indices 0 to bloods-1.
					bloodalpha[i] = bloodalpha[bloods-1];
					bloodpos[i] = bloodpos[bloods-1];
					bloodtype[i] = bloodtype[bloods-1];
					
					bloods --;
				}
				
			}
			
			
			
			if(armstate == 15)
			{
				GUI.skin = guiskin_WB;
				Color newcol = GUI.color;
				newcol.a = 0.4f;
				GUI.color = newcol;
				
				// The charge bar is 90 pixels per unit of throw_charge and centred horizontally;
				// throw_charge 1 gives a 90-pixel bar starting 45 pixels left of centre.
				GUI.Box(new Rect((Screen.width/2)-(throw_charge*90/2), Screen.height-45, throw_charge*90, 9), string.Empty);
			}
			// Alpha is reset to 1 here because the state-15 branch may have left it at 0.4, or the
			// splat loop at the last splat's alpha.
			Color newcol2 = GUI.color;
			newcol2.a = 1;
			GUI.color = newcol2;
			
			if(real_crouching)
			GUI.DrawTexture(new Rect(5, Screen.height-42-crouch_stand_icons[1].height, crouch_stand_icons[1].width, crouch_stand_icons[1].height), crouch_stand_icons[1], ScaleMode.StretchToFill, true);
			else
			GUI.DrawTexture(new Rect(5, Screen.height-42-crouch_stand_icons[0].height, crouch_stand_icons[0].width, crouch_stand_icons[0].height), crouch_stand_icons[0], ScaleMode.StretchToFill, true);
			
			
			GUI.DrawTexture(new Rect(55, Screen.height-65-detection_icons[0].height, detection_icons[0].width, detection_icons[0].height), detection_icons[0], ScaleMode.StretchToFill, true);
			GUI.DrawTexture(new Rect(55, Screen.height-45-detection_icons[1].height, detection_icons[1].width, detection_icons[1].height), detection_icons[1], ScaleMode.StretchToFill, true);
			
			
			GUI.skin = whitebarskin;
			// The noise bar is 10 to 85 pixels wide; a fakebarulho of 120 or more clamps fa to 1,
			// which gives the full 85.
			fa = ((fakebarulho) / 120);
			if(fa > 1)fa = 1;
			
			GUI.Box(new Rect(85, Screen.height-79, 10+(75*fa), 10), string.Empty);
			
			// The exposure bar uses the mean of fake_exposi and exposiback with no clamp, so a
			// mean above 1 draws wider than 85 pixels.
			GUI.Box(new Rect(85, Screen.height-56, 10+(75*((fake_exposi+exposiback)/2)), 10), string.Empty);
			
			
			sprintbarint = (int)sprintbar;
			
			GUI.skin = guiskinammoL;
			
			Color newcol3 = GUI.color;
			newcol3.a = 0.6f;
			GUI.color = newcol3;
			GUI.Box(new Rect(5, Screen.height-30, 210, 20), string.Empty);
			Color newcol4 = GUI.color;
			newcol4.a = 1;
			
			GUI.color = newcol4;
			
			GUI.skin = guiskin;
			// Two life bars share one rect: sec_life is drawn first in grey, then currentlife in
			// white on top, so where sec_life exceeds currentlife the difference shows grey. Both
			// use 2 pixels per point; life 50 gives a 110-pixel box and puts the percentage label
			// at x 115.
			life = (int)sec_life;
			GUI.color = Color.gray;
			GUI.Box(new Rect(5, Screen.height-30, 10+(life*2), 20), string.Empty);
			life = (int)currentlife;
			GUI.color = Color.white;
			GUI.Label(new Rect(15+(life*2), Screen.height-35, 400, 25), string.Empty+life+"%");
			GUI.Box(new Rect(5, Screen.height-30, 10+(life*2), 20), string.Empty);
			
			
			GUI.skin = guiskin2;
			
			// The sprint bar is dimmed to alpha 0.2 while it is below mintosrpint.
			if(sprintbarint < mintosrpint)
			{	
				Color newcol5 = GUI.color;
				newcol5.a = 0.2f;
				GUI.color = newcol5;
			}
			
			GUI.Box(new Rect(5, Screen.height-40, 10+(sprintbarint*2), 10), string.Empty);
			Color newcol6 = GUI.color;
			newcol6.a = 1;
			
			GUI.color = newcol6;
			
			
			
			if(item[itemselected] >= 0)
			{
				
				GUI.skin = guiskinammoR;
				GUI.Label(new Rect(Screen.width - 210, Screen.height-30, 200, 30), gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].nome);
				
				// tipo 0 items show quant followed by "/" and ammo; tipo 3, 4 and 5 show only "x"
				// and the ammo count.
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)
				{
					GUI.skin = guiskinammoR;
					GUI.Label(new Rect(Screen.width - 105, Screen.height-60, 50, 30), string.Empty+quant[itemselected]);
					GUI.skin = guiskinammoL;
					GUI.Label(new Rect(Screen.width - 50, Screen.height-60, 100, 30), "/ "+ammo[itemselected]);
					
					GUI.skin = guiskin;
				}
				
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 3)
				{
					GUI.skin = guiskinammoL;
					GUI.Label(new Rect(Screen.width - 50, Screen.height-60, 100, 30), "x"+ammo[itemselected]);
					
					GUI.skin = guiskin;
				}
				
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 4)
				{
					GUI.skin = guiskinammoL;
					GUI.Label(new Rect(Screen.width - 50, Screen.height-60, 100, 30), "x"+ammo[itemselected]);
					
					GUI.skin = guiskin;
				}
				
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 5)
				{
					GUI.skin = guiskinammoL;
					GUI.Label(new Rect(Screen.width - 50, Screen.height-60, 100, 30), "x"+ammo[itemselected]);
					
					GUI.skin = guiskin;
				}
				
				
				
				
				
			}
			
			
			LayerMask mask = new LayerMask();
			bool hit = false;
			RaycastHit hitt = new RaycastHit();
			Vector2 markpos = Vector2.zero;
				// The aim marker defaults to the screen centre and moves only when the gun ray
				// below hits something.
				markpos = new Vector2(Screen.width/2, Screen.height/2);
			
			
			if(item[itemselected] >= 0 && armstate == 0)
			{
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0 && handitem != null)
				{
					
					// Layer bitmask for the raycast, used as given.
					mask = 2099456;
					
					
					// The ray starts at the gun's output transform and runs along its local right
					// axis for up to 80 units.
					hit = Physics.Raycast(handitem.GetComponent<sc_gunscript>().output.position, handitem.GetComponent<sc_gunscript>().output.right,  out hitt, 80, mask);
					
					
					if(hit)
					{
						markpos.x = cam.GetComponent<Camera>().WorldToScreenPoint(hitt.point).x;
						markpos.y = cam.GetComponent<Camera>().WorldToScreenPoint(hitt.point).y;
						// WorldToScreenPoint counts y from the bottom of the screen while GUI
						// counts from the top, so y is flipped.
						markpos.y = Screen.height - markpos.y;
					}
				}
			}
			
			
			// The crosshair, interaction sign, revive bar and message are drawn only while the
			// spawner's state is 1.
			if(myspawner.GetComponent<sc_spawner>().state == 1)
			{
				if(armstate == 0 || armstate == 12 || armstate == 6)
				{
					
					// A negative interacttype means there is nothing to interact with, so a
					// crosshair is shown; otherwise interactsign[interacttype] is drawn in its
					// place. Zooming, and guns without the crosshair flag, show neither.
					if(interacttype < 0)
					{	
						if(zooming == false && item[itemselected] >= 0)
						{
							
							if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)
							{
								if(handitem.GetComponent<sc_gunscript>().crosshair)
								{
									//normal mira
									GUI.color = Color.white;
									
										Color pp = GUI.color;
										pp.a = 0.4f;
										GUI.color = pp;
										// Each crosshair is a faint centre dot plus the full-alpha
										// marker at markpos, with the red hitmarker over it at
										// alpha hitM_conter, which add_hitmarker sets to 2.
										GUI.DrawTexture(new Rect(Screen.width/2-8, Screen.height/2-8, 16, 16), pointcrosshair, ScaleMode.StretchToFill, true);
										Color col = GUI.color;
										col.a = 1;
										GUI.color = col;
										
										GUI.DrawTexture(new Rect(markpos.x-(16), markpos.y-(16), 32, 32), crosshair, ScaleMode.StretchToFill, true);
										GUI.color = Color.red;
										Color pp2 = GUI.color;
										pp2.a = hitM_conter;
										GUI.color = pp2;
										GUI.DrawTexture(new Rect(markpos.x-(16), markpos.y-(16), 32, 32), hitmarker, ScaleMode.StretchToFill, true);
									
								}
							}else
							{
								// Non-gun items always get the crosshair; markpos stays at the
								// screen centre for them because the ray only runs for tipo 0.
								GUI.color = Color.white;
								
									Color pp = GUI.color;
									pp.a = 0.4f;
									GUI.color = pp;
									GUI.DrawTexture(new Rect(Screen.width/2-8, Screen.height/2-8, 16, 16), pointcrosshair, ScaleMode.StretchToFill, true);
									Color col = GUI.color;
									col.a = 1;
									GUI.color = col;
									
									GUI.DrawTexture(new Rect(markpos.x-(16), markpos.y-(16), 32, 32), crosshair, ScaleMode.StretchToFill, true);
									GUI.color = Color.red;
									Color pp2 = GUI.color;
									pp2.a = hitM_conter;
									GUI.color = pp2;
									GUI.DrawTexture(new Rect(markpos.x-(16), markpos.y-(16), 32, 32), hitmarker, ScaleMode.StretchToFill, true);
								
							}
						}
					}else
					{
						//mostra tipo interaccao
						GUI.DrawTexture(new Rect(Screen.width/2-16, Screen.height/2-16, 32, 32), interactsign[interacttype], ScaleMode.StretchToFill, true);
						
					}
				}
				
				
				
				if(armstate == 10)
				{
					GUI.skin = guiskinammoL;
					life = 500;
					// The revive bar has a 510-pixel background and a fill of rpcbar+10 pixels, so
					// an rpcbar of 500 fills it. The label appends revivetarget's player name to
					// phrase 51 of the current language.
					GUI.Box(new Rect((Screen.width/2)-250, (Screen.height/2)-10, life+10, 20), string.Empty);
					GUI.skin = guiskinammoR;
					
					life = (int)rpcbar;
					
					GUI.Box(new Rect((Screen.width/2)-250, (Screen.height/2)-10, life+10, 20), string.Empty);
					
					GUI.skin = guiskin2;
					GUI.Label(new Rect((Screen.width/2)-300, (Screen.height/2)-50,600,50), gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[51]+revivetarget.GetComponent<sc_deadplayer>().playername);
				}
				
				
				GUI.skin = guiskin2;
				GUI.color = message_col;
					Color newcol7 = GUI.color;
					newcol7.a = message_a;
					GUI.color = newcol7;
					// The message fades by 0.5 times the frame time on each pass and stops at 0;
					// the RPCs below set message_a back to 1 to show a new message.
					GUI.Label(new Rect((Screen.width/2)-300, (Screen.height/2)-25,600,50), the_message);
					message_a -= 0.5f*Time.deltaTime;
					if(message_a < 0)message_a = 0;
				GUI.color = Color.white;
			}
			
			// The nested ifs act as one AND. When all hold, phrase 35 is shown, and Return sets
			// the match controller's gamestarted, which then hides the prompt. The same block is
			// repeated in the else branch so that it also works with the HUD hidden.
			if(gamecontrol.GetComponent<sc_gamecontrol>().gamestate == 3)
			if(!gamecontrol.GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>().gamestarted)
			if(myspawner.GetComponent<sc_spawner>().state == 1)
			if(!Input.GetKey(KeyCode.Tab))
			if(controled)
			{
				GUI.skin = guiskin2;
				GUI.Label(new Rect((Screen.width/2)-300, (Screen.height/2)-125,600,100), gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[35]);
				
				if(Input.GetKeyDown(KeyCode.Return))
				{
					gamecontrol.GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>().gamestarted = true;
				}
			}
			// Looks up the matchdata object by its clone name; phrase 34 is shown until its
			// isstarted is set.
			if(gamecontrol.GetComponent<sc_gamecontrol>().gamestate == 6)
			if(GameObject.Find("matchdata(Clone)") != null)
			if(!GameObject.Find("matchdata(Clone)").GetComponent<sc_matchdata>().isstarted)
			if(myspawner.GetComponent<sc_spawner>().state == 1)
			{
				GUI.skin = guiskin2;
				GUI.Label(new Rect((Screen.width/2)-300, (Screen.height/2)-125,600,100), gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[34]);
			}
			
			//show inventory
			
			for(i=0; i<item.Length; i++)
			{
				// Slot backgrounds are 96x33 and stacked 35 pixels apart, starting 175 above
				// mid-height; the slot at itemtoselect is drawn at alpha 0.3 and the rest at 0.1.
				// Item icons are then drawn at full alpha for itemselected and 0.6 otherwise.
				if(i == itemtoselect)
				{
					Color newcol5 = GUI.color;
					newcol5.a = 0.3f;
					GUI.color = newcol5;
				}else
				{
					Color newcol5 = GUI.color;
					newcol5.a = 0.1f;
					GUI.color = newcol5;
				}
				GUI.DrawTexture(new Rect(Screen.width-100, (Screen.height/2 - 175) + (35*i), 96, 33), gamecontrol.GetComponent<sc_gamecontrol>().backsprite, ScaleMode.StretchToFill, true);
				
				if(item[i] >= 0)
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[i]].sprite != null)
				{
					if(i == itemselected)
					{
						Color newcol8 = GUI.color;
						newcol8.a = 1;
						GUI.color = newcol8;
					}else
					{
						Color newcol9 = GUI.color;
						newcol9.a = 0.6f;
						GUI.color = newcol9;
					}
					GUI.DrawTexture(new Rect(Screen.width-100, (Screen.height/2 - 175) + (35*i), 96, 33), gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[i]].sprite, ScaleMode.StretchToFill, true);
				}
			}
		}else
		{
			if(gamecontrol.GetComponent<sc_gamecontrol>().gamestate == 3)
			if(!gamecontrol.GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>().gamestarted)
			if(myspawner.GetComponent<sc_spawner>().state == 1)
			if(!Input.GetKey(KeyCode.Tab))
			if(controled)
			{
				GUI.skin = guiskin2;
				GUI.Label(new Rect((Screen.width/2)-300, (Screen.height/2)-125,600,100), gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[35]);
				
				if(Input.GetKeyDown(KeyCode.Return))
				{
					gamecontrol.GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>().gamestarted = true;
				}
			}
		}
	}
	
	
	public void add_hitmarker()
	{
		hitM_conter = 2;
	}
	
	/// <summary>
	/// Returns true only for ids that index itemlist, so the -1 empty-slot marker and out-of-range
	/// ids received over the network are rejected before any itemlist lookup in the RPCs.
	/// </summary>
	private bool validitemid(int id)
	{
		ICollection list = gamecontrol.GetComponent<sc_gamecontrol>().itemlist;
		return id >= 0 && list != null && id < list.Count;
	}
	
	
	
	/// <summary>
	/// Destroys the placer's GameObject along with this player, if a placer exists.
	/// </summary>
	public void OnDestroy()
	{
		if(placer != null)
		{
			UnityEngine.Object.Destroy(placer.gameObject);
			
		}
	}
	
	
	[RPC]
	public void activelight ()
	{
		flashconter = 100;
		flash.GetComponent<Light>().enabled = true;
	}
	
	[RPC]
	public void spillblood ()
	{
		int chose = 0;
		
		//chose where to spill
		if(bloods < bloodalpha.Length)
		{
			chose = bloods;
			
			bloodalpha[chose] = 0.4f;
			bloodpos[chose].x = UnityEngine.Random.Range(0,Screen.width);
			bloodpos[chose].y = UnityEngine.Random.Range(0,Screen.height);
			bloodtype[chose] = UnityEngine.Random.Range(0,bloodspill.Length);
			
			
			bloods++;
		}else
		{
			chose = 0;
			
			bloodalpha[chose] = 0.4f;
			bloodpos[chose].x = UnityEngine.Random.Range(0,Screen.width);
			bloodpos[chose].y = UnityEngine.Random.Range(0,Screen.height);
			bloodtype[chose] = UnityEngine.Random.Range(0,bloodspill.Length);
		}
		
		
		
	}
	
	[RPC]
	public void changecintoitem (int itemid)
	{
		// gamecontrol is found again by object name on each call. The old belt item is destroyed
		// first, so an invalid id such as -1 leaves the belt empty. A valid id instantiates the
		// item's prefab under cintopos with zero local position and rotation.
		gamecontrol = GameObject.Find("gamecontroler").transform;
		
		if(gamecontrol != null)
		{	
			if(cintoitem != null)
			{
				UnityEngine.Object.Destroy(cintoitem.gameObject);
			}
			
			if(validitemid(itemid))
			{
				cintoitem = UnityEngine.Object.Instantiate(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[itemid].prefab) as Transform;
				cintoitem.parent = cintopos;
				cintoitem.localPosition = Vector3.zero;
				cintoitem.localEulerAngles = Vector3.zero;
			}
		}
	}
	
	[RPC]
	public void changeitem (int itemid)
	{
		// Same flow as changecintoitem, but for the held item under handpos; OnGUI and
		// playitemsound read handitem after this.
		gamecontrol = GameObject.Find("gamecontroler").transform;
		
		if(gamecontrol != null)
		{	
			if(handitem != null)
			{
				UnityEngine.Object.Destroy(handitem.gameObject);
			}
			
			if(validitemid(itemid))
			{
				handitem = UnityEngine.Object.Instantiate(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[itemid].prefab) as Transform;
				handitem.parent = handpos;
				handitem.localPosition = Vector3.zero;
				handitem.localEulerAngles = Vector3.zero;
			}
		}
	}
	
	[RPC]
	public void setmyname (string RPCplayername)
	{
		playername = RPCplayername;
	}
	
	
	
	[RPC]
	public void playitemsound ()
	{
		if(handitem != null && handitem.GetComponent<AudioSource>() != null)
		{
			handitem.GetComponent<AudioSource>().Play();
		}
	}
	
	[RPC]
	public void playarmanim (string anim_name, float animspeed)
	{
		// Rewinding before Play restarts the clip from its first frame even if it is already
		// playing.
		chest.GetComponent<Animation>().Rewind(anim_name);
		chest.GetComponent<Animation>()[anim_name].speed = animspeed;
		chest.GetComponent<Animation>().Play(anim_name);
	}
	
	[RPC]
	public void fadearmanim (string anim_name, float time, float animspeed)
	{
		// Unlike playarmanim there is no rewind: CrossFade blends into the clip from its current
		// state over time seconds.
		chest.GetComponent<Animation>()[anim_name].speed = animspeed;
		chest.GetComponent<Animation>().CrossFade(anim_name, time);
	}
	
	
	
	[RPC]
	public void playleganim (string anim_name, float animspeed)
	{
		// Leg counterpart of playarmanim, using the Animation on legs.
		legs.GetComponent<Animation>().Rewind(anim_name);
		legs.GetComponent<Animation>()[anim_name].speed = animspeed;
		legs.GetComponent<Animation>().Play(anim_name);
	}
	
	[RPC]
	public void fadeleganim (string anim_name, float time, float animspeed)
	{
		legs.GetComponent<Animation>()[anim_name].speed = animspeed;
		legs.GetComponent<Animation>().CrossFade(anim_name, time);
	}
	
	[RPC]
	public void setid (int id)
	{
		myid = id;
	}
	
	[RPC]
	public void receiveammo (int RPCid, int RPCammo)
	{
		// Runs only on the owning instance and only for valid ids. The pickup message is shown
		// even when no slot holds the item, and in that case the ammo is dropped. The selected
		// slot is checked first, then the first slot holding RPCid.
		if(GetComponent<NetworkView>().isMine && validitemid(RPCid))
		{
			message_col = Color.white;
			the_message = gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[53]+gamecontrol.GetComponent<sc_gamecontrol>().itemlist[RPCid].nome;
			message_a = 1;
			
			if(item[itemselected] == RPCid)
			{
				ammo[itemselected] += RPCammo;
			}else
			{
				int slot = -1;
				
				int i;
				for(i=0; i<item.Length; i++)
				{
					if(item[i] == RPCid)
					{
						slot = i;
						// Setting i to item.Length ends the loop at the first match.
						i = item.Length;
					}
				}
				
				if(slot >= 0)
				{
					ammo[slot] += RPCammo;
				}
			}
		}
	}
	
	[RPC]
	public void receiveitem (int RPCid, int RPCquant, int RPCammo)
	{
		// Takes the first empty (-1) slot; with no free slot the item is ignored and no message
		// appears. Filling the selected slot rebuilds the held item through generatehanditem.
		if(GetComponent<NetworkView>().isMine && validitemid(RPCid))
		{
			int slot = -1;
			
			int i;
			for(i=0; i<item.Length; i++)
			{
				if(item[i] == -1)
				{
					slot = i;
					i = item.Length;
				}
			}
			
			if(slot >= 0)
			{
				item[slot] = RPCid;
				quant[slot] = RPCquant;
				ammo[slot] = RPCammo;
				
				message_col = Color.white;
				
				the_message = gamecontrol.GetComponent<sc_gamecontrol>().itemlist[RPCid].nome;
				message_a = 1;
				
				if(slot == itemselected)
				{
					generatehanditem();
				}
			}
			
		}
	}
}
