/*
 * Runs the locally owned player character under Unity's legacy networking and mirrors its
 * appearance, held item and animations to the remote copies through RPCs. Start does its setup
 * only on the instance whose NetworkView is owned here. It attaches the camera to the eye, applies
 * materials, sets animation speeds from the movement settings and builds the held item. Held-item
 * code picks a hold animation by the item's tipo in the game control's itemlist, plays it locally
 * and sends the same clip and speed to the other peers. The other RPC handlers either answer peer
 * requests (only the owning instance replies) or apply incoming state such as damage, bleeding,
 * ammo, grabbing and collider size.
 */
using UnityEngine;

[System.Serializable]
public partial class sc_player : MonoBehaviour {
	public bool cheat_on;
	public bool slowtime;
	public float sloweffect = 0.02f;
	public bool[] skill; //1 - vault/climb; 2-wallride/walljump;3 - fix weapon;4 - noheadshot;5 - healthy;6-obstruction;7-"jump"; 8-"run,dive"-takedown;9 - "reflex" slowmotion on shot;
	public string[] walljumpstr;
	public bool act_dj; //activate double jump
	public float camxmax = 1f;
	public float camymax = 1f;
	public float sendrate = 10f;
	public bool senddata = true;
	public int rpcrate = 10;
	public int def_fov = 70;
	public int headanglim = 70;
	public int mintosrpint = 20;
	public float sprintregen = 10f;
	public float sprintdecay = 10f;
	public float mouse_sense = 1f;
	public float grav = 10f;
	public float jumpspeed = 5f;
	public float jumpmovement = 0.6f;
	/// <summary>
	/// Start also scales the chest and leg sprint animation speed by this value (0.22 times it, so
	/// 4.4 with the default 20), so changing it also changes playback rate.
	/// </summary>
	public float sprintspeed = 20f;
	/// <summary>
	/// Start scales the walk, strafe, crouch and walk-back leg clips by this value; with the
	/// default 20, walk plays at 9, crouch_forward at 6 and the other crouch clips at 3.4.
	/// </summary>
	public float walkspeed = 20f;
	/// <summary>
	/// Start multiplies this into the walkback leg clip speed, giving 0.7 × 20 × 0.6 = 8.4 with the
	/// default values.
	/// </summary>
	public float walkbackmulti = 0.6f;
	public bool autoreload = true;
	public float userange = 2f;
	public float pushrange = 2f;
	/// <summary>
	/// Start copies this into the speed of the push chest animation.
	/// </summary>
	public float pushspeed = 1.5f;
	public float vault_speed = 0.5f;
	public int lifes = 3;
	public bool isgrounded = true;
	public GameObject alt_collider; //collider acima do principal, é ativado quando o player está agachado 
	public Vector3 movimento = Vector3.zero;
	public int interacttype = -1;
	public bool canspin = true;
	public string the_message = string.Empty;
	public Color message_col = Color.white;
	public Renderer[] handtohide;
	/// <summary>
	/// sounds and soundsources are indexed separately by playasound, which ignores any index
	/// outside either array.
	/// </summary>
	public AudioClip[] sounds;
	public AudioSource[] soundsources;
	public float dataconter = 0f;
	public bool controled;
	
	public Texture	crosshair;
	public Texture	hitmarker;
	public Texture	pointcrosshair;
	public Texture[] interactsign;
	public GUISkin guiskin;
	public GUISkin guiskin2;
	public GUISkin guiskinammoL;
	public GUISkin guiskinammoR;
	public GUISkin guiskin_WB;
	public GUISkin whitebarskin;
	public float sprintbar = 100f;
	/// <summary>
	/// Each slot holds an index into the game control's itemlist, and a negative value is treated
	/// as no item; quant and ammo are read with the same slot indices (itemtoselect, itemtoload).
	/// </summary>
	public int[] item;
	public int[] quant;
	public int[] ammo;
	public int itemselected = 0;
	public int itemtoselect = 0;
	public Transform backpos;
	public Transform outpos;
	public Transform deadbody;
	public Transform handitem;
	public Transform gamecontrol;
	public float throw_charge_min = 0.2f;
	public Transform myspawner;
	public Transform eye;
	public Transform handpos;
	public Transform lhandpos;
	public Transform luminassao;
	public Transform flash;
	public Transform chest;
	public Transform legs;
	public Transform pivo;
	public Transform[] arms;
	public Transform head;
	public Renderer invisiblehead;
	public Transform add_capsule;
	public Transform headmesh;
	/// <summary>
	/// Particle system whose emission rate setbleeding switches between 100 and 0.
	/// </summary>
	public ParticleSystem vasamento;
	public Transform std_particle;
	public Transform cam;
	public float headang = 0f;
	/// <summary>
	/// get_grab sets this to 7 together with the standing leg clip.
	/// </summary>
	public int legstate = 0;
	/// <summary>
	/// hurtbyzombie reads this: state 19 scales incoming damage by 0.3. get_grab sets it to 20.
	/// </summary>
	public int armstate = 0;
	public float vy = 0f;
	//data to sync
	public string playername;
	public bool autoaim;
	public float animationcont;
	public bool reloadact1;
	public bool reloadact2;
	public bool reloadact3;
	public bool reloadact4;
	public bool reloadact5;
	public Transform lhandmag;
	public int myid = 0;
	public int armrottype = 0;
	public bool aiming;
	public int futurearmstate = 0;
	public int waitingtime = 0;
	public Transform revivetarget;
	//data to sync
	public float rpcconter = 0;
	public float rpcbar = 0;
	public int walknoise = 20;
	public int sprintnoise = 50;
	public float noisemultiplier = 5f;
	public float bending = 20;
	public float walkmulti = 1;
	public float flashconter = 0;
	public float message_a = 0;
	public float spreadcoef = 1;
	/// <summary>
	/// When true, Start destroys the head mesh on the owning instance and enables invisiblehead
	/// instead.
	/// </summary>
	public bool destroyhead = true;
	public bool zooming;
	/// <summary>
	/// Start takes this from the local x position of the eye's parent, after the camera is attached
	/// to the eye; eyey starts equal to it.
	/// </summary>
	public float start_eyey;
	public float eyey;
	public Texture[] bloodspill;
	public Vector2[] bloodpos;
	public int[] bloodtype;
	public float[] bloodalpha;
	public int bloods = 0;
	public bool showhud = true;
	public float currentlife;
	public int itemtoload;
	public float stepconter;
	/// <summary>
	/// Stack count raised by addbleed; the particle effect is switched on only when it rises from
	/// zero or below.
	/// </summary>
	public float bleeding = 0;
	public float bleedingconter = 0;
	public float red_a;
	public Texture whitecube;
	public Texture[] crouch_stand_icons;
	public Texture[] detection_icons;
	public float hideconter = 0;
	public bool showscope;
	public float throw_charge = 0;
	public GameObject interact_obj;
	public bool canmoveinladder;
	public float startjump;
	public sc_timecontrol timecontroler;
	public GameObject solaris;
	/// <summary>
	/// Set to sc_life.quantia in Start; hurtbyzombie and hurt2 remove half of each hit's damage
	/// from it.
	/// </summary>
	public float sec_life = 100f;
	public float fakebarulho = 0;
	public float barulho = 0;
	public float lastbarulho = 0;
	public float soundwarningcont = 0;
	public float exposiback = 0;
	public float exposi = 0;
	public float fake_exposi = 0;
	public GameObject[] zbs;
	public float food = 100f;
	public float water = 100f;
	public Transform[] bendingbones;
	public Transform cintopos;
	public Transform cintoitem;
	public float cinto_timer = 0;
	public float cinto_timerend = 0.2f;
	public float crouch_cont = 0;
	public bool crouching;
	public bool real_crouching;
	public Transform[] skinpos;
	public Transform[] camisapos;
	public Transform beardpos;
	/// <summary>
	/// The beard currently instantiated; sync_aparence destroys it before creating a new one, so
	/// this code keeps at most one.
	/// </summary>
	public Transform beard;
	/// <summary>
	/// sync_aparence does not write this field; it is only sent out by ask_aparence.
	/// </summary>
	public int beardnum = 0;
	public int beardcolor = 0;
	public int myskin = 0;
	public int shirtcolor = 0;
	public Transform[] beardprefabs;
	public Material[] skincolors;
	public Material[] camisacolors;
	public Material[] haircolors;
	/// <summary>
	/// Set at the end of sync_aparence, including the local call made from Start.
	/// </summary>
	public bool ap_synced = false;
	public Transform placer;
	public float place_conter = 0;
	public float hitM_conter;
	public float stuntef;
	public float stuntefcont;
	public string[] boxe_move;
	public float[] boxe_atk;
	public float[] boxe_end;
	public float[] boxe_hittime;
	public int[] boxe_efect;
	public int boxenow;
	/// <summary>
	/// get_grab fills Mtarg and Mtargpos with the target and position it receives.
	/// </summary>
	public Vector3 Mtarg;
	public Vector3 Mtargpos;
	public int grabtype;
	public Vector3 step_normal;
	public Vector3 grabnormal;
	public Vector3 grabpos;

	/// <summary>
	/// Stores the grab type; get_grab sends this to the server with the value 1.
	/// </summary>
	[RPC]
	public void sync_grab(int n)
	{
		grabtype = n;
	}

	/// <summary>
	/// Accumulates stun: two calls of 0.5 leave stuntef higher by 1.
	/// </summary>
	[RPC]
	public void stun_me(float amount)
	{
		stuntef += amount;
	}

	/// <summary>
	/// Only the owning instance replies, so an asking peer gets one answer carrying the owner's
	/// four appearance values, not one per copy.
	/// </summary>
	[RPC]
	public void ask_aparence() //a pedido dos outros players para sincronizar a parencia
	{
		if(GetComponent<NetworkView>().isMine) //quem vai responder a pergunta (se for meu)
		{
			GetComponent<NetworkView>().RPC("sync_aparence", RPCMode.Others, beardnum, myskin, beardcolor, shirtcolor);
		}
	}

	/// <summary>
	/// Applies appearance on whichever peer receives it. Each index is checked against its material
	/// or prefab array. An out-of-range skin or shirt index leaves those materials unchanged. An
	/// out-of-range beard number, such as the -1 that Start passes, removes the old beard without
	/// creating a new one.
	/// </summary>
	[RPC]
	public void sync_aparence(int RPCbeardnum, int RPCmyskin, int RPCbeardcolor, int RPCshirtcolor) //a pedido dos outros players para sincronizar a parencia
	{
		myskin = RPCmyskin; //atualiza os dados
		beardcolor = RPCbeardcolor;
		shirtcolor = RPCshirtcolor;
		
		if(RPCmyskin >= 0 && RPCmyskin < skincolors.Length)
		{
			for(int i = 0; i < skinpos.Length; i++)
			{
				skinpos[i].GetComponent<Renderer>().material = skincolors[RPCmyskin];
			}
		}
		
		if(RPCshirtcolor >= 0 && RPCshirtcolor < camisacolors.Length)
		{
			for(int i = 0; i < camisapos.Length; i++) 
			{
				camisapos[i].GetComponent<Renderer>().material = camisacolors[RPCshirtcolor];
			}
		}
		
		if(beard != null) //se tinha uma barba a deletamos (caso algum user a tenha alterado)
		{	
			Destroy(beard.gameObject);		
		}
		
		// The beard spawns at beardpos and is parented to it so it follows the head; its colour
		// goes on the renderer reached through the prefab's sc_reference.
		if(RPCbeardnum >= 0 && RPCbeardnum < beardprefabs.Length) //se colocaram uma barba para ele ela será instanciada
		{
			beard = (Transform)Instantiate(beardprefabs[RPCbeardnum], beardpos.position, beardpos.rotation);
			beard.parent = beardpos;
			if(RPCbeardcolor >= 0 && RPCbeardcolor < haircolors.Length)
			{
				beard.GetComponent<sc_reference>().refer.GetComponent<Renderer>().material = haircolors[RPCbeardcolor];
			}
		}
		
		// Set even when some indices were rejected.
		ap_synced = true;
	}

	/// <summary>
	/// Receives the id broadcast by askmyid.
	/// </summary>
	[RPC]
	public void syncmyid(int id)
	{
		myid = id;
	}

	/// <summary>
	/// Uses RPCMode.All, so the owner also runs syncmyid with its own value.
	/// </summary>
	[RPC]
	public void askmyid()
	{
		if(GetComponent<NetworkView>().isMine)
		{
			GetComponent<NetworkView>().RPC("syncmyid", RPCMode.All, myid);
		}
	}
	
	/// <summary>
	/// Looks up the match controller by its clone name and passes it the building prefab id, owner
	/// and pose; that object must exist in the scene.
	/// </summary>
	[RPC]
	public void call_for_fort(int fabid, int ownerid, Vector3 pos, Quaternion rot)
	{
		GameObject mchct = GameObject.Find("matchcontroller(Clone)");
		mchct.GetComponent<sc_matchcontroller>().generate_bulding(fabid, ownerid, pos, rot);
	}
	
	/// <summary>
	/// addbleed sends this with AllBuffered, so peers that join later also replay the call.
	/// </summary>
	[RPC]
	public void setbleeding(bool x)
	{
		if(x)
		{
			vasamento.emissionRate = 100;
		}
		else
		{
			vasamento.emissionRate = 0;
		}
	}

	/// <summary>
	/// Adds ammo to the slot at itemtoload only when that slot holds an item whose itemlist entry
	/// has tipo 0. The amount is the prefab's receiverammo times a random factor from 0.5 to 1.5,
	/// floored at 1 and then truncated. For example, receiverammo 20 with factor 0.76 gives 15.2,
	/// which adds 15 rounds.
	/// </summary>
	[RPC]
	public void receiveammocrate()
	{
		if(item[itemtoload] >= 0)
		{
			if( gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemtoload]].tipo == 0 ) //se é uma armada
			{
				float ammomult = Random.Range(0.5f, 1.5f);
				float ammoam = gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemtoload]].prefab.GetComponent<sc_gunscript>().receiverammo*ammomult;
				if(ammoam < 1){ammoam = 1;}
				ammo[itemtoload] += (int)ammoam;
				
				//exbir que açao o player pegou
				the_message = gamecontrol.GetComponent<sc_gamecontrol>().language[gamecontrol.GetComponent<sc_gamecontrol>().languageset].frase[67];
				// message_a = 1 makes the pickup message fully visible; the text is phrase 67 of
				// the active language.
				message_a = 1;
				message_col = Color.yellow;
			}
		}
	}

	[RPC]
	public void playasound(int num, int source)
	{
		// A bad index from a remote call does nothing instead of throwing.
		if(num < 0 || num >= sounds.Length || source < 0 || source >= soundsources.Length)
		{
			return;
		}
		soundsources[source].clip = sounds[num];
		soundsources[source].Play();
	}

	[RPC]
	public void addbleed()
	{
		// Only the first stack sends setbleeding. Starting from 0, one call sends it and sets
		// bleeding to 1; a second call only raises bleeding to 2.
		if(bleeding <= 0) {GetComponent<NetworkView>().RPC("setbleeding", RPCMode.AllBuffered, true);} //vai ativar o particle system
		
		bleeding++;
		// Every new bleed restarts this timer at 30.
		bleedingconter = 30f;
	}

	/// <summary>
	/// With armstate 19 both values drop by 0.3 of normal. A hit of dmg 10 takes 3 from
	/// sc_life.quantia and 1.5 from sec_life; in any other state it takes 10 and 5.
	/// </summary>
	[RPC]
	public void hurtbyzombie(float dmg)
	{
		if(armstate == 19) //em armstate estão os dados sincronizados desse player
		{
			GetComponent<sc_life>().quantia -= (float)(dmg*0.3); //reduzido pela armadura caso esteja usando
			GetComponent<sc_player>().sec_life -= (float)(dmg/2f*0.3);
		}
		else
		{
			GetComponent<sc_life>().quantia -= dmg;
			GetComponent<sc_player>().sec_life -= dmg/2f;
		}
	}

	/// <summary>
	/// Changes only sec_life, by half the damage: dmg 8 removes 4.
	/// </summary>
	[RPC]
	public void hurt2(float dmg)
	{
		sec_life -= dmg/2;
	}
	
	/// <summary>
	/// Disabling the component on copies that are not owned here stops Unity's per-frame callbacks
	/// on them; everything in the second branch runs only for the owner.
	/// </summary>
	public void Start () {
		GameObject blo = null;
		if( !GetComponent<NetworkView>().isMine ) //so quero deixar o meu player ativo
		{
			enabled = false;
		}
		if( GetComponent<NetworkView>().isMine ) //quem criou o networkview no player é quem roda o script
		{
			// Applies the owner's skin and shirt locally; the -1 skips the beard prefab and
			// destroys any existing beard.
			sync_aparence(-1, myskin, beardcolor, shirtcolor);
			blo = GameObject.Find("timecontrol");
			if(blo != null) 
			{
				timecontroler = blo.GetComponent<sc_timecontrol>(); //pega o script do controlador de horas
			}
			// Zeroing the local position and angles after parenting puts the camera exactly at the
			// eye.
			cam.parent = eye; //seta a câmera global como filha do eye do player
			cam.localPosition = Vector3.zero;
			cam.localEulerAngles = Vector3.zero;
			luminassao.GetComponent<Light>().enabled = true;
			// Must run after the camera is parented, because cam.parent.parent is then the eye's
			// parent.
			start_eyey = cam.parent.parent.localPosition.x;
			eyey = start_eyey;
			currentlife = GetComponent<sc_life>().quantia; //iguala o currentlife afim de iniciar o vasamento de sangue caso o jogador tenha spawnado com menos vida que o máximo

			// sec_life starts from the same life value.
			sec_life = GetComponent<sc_life>().quantia;

			if(destroyhead)
			{
				Destroy(headmesh.gameObject);
				invisiblehead.enabled = true;
			}
			
			// These speeds are set only on the owner; the playleganim, playarmanim and fadearmanim
			// calls pass a clip's speed to remote copies along with its name.
			chest.GetComponent<Animation>()["mp5grabmag"].speed = 0.5f;
			chest.GetComponent<Animation>()["m202grabmag"].speed = 0.5f;
			chest.GetComponent<Animation>()["shotpistol"].speed = 2;
			chest.GetComponent<Animation>()["sprint"].speed = (float)(0.22*sprintspeed);
			chest.GetComponent<Animation>()["nogunidle"].speed = 0.25f;
			chest.GetComponent<Animation>()["interact"].speed = 0.25f;
			chest.GetComponent<Animation>()["holdingmeele1h"].speed = 0.25f;
			chest.GetComponent<Animation>()["cprhand"].speed = 1.6f;
			chest.GetComponent<Animation>()["handsback"].speed = 0.2f;
			chest.GetComponent<Animation>()["seringhold"].speed = 0.2f;
			chest.GetComponent<Animation>()["radiohold"].speed = 0.2f;
			chest.GetComponent<Animation>()["push"].speed = pushspeed;
			chest.GetComponent<Animation>()["move_ladder"].speed = 2.8f;
			chest.GetComponent<Animation>()["climb_from_ladder"].speed = 1.1f;
			
			chest.GetComponent<Animation>()["flashlighthold"].speed = 0.25f;
			chest.GetComponent<Animation>()["gunbash"].speed = 2.5f;
			chest.GetComponent<Animation>()["axehold"].speed = 0.2f;
			chest.GetComponent<Animation>()["bathold"].speed = 0.2f;
			chest.GetComponent<Animation>()["barricade_hold"].speed = 0.2f;
			
			chest.GetComponent<Animation>()["m202remag"].speed = 0.7f;
			chest.GetComponent<Animation>()["bullpup_putmag"].speed = 0.85f;
			chest.GetComponent<Animation>()["colt_put"].speed = 0.85f;
			chest.GetComponent<Animation>()["jab_left"].speed = 2f;
			chest.GetComponent<Animation>()["jab_right"].speed = 1.8f;
			chest.GetComponent<Animation>()["cruzado_right"].speed = 3f;
			chest.GetComponent<Animation>()["cruzado_left"].speed = 3f;
			chest.GetComponent<Animation>()["boxe_block"].speed = 0.3f;
			chest.GetComponent<Animation>()["armroll"].speed = 1.5f;
			chest.GetComponent<Animation>()["arm_thiefvault"].speed = 1.6f;
			
			legs.GetComponent<Animation>()["walljumpleft"].speed = 2;
			legs.GetComponent<Animation>()["walljumpright"].speed = 2;
			legs.GetComponent<Animation>()["cprleg"].speed = 1.6f;
			legs.GetComponent<Animation>()["standing"].speed = 0.2f;
			legs.GetComponent<Animation>()["sprint"].speed = (float)(0.22*sprintspeed);
			legs.GetComponent<Animation>()["walk"].speed  = (float)(0.45*walkspeed);
			legs.GetComponent<Animation>()["walkleft"].speed = (float)(0.45*walkspeed);
			legs.GetComponent<Animation>()["roll"].speed = 1.5f;
			legs.GetComponent<Animation>()["crouch_forward"].speed = (float)(0.30*walkspeed);
			legs.GetComponent<Animation>()["crouch_back"].speed =  (float)(0.17*walkspeed);
			legs.GetComponent<Animation>()["crouch_left"].speed =  (float)(0.17*walkspeed);
			legs.GetComponent<Animation>()["crouch_right"].speed =  (float)(0.17*walkspeed);
			legs.GetComponent<Animation>()["move_ladder"].speed = 2.8f;
			legs.GetComponent<Animation>()["climb_from_ladder"].speed = 1.1f;
			legs.GetComponent<Animation>()["walkback"].speed = (float)(0.7*walkspeed*walkbackmulti);
			legs.GetComponent<Animation>()["jump"].speed = 2;
			legs.GetComponent<Animation>()["leg_thiefvault"].speed = 1.6f;
			
			// Must come after the speed setup above, because it sends the hold clip's speed to the
			// other peers.
			generatehanditem();
			
			legs.GetComponent<Animation>().Play("fall"); //essa animação era pra ter sido criada, mas não foi... então poem no fall pra ficar parado
			
			// Remote copies are told to play standing while the local legs show the fall clip.
			GetComponent<NetworkView>().RPC("playleganim", RPCMode.Others, "standing", legs.GetComponent<Animation>()["standing"].speed); 
		
			//aqui define o y da rotaçao do outro player pra não parecer que eles o estão olhando pro mesmo lado
			Vector3 rot = transform.eulerAngles;
			rot.y = Random.Range(0,360);
			transform.eulerAngles = rot;
			// OthersBuffered, so peers that join later also receive the name.
			GetComponent<NetworkView>().RPC("setmyname", RPCMode.OthersBuffered, playername);
		}
	}

	/// <summary>
	/// Only the owner answers: it sends its held item and the nogunidle clip so the asking peer can
	/// rebuild this player's hand state.
	/// </summary>
	[RPC]
	public void asktheplayeranim()
	{
		if(GetComponent<NetworkView>().isMine) //responde apenas meu player, pois so eu tenho a informação de todas as animaçoes que toquei durante o jogo
		{
			GetComponent<NetworkView>().RPC("changeitem", RPCMode.Others, item[itemselected]); //avisa qual item esta segurando pra criar a mesma handitem do outro player
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, "nogunidle", 0.2f, chest.GetComponent<Animation>()["nogunidle"].speed); //mando a animaçao de hold daquele item
		}
	}

	/// <summary>
	/// Chooses the hold clip by the selected item's tipo (0 to 5), reading the clip name from the
	/// matching component on handitem. Each branch crossfades over 0.2 s locally and sends the same
	/// clip and speed to the other peers; a tipo outside 0 to 5 changes nothing. item[itemselected]
	/// must be a valid itemlist index and handitem must already exist.
	/// </summary>
	public void animateinoptions() //fazo player animar mesmo sem atirar caso troque de item
	{
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)
		{
			chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().idleanim, 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, handitem.GetComponent<sc_gunscript>().idleanim, 0.2f, chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().idleanim].speed);
		}
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 1)
		{
			chest.GetComponent<Animation>().CrossFade("nogunidle", 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, "nogunidle", 0.2f, chest.GetComponent<Animation>()["nogunidle"].speed);
		}
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 2)
		{
			chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_meelegun>().holdanim, 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, handitem.GetComponent<sc_meelegun>().holdanim, 0.2f, chest.GetComponent<Animation>()[handitem.GetComponent<sc_meelegun>().holdanim].speed);
		}
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 3)
		{
			chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_consumable>().holdanim, 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, handitem.GetComponent<sc_consumable>().holdanim, 0.2f, chest.GetComponent<Animation>()[handitem.GetComponent<sc_consumable>().holdanim].speed);
		}
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 4)
		{
			chest.GetComponent<Animation>().CrossFade("seringhold", 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, "seringhold", 0.2f, chest.GetComponent<Animation>()["seringhold"].speed);
		}
		if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 5)
		{
			chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_fortification>().hold_anim, 0.2f);
			GetComponent<NetworkView>().RPC("fadearmanim", RPCMode.Others, handitem.GetComponent<sc_fortification>().hold_anim, 0.2f, chest.GetComponent<Animation>()[handitem.GetComponent<sc_fortification>().hold_anim].speed);
		}
	}

	/// <summary>
	/// Rebuilds the held object from the selected slot. The old instance is destroyed first, so
	/// only the new one stays referenced. A negative slot plays nogunidle instead, and changeitem
	/// goes to the other peers in both cases.
	/// </summary>
	public void generatehanditem()
	{
		if (handitem != null)//deleta a handitem caso ela ja tenha sido gerada anteriormente
		{
			Destroy(handitem.gameObject);
		}
		
		if(item[itemselected] >= 0)
		{
			handitem = Instantiate(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].prefab) as Transform; //cria uma instancia do prefab do item que o player estiver selecionado na mao dele
			handitem.parent = handpos;//defino o pai como o braço, ou seja; geralmente no ponto 0,0,0,
			handitem.localPosition = Vector3.zero; //zero o posicionamento 
			handitem.localEulerAngles = Vector3.zero;
			//desativo a renderizaçao do magmesh caso a arma nao tenha munição na reserva (pra nn mostrar pente vaziO)
			if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0 && handitem.GetComponent<sc_gunscript>().hidemagonoutammo)
			{
				// Hides the magazine mesh only when the gun requests it, the mesh exists and the
				// count for itemtoselect is zero or less.
				if(quant[itemtoselect] <= 0 && handitem.GetComponent<sc_gunscript>().magmesh != null)
				{
					handitem.GetComponent<sc_gunscript>().magmesh.GetComponent<Renderer>().enabled = false;
				}
			}
			
			// Called only after handitem exists, because it reads the hold clip from the new
			// instance.
			animateinoptions();
		}
		else
		{
			chest.GetComponent<Animation>().Play("nogunidle");
			GetComponent<NetworkView>().RPC("playarmanim", RPCMode.Others, "nogunidle", chest.GetComponent<Animation>()["nogunidle"].speed);
		}
		GetComponent<NetworkView>().RPC("changeitem", RPCMode.Others, item[itemselected]); //pra setar a handitem no outro player tem que mandar a função changeitem no sc_NET_controller
	}

	/// <summary>
	/// Puts this player into the grabbed state. It reports grab type 1 to the server and blocks
	/// spinning. It sends arm rotation type 1 and the standing and grabed clips to the other peers.
	/// </summary>
	[RPC]
	public void get_grab(Vector3 targ, Vector3 pos)
	{
		grabtype = 1;
		GetComponent<NetworkView>().RPC("sync_grab", RPCMode.Server, 1);
		canspin = false;
		armrottype = 1; 
		GetComponent<NetworkView>().RPC("setrot", RPCMode.Others, armrottype);
		armstate = 20; //animaçao de grabed
		legstate = 7; //parado
		legs.GetComponent<Animation>().CrossFade("standing", 0.2f);
		GetComponent<NetworkView>().RPC("fadeleganim", RPCMode.Others, "standing", 0.2f, legs.GetComponent<Animation>()["standing"].speed);
		chest.GetComponent<Animation>().Play("grabed");
		GetComponent<NetworkView>().RPC("playarmanim", RPCMode.Others, "grabed", chest.GetComponent<Animation>()["grabed"].speed);
		Mtarg = targ;
		Mtargpos = pos;
	}

	/// <summary>
	/// true enables alt_collider and sets the main capsule height to 1.85; false disables it and
	/// sets the height to 1.
	/// </summary>
	[RPC]
	public void setcol(bool b)
	{
		//ativa ou desativa o colisor do segundo capsulecollider 
		if(b)
		{
			alt_collider.GetComponent<Collider>().enabled = true;
			GetComponent<CapsuleCollider>().height = 1.85f;
		}
		else
		{
			alt_collider.GetComponent<Collider>().enabled = false;
			GetComponent<CapsuleCollider>().height = 1f; 
		}
	}
}
