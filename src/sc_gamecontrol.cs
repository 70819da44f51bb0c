/*
 * Runs the game's menus, settings, shop and network session setup from one persistent
 * MonoBehaviour. Its integer gamestate picks which screen OnGUI draws and how Unity's network and
 * scene-load callbacks react. Profile and graphics choices live in fields that load and
 * load_graphics fill from PlayerPrefs at Start and that save and save_graphics write back;
 * aplly_graphic_quality applies the graphics ones. Hosting or joining sets gamestate 3 or 5 and
 * loads level 1, then OnLevelWasLoaded prepares the scene and either spawns the host's match
 * objects or starts the connect, which ends in OnConnectedToServer or OnFailedToConnect. The menu
 * frame shows a preview mannequin or a rotating shop item placed in front of the camera.
 */
using UnityEngine;
public class sc_gamecontrol : MonoBehaviour {
	//0 = main menu; 
	//3 = hosting; 
	//5 = entering; 
	//6 = here; 
	//7 = spawning; 
	//8 = dead;
	//9 = setting
	//10 = graphics
	//11 = hotsey
	//12 = lastscore
	
	//16 = sound
	//19 = shop menu
	//20 = pc setting
	//21 = shop itens
	//22 = show inventory
	//23 = inventory
	//24 = multiplayer
	//25 = criar server
	//26 = filtrar server
	//27 = entrar num server
	//28 = senha do server
	//29 = reset
	public int gamestate;
	/// <summary>
	/// guiskin is restored at the top of each OnGUI call. The other skins are swapped in per group
	/// of controls, so GUI.skin must be set again before any control that needs a particular look.
	/// </summary>
	public GUISkin guiskin;
	public GUISkin guisking;
	public GUISkin guiskinerr;
	public GUISkin guiSlist;
	public GUISkin newgui_square;
	public GUISkin newgui_square2;
	public GUISkin newgui_square3;
	/// <summary>
	/// Index 0 is drawn at its own size behind 400-wide buttons. Index 1 is stretched 60 px wider
	/// behind sliders. Index 2 backs text-field rows and the shop's buy and back buttons, so the
	/// array needs at least three entries.
	/// </summary>
	public Texture[] newhud;
	public string playernick;
	/// <summary>
	/// Text copy of porttoconec for the port TextFields; on screens 25 and 27 it is parsed back
	/// into porttoconec on every OnGUI call.
	/// </summary>
	public string porttostring;
	/// <summary>
	/// Password passed to Network.Connect when joining; it is typed on screen 27 or 28.
	/// </summary>
	public string the_password;
	public bool autoreload;
	public bool autoaim;
	public Transform cam;
	public Texture menulogo;
	public Texture fscreenbuton;
	public Texture SL_line;
	public Texture backsprite;
	public Texture enabledsign;
	public Texture disabledsign;
	public Texture searchsign;
	public Texture ref_sign;
	public Transform spawnerprefab;
	public Transform matchcontrollerprefab;
	public Transform matchdataprefab;
	/// <summary>
	/// The host sets this when it network-instantiates the match data in OnLevelWasLoaded; on
	/// clients Update finds the replicated clone by name each frame.
	/// </summary>
	public Transform matchdata;
	public Transform matchcontroller;
	/// <summary>
	/// Found by the name scenecontrol after the match scene loads; its observator transform is
	/// where the camera is parented during a match.
	/// </summary>
	public Transform scenecontroller;
	/// <summary>
	/// Text on the bottom line of the menu frame (sharedhud 1); navigation buttons overwrite it
	/// with frase[9].
	/// </summary>
	public string errormsg;
	public Transform[] loadingobjects;
	public bool iamserver;
	/// <summary>
	/// Last non-empty list polled from the master server on screen 26; server_select and the row
	/// numbers shown there index into it.
	/// </summary>
	public HostData[] hostData;
	public int lastscore;
	public int timesurvivedsecs;
	public int timesurvivedmins;
	/// <summary>
	/// Indexed by languageset; frase holds the UI strings by number and flag holds the icon drawn
	/// in the language picker.
	/// </summary>
	public sc_linguajar[] language;
	/// <summary>
	/// Item catalog. invent, itemtosell and shopselected all store indexes into this array, with -1
	/// meaning none where allowed.
	/// </summary>
	public sc_item[] itemlist;
	/// <summary>
	/// Window size remembered when switching to fullscreen, so the fullscreen button can return to
	/// it.
	/// </summary>
	public int screenlastx;
	public int screenlasty;
	/// <summary>
	/// Pushed to AudioListener.volume at the top of every OnGUI call, so slider changes take effect
	/// at once; it reaches PlayerPrefs only through save().
	/// </summary>
	public float audiovol=1;
	public float musicvol=1;
	/// <summary>
	/// When set, the next OnLevelWasLoaded disconnects from the network before setting up the new
	/// scene.
	/// </summary>
	public bool disconecplease=false;
	public bool cannat=false;
	public bool ispub=false;
	public bool canlist=false;
	/// <summary>
	/// When true, starting a server from screen 25 registers it with the master server so it
	/// appears in other players' lists.
	/// </summary>
	public bool saveinlist=true;
	/// <summary>
	/// Appended to the master server game type in both RegisterHost and RequestHostList, so the
	/// list shows only hosts registered with the same string; it is also printed in both menu
	/// frames.
	/// </summary>
	public string buildversion = "alpha 0.1.0";
	/// <summary>
	/// Part of every PlayerPrefs key read or written here. A different value uses a separate set of
	/// keys, and the first-run path in Start runs again.
	/// </summary>
	public string saveversion = "v001";
	public bool testnat=true;
	/// <summary>
	/// Addresses for one join, tried in order by OnFailedToConnect. Screen 27 edits entry 0, and
	/// screen 26 replaces the whole array with the chosen host's addresses.
	/// </summary>
	public string[] ipstoconec;
	/// <summary>
	/// On screens 25 and 27 this is rewritten from porttostring on every OnGUI call, with 0
	/// replaced by 25678.
	/// </summary>
	public int porttoconec=25334;
	/// <summary>
	/// Index into ipstoconec of the address being tried now; ipstotry holds how many addresses
	/// there are.
	/// </summary>
	public int trynow=0;
	public bool sp=false;
	public int languageset=1;
	/// <summary>
	/// The reset, inventory and shop screens read and write ten slots, so the array needs at least
	/// ten entries. Each slot holds an itemlist index or -1 for empty. Slots 0 to 4 form the left
	/// column and 5 to 9 the right.
	/// </summary>
	public int[] invent;
	/// <summary>
	/// itemlist indexes offered in the shop.
	/// </summary>
	public int[] itemtosell;
	/// <summary>
	/// Display order of the shop list: each entry is a position in itemtosell, rebuilt and sorted
	/// by sortby_type_price. Its length must not exceed itemtosell's.
	/// </summary>
	public int[] shoparray;
	private int solength;
	/// <summary>
	/// itemlist index of the item shown in the shop preview and side panel, or -1 for none.
	/// </summary>
	public int shopselected=-1;
	/// <summary>
	/// In buy mode (shoptype 0) this is a position in shoparray; in sell mode (shoptype 1) it is an
	/// inventory slot number. The sell button relies on the second meaning.
	/// </summary>
	public int shoparrayselected=-1;
	/// <summary>
	/// Scroll offset of the shop list in rows, kept between 0 and the number of rows that do not
	/// fit.
	/// </summary>
	private int shopadicional=0;
	public int selecteditem=-1;
	//0 = comprar;
	//1 = vender;
	private int shoptype;
	private float logoaspect=1.8f;
	public Texture lockicon;
	public Texture backitem=null;
	/// <summary>
	/// This initial value is persisted only by the first-run save() in Start; after that, load()
	/// restores the saved amount.
	/// </summary>
	public int money=100;
	int buyitem;
	/// <summary>
	/// PlayerPrefs flag read in Start: 0 means no profile has been saved under this saveversion
	/// yet.
	/// </summary>
	int juststarted;
	/// <summary>
	/// Number of addresses in ipstoconec for the current join; OnFailedToConnect stops retrying
	/// when trynow reaches ipstotry-1.
	/// </summary>
	private int ipstotry=1;
	/// <summary>
	/// Spawner network-instantiated by this game instance; Update keeps its matchdata reference
	/// current.
	/// </summary>
	public Transform instedspawner;
	/// <summary>
	/// Money earned in the last match, shown on the dead and last-score screens; cleared when a
	/// playing client loses its connection.
	/// </summary>
	public int lastaccmoney;
	public Material skymaterial;
	/// <summary>
	/// Per-language x offsets, indexed by languageset, that place the on/off sign beside the
	/// autoreload and autoaim buttons. They need an entry for every language.
	/// </summary>
	public int[] botaosizereload;
	public int[] botaosizeaim;
	public float mousesense=1;
	/// <summary>
	/// First hostData index drawn on screen 26, set by that screen's scroll slider.
	/// </summary>
	int listinicio=0;
	/// <summary>
	/// How many hosts do not fit on screen 26; used as the slider's range.
	/// </summary>
	int listmaxroll;
	/// <summary>
	/// Frame chosen by the current screen during one OnGUI call: 0 none, 1 menu frame with the
	/// mannequin, 2 shop frame with the item preview. It is reset to 0 at the top of OnGUI and read
	/// by the blocks at the end.
	/// </summary>
	int sharedhud;
	public Transform manequimfab;
	public Transform elmanequim;
	/// <summary>
	/// Frame counter for a delayed rebuild of the mannequin and item preview. 0 means idle; setting
	/// it to 1 starts the count in Update.
	/// </summary>
	private int mane_up_cont=0;
	public Transform itempivofab;
	public Transform itempivo;
	public Transform item_show;
	/// <summary>
	/// Beard choice. -1 is a valid value in the cycle over the prefab list and shows as #1 on
	/// screen 22.
	/// </summary>
	int my_beard=-1;
	/// <summary>
	/// Inventory slot being dragged on screen 23, or -1.
	/// </summary>
	private int onmouse=-1;
	/// <summary>
	/// Which half of the PC settings screen (20) is shown, 1 or 2.
	/// </summary>
	private int page=1;
	/// <summary>
	/// Graphics choices staged by screen 20. They reach QualitySettings and the screen only through
	/// aplly_graphic_quality and the apply button. The terrain and light values go to the scene
	/// controller when a match scene loads.
	/// </summary>
	public int pretend_resolution;
	public int pretend_vsync;
	public int pretend_antialias;
	public int pretend_texture;
	public int pretend_light_qual;
	public int pretend_shadow_dist;
	public ShadowProjection pretend_shadow_proj;
	public int pretend_view_distance;
	public int pretend_terrain_text;
	public int pretend_terrain_quality;
	public int pretend_fps_limit;
	public byte[] bytearray;
	public int my_beardcolor;
	public int my_shirtcolor;
	public int my_skincolor;
	public Transform playerprefab;		
	/// <summary>
	/// Output of inttobyte; must have at least four entries.
	/// </summary>
	public byte[] quadribyte;
	/// <summary>
	/// Output of bytetobit; must have at least eight entries.
	/// </summary>
	public bool[] octabit;
	public Vector2 pivo_vec2;
	public string S_name;
	/// <summary>
	/// NAT option passed to InitializeServer from screen 25.
	/// </summary>
	public bool usarNat;
	/// <summary>
	/// Set when a server name under four characters was rejected; it shows the warning on screen
	/// 25.
	/// </summary>
	public bool tooshort_s_name;
	/// <summary>
	/// Index into hostData of the chosen server, or -1, which greys out the join button.
	/// </summary>
	public int server_select;
	public ConnectionTesterStatus testvar;
	/// <summary>
	/// Filter text for screen 26, matched by strstr as a case-insensitive substring of each host
	/// name.
	/// </summary>
	public string searching_server;
	/// <summary>
	/// Writes into E_dis, in ascending order, every value from 0 to 7 not found in the first limit
	/// entries of E_emb. Entries of E_dis past that count keep their old values. Example: E_emb
	/// starting 3,0 with limit 2 gives E_dis 1,2,4,5,6,7.
	/// </summary>
	void list_dis(int limit){
		int iddis=0;
		for(int i=0; i<8; i++){
			bool available=true;
			for(int c=0; c<limit; c++){
				if(E_emb[c]==i){
					available=false;
					break;
				}
			}
			if(available){
				E_dis[iddis]=i;
				iddis++;
			}
		}
	}
	/// <summary>
	/// Scratch list of values still free, filled by list_dis; needs at least eight entries.
	/// </summary>
	public int[] E_dis;
	/// <summary>
	/// Permutation of 0 to 7 built by work_emb; needs at least eight entries.
	/// </summary>
	public int[] E_emb;
	public int E_num;
	/// <summary>
	/// Returns n! by multiplying 2 through n, so 0 and 1 give 1. work_emb only asks for 0! to 7!,
	/// well inside int range.
	/// </summary>
	int fatorial(int n){
		int m=1;
		for (int i = 2; i <= n; ++i) {
			m*=i;
		}
		return m;
	}
	/// <summary>
	/// Turns Num into the permutation of 0 to 7 at that position in lexicographic order, written to
	/// E_emb. At each position term it divides the remainder by (7-term)! to pick which still-free
	/// value comes next, then keeps the remainder. Once the remainder is 0, the free values fill
	/// the rest in ascending order. Num must lie from 0 to 40319 (8!-1), since a larger quotient
	/// would index past the free values.
	/// </summary>
	public void work_emb(int Num){
		int rest=Num;
		for(int c=0; c<8; c++){
			// Clearing to -1 matters because list_dis treats any value from 0 to 7 in E_emb as
			// taken.
			E_emb[c]=-1;
		}
		int term=0;
		// Example with Num 5: the quotients are 0 for terms 0 to 4, so E_emb starts 0,1,2,3,4 with
		// remainder 5. Term 5 divides by 2! to get 2 and picks 7 from 5,6,7, leaving 1. Term 6
		// divides by 1! to get 1 and picks 6 from 5,6. The last place then takes 5, giving
		// 0,1,2,3,4,7,6,5.
		while(rest > 0){
			list_dis(term);
			int res = rest/fatorial(7-term);
			E_emb[term]=E_dis[res];
			rest %= fatorial(7-term);
			term++;
		}
		// Refreshes E_dis for the positions the loop did not reach. They take the free values in
		// ascending order, which is what a zero remainder stands for.
		list_dis(term);
		int openode=0;
		for(;term<8; term++){
			E_emb[term]=E_dis[openode];
			openode++;
		}
	}
	/// <summary>
	/// Splits n into octabit, least significant bit first. Example: 6 gives false, true, true and
	/// then false for the rest. Returns true in every case.
	/// </summary>
	public bool bytetobit(byte n){
		for(int i=0;i<8;i++){
			if (((n >> (1 * i)) % 2) == 1) {
				octabit[i]=true;
			} else {
				octabit[i]=false;
			}
		}
		return true;
	}
	/// <summary>
	/// Stores n as four little-endian bytes in quadribyte; each cast keeps the low eight bits of
	/// the shifted value. Example: 258 gives 2, 1, 0, 0. Returns true in every case.
	/// </summary>
	public bool inttobyte(int n){
		
		for(int i=0; i<4;i++){
			quadribyte[i]=(byte)((n >> (8 * i)));
		}
		
		return true;
	}
	/// <summary>
	/// Reads four bytes starting at pos, little-endian, back into an int, the reverse of inttobyte:
	/// 2, 1, 0, 0 gives 258. A top byte of 128 or more sets the sign bit, so negative numbers come
	/// back as well. vetor must have index pos+3 in range.
	/// </summary>
	public int bytestoint(byte[] vetor, int pos){
		int n=0;
		for(int i=0; i<4; i++){
			Debug.Log(Random.Range(0,256));
			n+=((vetor[pos+i]) << (8*i));
		}	
		return n;
	}
	public void save_onfile(){
	}
	/// <summary>
	/// Refills shoparray with 0 to Length-1, then orders it by item tipo, ascending, and within
	/// each tipo by price, ascending. Both passes are gnome sorts that swap only on a strict
	/// less-than, so items with equal keys keep their itemtosell order.
	/// </summary>
	void sortby_type_price(){
		int trocota=0;
		for(int i=0; i<shoparray.Length; i++){
			shoparray[i]=i;
		}
		// Gnome sort by tipo: after a swap it steps back one place to keep moving the smaller
		// entry left, otherwise it steps forward. It ends when c reaches the last index, and an
		// empty or one-entry shoparray skips it.
		for(int c=0; c<shoparray.Length-1;){
			if(itemlist[itemtosell[shoparray[c+1]]].tipo<itemlist[itemtosell[shoparray[c]]].tipo){
				trocota=shoparray[c+1];
				shoparray[c+1]=shoparray[c];
				shoparray[c]=trocota;
				if(c>0){
					c--;
				}
			}else{
				c++;
				
			}
		}
		// lasttipo starts at 0, so the first run boundary is the first entry whose tipo is above
		// 0. If every tipo is 0, the only boundary is the end of the list.
		int lasttipo=0;
		int lasttroca=0;
		// A run of equal tipo ends where the tipo goes up, or at the end of the list. The range from
		// the start of that run up to c-1 is then gnome-sorted by price.
		for(int c=0; c<=shoparray.Length; c++){
			if(c==shoparray.Length || itemlist[itemtosell[shoparray[c]]].tipo>lasttipo){
				// Gnome sort of positions lasttroca to c-1 by price. rollhead never steps back
				// below lasttroca, so earlier runs stay untouched. Example: prices 50, 20, 30 in
				// one run become 20, 30, 50.
				int rollhead=lasttroca;
				while(rollhead<c-1){
					if(itemlist[itemtosell[shoparray[rollhead+1]]].price<itemlist[itemtosell[shoparray[rollhead]]].price){
						trocota=shoparray[rollhead+1];
						shoparray[rollhead+1]=shoparray[rollhead];
						shoparray[rollhead]=trocota;
						if(rollhead>lasttroca){
							rollhead--;
						}
					}else{
						rollhead++;
					}
				}
				if(c==shoparray.Length){
					break;
				}
				// The next run starts at c with this tipo.
				lasttipo=itemlist[itemtosell[shoparray[c]]].tipo;
				lasttroca=c;
			}
		}
	}
	
	/// <summary>
	/// cript and decript are inverse linear maps: cript(100) = 100/5+75 = 95, and decript(95) =
	/// (95-75)*5 = 100.
	/// </summary>
	public float cript(float number){
		return (number/5)+75;
	}
	public float decript(float number){
		return (number-75)*5;
	}
	
	//save load setting graphics
	void save_graphics(){
		
		// Writes the staged graphics values under the versioned keys that load_graphics reads.
		// Resolution is not among them, so screen 9 works pretend_resolution out again from the
		// current screen size.
		PlayerPrefs.SetInt("ZB_"+saveversion+"_vsync",pretend_vsync);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_antiali",pretend_antialias);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_texture",pretend_texture);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_light_qual",pretend_light_qual);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_terrain_qual",pretend_terrain_quality);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_terrain_text",pretend_terrain_text);
		// ShadowProjection is stored as 0 for CloseFit and 1 for anything else, matching the
		// decoding in load_graphics.
		if (pretend_shadow_proj==ShadowProjection.CloseFit) {
			PlayerPrefs.SetInt("ZB_"+saveversion+"_shadow_proj",0);
		}else{
			
			PlayerPrefs.SetInt("ZB_"+saveversion+"_shadow_proj",1);
		}
		PlayerPrefs.SetInt("ZB_"+saveversion+"_shadow_dist",pretend_shadow_dist);
		PlayerPrefs.SetInt("ZB_"+saveversion+"_fps_limit",pretend_fps_limit);
	}
	/// <summary>
	/// Writes the whole player profile: nick, look, control toggles as 1 or 0, money, volume, mouse
	/// sensitivity and one key per inventory slot. It runs at every level load, on leaving the
	/// settings hub, controls, look and inventory screens, and after each purchase, sale or reset.
	/// </summary>
	public void save(){
		PlayerPrefs.SetString("ZB_"+saveversion+"_prefname",playernick); 
		PlayerPrefs.SetInt("ZB_"+saveversion+"_my_beard",my_beard); 
		PlayerPrefs.SetInt("ZB_"+saveversion+"_my_beardcolor",my_beardcolor); 
		PlayerPrefs.SetInt("ZB_"+saveversion+"_my_skincolor",my_skincolor); 
		PlayerPrefs.SetInt("ZB_"+saveversion+"_my_shirtcolor",my_shirtcolor); 
		if(autoaim){
			PlayerPrefs.SetInt("ZB_"+saveversion+"_autoaim",1); 
		}else{
			PlayerPrefs.SetInt("ZB_"+saveversion+"_autoaim",0); 
		}
		if(autoreload){
			PlayerPrefs.SetInt("ZB_"+saveversion+"_autoreload",1); 
		}else{
			PlayerPrefs.SetInt("ZB_"+saveversion+"_autoreload",0); 
		}
		PlayerPrefs.SetInt("ZB_"+saveversion+"_money",money); 
		PlayerPrefs.SetFloat("ZB_"+saveversion+"_sound",audiovol); 
		PlayerPrefs.SetFloat("ZB_"+saveversion+"_sense",mousesense); 
		// Each key is suffixed with the slot number, so load reads back exactly invent.Length
		// slots.
		for(int i=0; i<invent.Length; i++){
			PlayerPrefs.SetInt("ZB_"+saveversion+"_invent"+i, invent[i]);
		}
	}
	
	/// <summary>
	/// Fills the pretend_* fields from PlayerPrefs. Missing keys fall back to the defaults given
	/// here, such as terrain quality 25, terrain texture 50, shadow distance 20 and a 90 fps limit.
	/// </summary>
	void load_graphics(){
		pretend_vsync=PlayerPrefs.GetInt("ZB_"+saveversion+"_vsync",0);
		pretend_antialias=PlayerPrefs.GetInt("ZB_"+saveversion+"_antiali",0);
		pretend_texture=PlayerPrefs.GetInt("ZB_"+saveversion+"_texture",0);
		
		pretend_light_qual=PlayerPrefs.GetInt("ZB_"+saveversion+"_light_qual",0);
		
		// 25 is the left end of the reversed terrain-quality slider on screen 20, shown there as
		// 26-25 = 1.
		pretend_terrain_quality=PlayerPrefs.GetInt("ZB_"+saveversion+"_terrain_qual",25);
		pretend_terrain_text=PlayerPrefs.GetInt("ZB_"+saveversion+"_terrain_text",50);
		int shadowproj = PlayerPrefs.GetInt("ZB_"+saveversion+"_shadow_proj",0);
		if (shadowproj==0) {
			pretend_shadow_proj=ShadowProjection.CloseFit;
		}else{
			
			pretend_shadow_proj=ShadowProjection.StableFit;
		}
		pretend_shadow_dist=PlayerPrefs.GetInt("ZB_"+saveversion+"_shadow_dist",20);
		pretend_fps_limit=PlayerPrefs.GetInt("ZB_"+saveversion+"_fps_limit",90);
	}
	
	
	/// <summary>
	/// Reads the profile written by save. On a fresh profile Start calls save first, so the initial
	/// field values, not these fallback defaults, end up in it.
	/// </summary>
	void load(){
		playernick=PlayerPrefs.GetString("ZB_"+saveversion+"_prefname", "player");
		my_beard=PlayerPrefs.GetInt("ZB_"+saveversion+"_my_beard",-1); 
		my_beardcolor=PlayerPrefs.GetInt("ZB_"+saveversion+"_my_beardcolor",0);
		my_skincolor=PlayerPrefs.GetInt("ZB_"+saveversion+"_my_skincolor",0);
		my_shirtcolor=PlayerPrefs.GetInt("ZB_"+saveversion+"_my_shirtcolor",0);
		if(PlayerPrefs.GetInt("ZB_"+saveversion+"_autoaim",0)==0){
			autoaim=false;
		}else{
			autoaim=true;
		}
		if(PlayerPrefs.GetInt("ZB_"+saveversion+"_autoreload",0)==0){
			autoreload=false;
		}else{
			autoreload=true;
		}
		money=PlayerPrefs.GetInt("ZB_"+saveversion+"_money",0); 
		mousesense=PlayerPrefs.GetFloat("ZB_"+saveversion+"_sense",1); 
		audiovol=PlayerPrefs.GetFloat("ZB_"+saveversion+"_sound",1); 
		for(int i=0; i<invent.Length; i++){
			// -1 marks an empty slot to every screen that reads invent.
			invent[i]=PlayerPrefs.GetInt("ZB_"+saveversion+"_invent"+i, -1);
		}
	}
	// Use this for initialization
	void Start () {
		// Keeps the game updating, and so keeps network traffic flowing, while the window is not
		// focused.
		Application.runInBackground=true;
		// This object and the camera must survive Application.LoadLevel, because play moves
		// between level 1, loaded to host or join, and level 2, loaded on the way back, while this
		// class holds all the state.
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(cam.gameObject);
		// The stored graphics settings are loaded and applied before the first frame is drawn.
		load_graphics();
		aplly_graphic_quality();
		// The starting size counts as the windowed size in case the fullscreen button is first
		// used to leave fullscreen.
		screenlastx=Screen.width;
		screenlasty=Screen.height;
		porttostring=""+porttoconec;
		// First run under this saveversion: marks the profile as started and writes the current
		// field values, so the load() below reads them back instead of its own fallback defaults.
		juststarted=PlayerPrefs.GetInt("ZB_"+saveversion+"_start", 0);
		if(juststarted==0){
			PlayerPrefs.SetInt("ZB_"+saveversion+"_start", 1);
			save();
		}
		load();

		// The preview objects are built once here. With shopselected at -1, update_gunshow makes
		// only the empty pivot.
		update_manequim();
		shopselected=-1;
		update_gunshow();
	}
	
	/// <summary>
	/// Runs the delayed rebuild of the preview objects, keeps the spawner's matchdata reference up
	/// to date and spins the shop preview.
	/// </summary>
	void Update(){
		// After a resolution change the counter climbs once per frame, and the rebuild runs on the
		// fifth Update, when the count passes 5. The preview positions depend on Screen.width,
		// Screen.height and the camera, so they are worked out again once the new size is in
		// effect.
		if(mane_up_cont>0){
			mane_up_cont++;
			if(mane_up_cont>5){
				update_manequim();
				update_gunshow();
				mane_up_cont=0;
			}
		}
		// On clients the match data arrives as a network-instantiated clone, so it is looked up by
		// its clone name every frame. OnConnectedToServer may have given the spawner a null
		// reference before the clone arrived.
		if(GameObject.Find("matchdata(Clone)") != null){
			matchdata = GameObject.Find("matchdata(Clone)").transform;
		}
		if(instedspawner != null){
			instedspawner.GetComponent<sc_spawner>().matchdata = matchdata;
		}
		// Spins the pivot at 50 degrees per second around world up, but only while an item is
		// attached.
		if(item_show != null){
			itempivo.Rotate(Vector3.up * Time.deltaTime * 50f);
		}
	}
	
	/// <summary>
	/// Case-insensitive substring test used to filter the server list. An empty find matches
	/// everything, and a find longer than source matches nothing. Example: source MyServer and find
	/// serv become myserver and serv; at i = 2 all four characters match and it returns true.
	/// </summary>
	bool strstr(string source, string find){
		if(find.Length > source.Length){
			return false;
		}
		if(find.Length == 0){
			return true;
		}
		source = source.ToLower ();
		find = find.ToLower ();
		// Only start positions where all of find still fits are tried. The inner loop returns as
		// soon as the last character of find has matched, so j never reaches find.Length.
		for(int i=0; i<source.Length-find.Length+1; i++){		
			for(int j=0; source[i+j]==find[j] && j<find.Length; j++){
				
				if(j==find.Length-1){
					
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Rebuilds the shop preview: a fresh pivot in front of the camera and, when shopselected is an
	/// itemlist index, that item's prefab as the pivot's child. It runs whenever the selection
	/// changes and after resolution changes, since the placement depends on the screen size.
	/// </summary>
	public void update_gunshow(){
		if(itempivo != null){
			Destroy(itempivo.gameObject);
		}
		itempivo=(Transform)Instantiate(itempivofab, transform.position, transform.rotation);
		// The ray passes through the screen point 120 px from the left and 230 px below the top,
		// since screen y counts up from the bottom. update_manequim uses the same point.
		Ray ray =  cam.GetComponent<Camera>().ScreenPointToRay(new Vector3(120,Screen.height-230,1));
		// The distance grows with the screen diagonal. At 1920x1080 the diagonal is about 2203, so
		// the pivot moves about 2.203*6 = 13.2 units along the ray.
		float distanceCalc = Vector2.Distance(new Vector2(0,0),new Vector2(Screen.height,Screen.width));
		distanceCalc/=1000;
		itempivo.position+=(ray.direction*(distanceCalc*6));
		if(item_show != null){
			Destroy(item_show.gameObject);
		}
		if(shopselected >= 0){
			item_show=(Transform)Instantiate(itemlist[shopselected].prefab, transform.position, transform.rotation);
			item_show.parent=itempivo;
			item_show.localPosition=Vector3.zero;
			
			// Items with a mostrador_ajuste component get its offset and rotation on the pivot;
			// others sit at the pivot's origin, unrotated.
			if(item_show.GetComponent<mostrador_ajuste>() != null){
				item_show.localPosition+=item_show.GetComponent<mostrador_ajuste>().posissao;
				item_show.localEulerAngles=item_show.GetComponent<mostrador_ajuste>().rotassao;
			}else{
				item_show.localEulerAngles=Vector3.zero;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the preview mannequin of the menu frame, placed like the item pivot in
	/// update_gunshow, and dresses it with the chosen look from the player prefab's lists, the
	/// way a dead body takes the look of its player.
	/// </summary>
	void update_manequim(){
		if(elmanequim != null){
			Destroy(elmanequim.gameObject);
		}
		elmanequim=(Transform)Instantiate(manequimfab, transform.position, transform.rotation);
		Ray ray =  cam.GetComponent<Camera>().ScreenPointToRay(new Vector3(120,Screen.height-230,1));
		float distanceCalc = Vector2.Distance(new Vector2(0,0),new Vector2(Screen.height,Screen.width));
		distanceCalc/=1000;
		elmanequim.position+=(ray.direction*(distanceCalc*6));
		// playerfab is set before dead_sync_aparence, since the look indexes refer to that player
		// prefab's lists.
		elmanequim.GetComponent<sc_deadplayer>().playerfab=playerprefab;
		elmanequim.GetComponent<sc_deadplayer>().dead_sync_aparence(my_beard,my_skincolor,my_beardcolor,my_shirtcolor);
	}
	
	/// <summary>
	/// Unity calls this after each Application.LoadLevel, and gamestate, set by the screen that
	/// started the load, decides the setup. State 3 (hosting) prepares the match scene and creates
	/// the spawner and match objects at once. State 5 (entering) prepares the scene and starts
	/// connecting. Any other state means the menu scene, so only the mannequin is rebuilt. The
	/// profile is saved first on every load.
	/// </summary>
	void OnLevelWasLoaded (){
		save();
		Transform theSpawner = null;
		int c=0;
		if(disconecplease==true){
			// 200 is the timeout in milliseconds given to Network.Disconnect.
			UnityEngine.Network.Disconnect(200);
			disconecplease=false;
		}
		if(gamestate==3){
			
			// Terrain and light choices reach the match scene only here, through its controller;
			// aplly_graphic_quality does not set them.
			scenecontroller = GameObject.Find("scenecontrol").transform;
			scenecontroller.GetComponent<sc_scenecontroller>().terrain_text=pretend_terrain_text;
			scenecontroller.GetComponent<sc_scenecontroller>().terrain_quality=pretend_terrain_quality;
			scenecontroller.GetComponent<sc_scenecontroller>().observator.eulerAngles = Vector3.zero;
			// At light quality 0 the time controller's solalt component is turned off.
			if(pretend_light_qual==0){
				scenecontroller.GetComponent<sc_scenecontroller>().timecontroler.solalt.enabled=false;
				
			}
		
		// Parenting to the observator makes the camera follow it; the camera is unparented again
		// on disconnect or on a failed connect.
		cam.parent = scenecontroller.GetComponent<sc_scenecontroller>().observator;

		cam.localPosition=Vector3.zero;
		cam.localEulerAngles=Vector3.zero;

		// Network.Instantiate with group 0 creates the spawner here and, through the buffered
		// instantiate, on clients that join later. The settings below are set only on this
		// instance.
		theSpawner=(Transform)UnityEngine.Network.Instantiate(spawnerprefab, spawnerprefab.position, spawnerprefab.rotation, 0);
		instedspawner=theSpawner;
		theSpawner.GetComponent<sc_spawner>().enabled=true;
		theSpawner.GetComponent<sc_spawner>().mousesense=mousesense;
		theSpawner.GetComponent<sc_spawner>().autoreload=autoreload;
		theSpawner.GetComponent<sc_spawner>().autoaim=autoaim;
		theSpawner.GetComponent<sc_spawner>().my_beard=my_beard;
		theSpawner.GetComponent<sc_spawner>().my_shirtcolor=my_shirtcolor;
		theSpawner.GetComponent<sc_spawner>().my_skincolor=my_skincolor;
		theSpawner.GetComponent<sc_spawner>().my_beardcolor=my_beardcolor;
		// Copies each slot into the spawner's inve, which must be at least as long as invent.
		for(c=0;c<invent.Length;c++){
			theSpawner.GetComponent<sc_spawner>().inve[c]=invent[c];
		}
			theSpawner.GetComponent<sc_spawner>().gamecontrol=transform;
			theSpawner.GetComponent<sc_spawner>().canspawn=true;

			theSpawner.GetComponent<sc_spawner>().playername=playernick;
			
			// The match controller comes from a plain local Instantiate, so it exists only on the
			// host. The match data is network-instantiated so clients receive it, and senddata is
			// switched on only in this copy.
			matchcontroller=(Transform)Instantiate(matchcontrollerprefab);
			matchdata=(Transform)UnityEngine.Network.Instantiate(matchdataprefab, matchdataprefab.position, matchdataprefab.rotation, 0);
			matchdata.GetComponent<sc_matchdata>().senddata=true;
			matchcontroller.GetComponent<sc_matchcontroller>().matchdata=matchdata;
			matchcontroller.GetComponent<sc_matchcontroller>().myspawner=instedspawner;
			matchcontroller.GetComponent<sc_matchcontroller>().gamecontrol=transform;
			// The host's own spawner is registered with the controller right away.
			matchcontroller.GetComponent<sc_matchcontroller>().addspawner(theSpawner.gameObject);
		}

		if(gamestate==5){
			
			scenecontroller = GameObject.Find("scenecontrol").transform;
			scenecontroller.GetComponent<sc_scenecontroller>().terrain_text=pretend_terrain_text;
			scenecontroller.GetComponent<sc_scenecontroller>().terrain_quality=pretend_terrain_quality;
			scenecontroller.GetComponent<sc_scenecontroller>().observator.eulerAngles = Vector3.zero;
			if(pretend_light_qual==0){
				scenecontroller.GetComponent<sc_scenecontroller>().timecontroler.solalt.enabled=false;
				
			}
			cam.parent = scenecontroller.GetComponent<sc_scenecontroller>().observator;
			// Connects to the address at index trynow. Success ends in OnConnectedToServer;
			// failure ends in OnFailedToConnect, which may try the next address.
			UnityEngine.Network.Connect(ipstoconec[trynow],porttoconec,the_password);
		}
			// Any other state means the menu scene was loaded, so the mannequin is rebuilt in it.
			if(gamestate!=5 && gamestate!=3){
				update_manequim();
			}
	}
	
	/// <summary>
	/// Unity calls this when the network connection ends. It frees the cursor, and if a client was
	/// playing (6) it zeroes the match earnings and sets the error text. It moves to the dead
	/// screen unless the last-score screen (12) is showing, then takes the camera off the scene's
	/// observator.
	/// </summary>
	void OnDisconnectedFromServer(NetworkDisconnection info) {
		Cursor.visible=true;
		Screen.lockCursor=false;
		
		if(gamestate==6){
			lastaccmoney=0;
				errormsg="Either you lost connection or the server shuted down";
		}
			if(gamestate!=12){
				gamestate=8;
			}
		// Unparenting returns the camera to the root, where its DontDestroyOnLoad marking keeps it
		// across the next scene load instead of leaving with the observator.
		cam.parent=null;
		cam.localPosition=Vector3.zero;
		cam.localEulerAngles=Vector3.zero;
	}
	
	/// <summary>
	/// Unity calls this on a client once Network.Connect succeeds. Only while entering (5) does it
	/// network-instantiate this player's spawner, give it the profile, attach the camera to the
	/// observator and switch to playing (6).
	/// </summary>
	void OnConnectedToServer() {
		Transform theSpawner = null;
		int c=0;
					if(gamestate==5){
							theSpawner=(Transform)UnityEngine.Network.Instantiate(spawnerprefab, spawnerprefab.position, spawnerprefab.rotation, 0);
							instedspawner=theSpawner;
						theSpawner.GetComponent<sc_spawner>().enabled=true;
						theSpawner.GetComponent<sc_spawner>().mousesense=mousesense;
						theSpawner.GetComponent<sc_spawner>().autoreload=autoreload;
						theSpawner.GetComponent<sc_spawner>().autoaim=autoaim;
						// matchdata may still be null here; Update assigns it once the replicated
						// clone exists.
						theSpawner.GetComponent<sc_spawner>().matchdata=matchdata;
						theSpawner.GetComponent<sc_spawner>().my_beard=my_beard;
						theSpawner.GetComponent<sc_spawner>().my_shirtcolor=my_shirtcolor;
						theSpawner.GetComponent<sc_spawner>().my_skincolor=my_skincolor;
						theSpawner.GetComponent<sc_spawner>().my_beardcolor=my_beardcolor;
						for(c=0;c<invent.Length;c++){
							theSpawner.GetComponent<sc_spawner>().inve[c]=invent[c];
						}
						theSpawner.GetComponent<sc_spawner>().gamecontrol=transform;
						
						theSpawner.GetComponent<sc_spawner>().playername=playernick;

						// scenecontroller was found in OnLevelWasLoaded before the connect began,
						// so it is set by this point.
						cam.parent = scenecontroller.GetComponent<sc_scenecontroller>().observator;
						cam.localPosition=Vector3.zero;
						cam.localEulerAngles=Vector3.zero;
						gamestate=6;
					}
	}
	
	/// <summary>
	/// Pushes the staged anti-aliasing, texture limit, vsync, shadow and frame-rate values to
	/// QualitySettings and Application.targetFrameRate. Resolution, terrain and light quality are
	/// set elsewhere.
	/// </summary>
	public void aplly_graphic_quality(){
		QualitySettings.antiAliasing=pretend_antialias;
		QualitySettings.masterTextureLimit=pretend_texture;
		QualitySettings.vSyncCount=pretend_vsync;
		QualitySettings.shadowProjection=pretend_shadow_proj;
		QualitySettings.shadowDistance=pretend_shadow_dist;
		Application.targetFrameRate=pretend_fps_limit;
	}
	
	/// <summary>
	/// Reloads scene 2 and frees the camera first, unless a join has another address left to try. A
	/// failed host start returns to the main menu. A join moves on to the next address of the
	/// server, and only after the last one shows the mapped error on the join screen (27).
	/// </summary>
	void OnFailedToConnect(NetworkConnectionError error) {
		cam.parent=null;
		cam.localPosition=Vector3.zero;
		cam.localEulerAngles=Vector3.zero;
		if(gamestate!=5 || trynow==ipstotry-1){
			// LoadLevel completes after this call returns, so the gamestate set just below is the
			// one OnLevelWasLoaded sees.
			Application.LoadLevel(2);
		}
		if(gamestate==3){
			Screen.lockCursor=false;
			Cursor.visible=true;
			gamestate=0;
		}
		if(gamestate==5){
			// Example with two addresses: the first failure has trynow 0, which is not ipstotry-1
			// = 1, so trynow becomes 1 and the second address is tried. A second failure reaches
			// this branch.
			if(trynow==ipstotry-1){
				gamestate=27;
				// errormsg is cleared first, so any error not listed below gets the fallback
				// message at the end.
				errormsg="";
				if(error==NetworkConnectionError.RSAPublicKeyMismatch){
					errormsg="Worng RSA public key";
				}
				if(error==NetworkConnectionError.InvalidPassword){
					errormsg="Wrong password";
				}
				if(error==NetworkConnectionError.ConnectionFailed){
					errormsg="Internal problem";
				}
				if(error==NetworkConnectionError.TooManyConnectedPlayers){
					errormsg="Server is full";
				}
				if(error==NetworkConnectionError.ConnectionBanned){
					errormsg="You are banned";
				}
				if(error==NetworkConnectionError.AlreadyConnectedToServer){
					errormsg="Already connected";
				}
				if(error==NetworkConnectionError.AlreadyConnectedToAnotherServer){
					errormsg="Already connected to other";
				}
				if(error==NetworkConnectionError.CreateSocketOrThreadFailure){
					errormsg="Failed to create socket";
				}
				if(error==NetworkConnectionError.IncorrectParameters){
					errormsg="Incorrect function parameters, report that if possible";
				}
				if(error==NetworkConnectionError.EmptyConnectTarget){
					errormsg="Empty connection target";
				}
				if(error==NetworkConnectionError.InternalDirectConnectFailed){
					errormsg="Empty connection target";
				}
				if(error==NetworkConnectionError.NATTargetNotConnected){
					errormsg="NAT Target Not Connected";
				}
				if(error==NetworkConnectionError.NATTargetConnectionLost){
					errormsg="NAT Target Connection Lost";
				}
				if(error==NetworkConnectionError.NATPunchthroughFailed){
					errormsg="NAT Punchthrough Failed";
				}
				if(errormsg==""){
					errormsg="Could not connect: Unknown Connection problem";
				}
			}else{
				// The match scene stays loaded while the next address is tried, and
				// OnConnectedToServer attaches the camera again on success.
				trynow++;
				UnityEngine.Network.Connect(ipstoconec[trynow],porttoconec,the_password);
			}
		}
	}
	
	/// <summary>
	/// Server side: when a player leaves, its buffered RPCs and the objects it network-instantiated
	/// are removed, so players who join later do not receive them.
	/// </summary>
	void OnPlayerDisconnected(NetworkPlayer player) {
	UnityEngine.Network.RemoveRPCs(player);
	UnityEngine.Network.DestroyPlayerObjects(player);
}
	
	/// <summary>
	/// Draws the screen that gamestate selects and handles its input; IMGUI may call this several
	/// times per frame, once per event. Each screen block sets sharedhud, and the blocks at the end
	/// draw the shared frame and show or hide the preview objects to match. States with no block
	/// here, such as 3 and 6, draw nothing.
	/// </summary>
	void OnGUI() {
		
		GUI.skin=guiskin;
		int c=0;
		int rollhead=0;
		int hostindex=0;
		float kdm=0;
		Vector3 mouse=Vector3.zero;
		UnityEngine.AudioListener.volume=audiovol;
		// Outside a match (3 host, 6 client) the sky is reset; || made this always true.
		if(gamestate!=3 && gamestate!=6){
			skymaterial.SetFloat("_Blend",0);
		}
		sharedhud=0;
		// Horizontal centre of the area right of the logo column. Example: a 500 px logo puts the
		// column edge at 500*0.3+20 = 170, so on a 1280 px screen middle is 170 + (1280-170)/2 =
		// 725.
		int middle = (int)((menulogo.width*0.3f)+20 +((Screen.width-((menulogo.width*0.3f)+20))/2));
		// -1 is accepted as another way of asking for the main menu.
		if(gamestate==-1){
			gamestate=0;
		}
		
		// Reset confirmation screen, opened from the shop menu.
		if(gamestate==29){
			sharedhud=1;
			GUI.skin=newgui_square;
				GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)-25,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+25,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			
			// Confirming empties slots 2 to 9, sets money to 0, puts itemlist indexes 0 and 8 in
			// slots 0 and 1, and resets the look to beard -1, beard colour 2, shirt and skin 0.
			// The profile is saved at once.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-20,400,32), language[languageset].frase[110])) {
				gamestate=0;
				for(c=2;c<10;c++){
					invent[c]=-1;
				}
				money=0;
				invent[0]=0;
				invent[1]=8;
				my_beard=-1;
				my_beardcolor=2;
				my_shirtcolor=0;
				my_skincolor=0;
				save();
				
				update_manequim();
				
			}
			// Cancel returns to the shop menu (19), where the reset was opened.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+30,400,32), language[languageset].frase[3])) {
				gamestate=19;
			}
			GUI.color=Color.yellow;
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-70,400,32), "RESET");
		}
		
		// Shop menu: buy (21), profile (22), inventory (23), reset (29) and back to the main menu.
		// The greyed row with frase[78] is a label, not a button.
		if(gamestate==19){
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-150,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			// Opening the shop sorts the list and preselects its first row for buying, so at least
			// one item must be on sale.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-145,400,32), language[languageset].frase[77])) {
				gamestate=21;
				sortby_type_price();
				shopselected=itemtosell[shoparray[0]];
				shoptype=0;
				shoparrayselected=0;
				update_gunshow();
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[79])) {
				gamestate=22;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[80])) {
				// Screen 23 starts with no drag in progress.
				gamestate=23;
				onmouse=-1;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+55,400,32), "RESET")) {
				gamestate=29;
			}
			
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[3])) {
				gamestate=0;
			}
			GUI.color=Color.grey;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-95,400,32), language[languageset].frase[78]);
		}
		
		// Inventory screen: ten slots in two columns, rearranged by dragging with the left mouse
		// button.
		if(gamestate==23){
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.yellow;
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-170,400,32), language[languageset].frase[60]);
			
		// The left column holds slots 0 to 4 at middle-110, 35 px apart; the loop further down
		// draws slots 5 to 9 at middle+5 with the same spacing.
		for(c=0;c<5;c++){
			GUI.color=Color.white;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(middle- 110,(Screen.height/2)-120+35*(c),96,33).Contains(mouse)){
				Color invis = GUI.color;
				invis.a=.2f;
				GUI.color=invis;
				// Pressing on a slot starts a drag from it. Releasing over another slot swaps the
				// two entries, so dropping on an empty slot (-1) moves the item.
				if( Input.GetKeyDown(KeyCode.Mouse0)){
					onmouse=c;
				}
				if(onmouse>=0 && Input.GetKeyUp(KeyCode.Mouse0)){
					if(onmouse!=c){
						int proxy=invent[onmouse];
						invent[onmouse]=invent[c];
						invent[c]=proxy;
					}
				}
				// The item name appears for the hovered slot only while nothing is being dragged.
				if(onmouse<0 && invent[c]>=0){
						GUI.color=Color.yellow;
					GUI.Label(new Rect(middle- 200, (Screen.height/2)+65,400,32), itemlist[invent[c]].nome);
				}
				GUI.color=Color.white;
				Color invis2 = GUI.color;
				invis2.a=.2f;
				GUI.color=invis2;
			}else{
				Color invis = GUI.color;
				invis.a=0.05f;
				GUI.color=invis;
			}
			GUI.DrawTexture(new Rect(middle-110,(Screen.height/2)-120+35*(c),96,33), SL_line, ScaleMode.StretchToFill,true);
				// The dragged slot's sprite is not drawn here; it is drawn under the mouse
				// instead.
				if(invent[c]>=0 && onmouse!=c){
					
				GUI.color=Color.white;
				Color invis = GUI.color;
				invis.a=1f;
				GUI.color=invis;
				GUI.DrawTexture(new Rect(middle-110,(Screen.height/2)-120+35*(c),itemlist[invent[c]].sprite.width,itemlist[invent[c]].sprite.height), itemlist[invent[c]].sprite, ScaleMode.StretchToFill,true);
				
			}
		}
		// Same handling for the right column; c-5 gives the row.
		for(c=5;c<10;c++){
			GUI.color=Color.white;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(middle+5,(Screen.height/2)-120+35*(c-5),96,33).Contains(mouse)){
				Color invis = GUI.color;
				invis.a=.2f;
				GUI.color=invis;
				if( Input.GetKeyDown(KeyCode.Mouse0)){
					onmouse=c;
				}
				if(onmouse>=0 && Input.GetKeyUp(KeyCode.Mouse0)){
					if(onmouse!=c){
						int proxy=invent[onmouse];
						invent[onmouse]=invent[c];
						invent[c]=proxy;
					}
				}
				if(onmouse<0 && invent[c]>=0){
						GUI.color=Color.yellow;
					GUI.Label(new Rect(middle- 200, (Screen.height/2)+65,400,32), itemlist[invent[c]].nome);
				}
				GUI.color=Color.white;
				Color invis2 = GUI.color;
				invis2.a=.2f;
				GUI.color=invis2;
			}else{
				Color invis = GUI.color;
				invis.a=0.05f;
				GUI.color=invis;
			}
			GUI.DrawTexture(new Rect(middle+5,(Screen.height/2)-120+35*(c-5),96,33), SL_line, ScaleMode.StretchToFill,true);
				if(invent[c]>=0 && onmouse!=c){
					
				GUI.color=Color.white;
				Color invis = GUI.color;
				invis.a=1f;
				GUI.color=invis;
				GUI.DrawTexture(new Rect(middle+5,(Screen.height/2)-120+35*(c-5),itemlist[invent[c]].sprite.width,itemlist[invent[c]].sprite.height), itemlist[invent[c]].sprite, ScaleMode.StretchToFill,true);
				
			}
		}
				// After both loops c is 10, which no slot index equals, so every mouse release
				// ends the drag. This runs after the slot loops, so the swap on the slot under the
				// mouse still sees the drag source.
				if(Input.GetKeyUp(KeyCode.Mouse0)){
					if(onmouse!=c){
						onmouse=-1;
				}
			}
				GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[3])) {
				
				save();
				gamestate=19;
			}
			
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			// Draws the dragged item 48 px left of and 16 px above the mouse.
			if(onmouse>=0 && invent[onmouse]>=0){
				GUI.DrawTexture(new Rect(mouse.x-48,mouse.y-16,itemlist[invent[onmouse]].sprite.width,itemlist[invent[onmouse]].sprite.height), itemlist[invent[onmouse]].sprite, ScaleMode.StretchToFill,true);
			}
		}
		
		// Profile screen: the nickname and four look options, each cycled with < and > and wrapped
		// at the ends of the player prefab's lists. The mannequin is rebuilt after each change.
		if(gamestate==22){
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			// TextField caps the nickname at 10 characters.
			playernick=GUI.TextField(new Rect(middle-50,(Screen.height/2)-142,200,30), playernick, 10);
			GUI.Label(new Rect(middle- 190, (Screen.height/2)-145,175,32), language[languageset].frase[96]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-95,400,32), language[languageset].frase[94]+" #"+(my_skincolor+1));
			if(GUI.Button(new Rect(middle+160,(Screen.height/2)-95,30,32),">")){	
				my_skincolor++;
				if(my_skincolor>playerprefab.GetComponent<sc_player>().skincolors.Length-1){
					my_skincolor=0;
				}
				update_manequim();
			}
			if(GUI.Button(new Rect(middle-190,(Screen.height/2)-95,30,32),"<")){
				my_skincolor--;
				if(my_skincolor<0){
					my_skincolor=playerprefab.GetComponent<sc_player>().skincolors.Length-1;
				}
				update_manequim();
			}
			// Beard values run from -1 to the last prefab index, so the label adds 2 to number
			// them from 1.
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[90]+" #"+(my_beard+2));
			if(GUI.Button(new Rect(middle+160,(Screen.height/2)-45,30,32),">")){	
				my_beard++;
				if(my_beard>playerprefab.GetComponent<sc_player>().beardprefabs.Length-1){
					my_beard=-1;
				}
				update_manequim();
			}
			if(GUI.Button(new Rect(middle-190,(Screen.height/2)-45,30,32),"<")){
				my_beard--;
				if(my_beard<-1){
					my_beard=playerprefab.GetComponent<sc_player>().beardprefabs.Length-1;
				}
				update_manequim();
			}
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[91]+" #"+(my_beardcolor+1));
			if(GUI.Button(new Rect(middle+160,(Screen.height/2)+5,30,32),">")){	
				my_beardcolor++;
				if(my_beardcolor>playerprefab.GetComponent<sc_player>().haircolors.Length-1){
					my_beardcolor=0;
				}
				update_manequim();
			}
			if(GUI.Button(new Rect(middle-190,(Screen.height/2)+5,30,32),"<")){
				my_beardcolor--;
				if(my_beardcolor<0){
					my_beardcolor=playerprefab.GetComponent<sc_player>().haircolors.Length-1;
				}
				update_manequim();
			}
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+55,400,32), language[languageset].frase[92]+" #"+(my_shirtcolor+1));
			if(GUI.Button(new Rect(middle+160,(Screen.height/2)+55,30,32),">")){	
				my_shirtcolor++;
				if(my_shirtcolor>playerprefab.GetComponent<sc_player>().camisacolors.Length-1){
					my_shirtcolor=0;
				}
				update_manequim();
			}
			if(GUI.Button(new Rect(middle-190,(Screen.height/2)+55,30,32),"<")){
				my_shirtcolor--;
				if(my_shirtcolor<0){
					my_shirtcolor=playerprefab.GetComponent<sc_player>().camisacolors.Length-1;
				}
				update_manequim();
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[3])) {
				
				save();
				gamestate=19;
			}

		}
		
		// Shop screen: the sorted item list at the top right, the buy or sell button, and the
		// inventory grid below. sharedhud 2 shows the item preview instead of the mannequin.
		if(gamestate==21){
			sharedhud=2;
			GUI.skin=newgui_square;
			GUI.Box(new Rect(225,5,Screen.width-230,Screen.height-250),"");
			GUI.DrawTexture(new Rect(middle+20,Screen.height-200,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle+20,Screen.height-100,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			
			GUI.color=Color.gray;
			GUI.DrawTexture(new Rect(middle+20,Screen.height-150,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle+22, Screen.height-145,200,32), language[languageset].frase[89]);
			
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle+22, Screen.height-95,200,32), language[languageset].frase[3])) {
				gamestate=19;
			}
			if(shopselected>=0 && shoparrayselected>=0){
				
				// Buying needs enough money and a free slot; the first slot holding a negative
				// value takes the item. Example: money 100, price 60 and slots 0,8,-1 put the item
				// in slot 2 and leave 40. Without a free slot nothing happens.
				if(shoptype==0 && GUI.Button(new Rect(middle+22, Screen.height-195,200,32), language[languageset].frase[65])) {
					if(money>=itemlist[shopselected].price){
						c=0;
						for(;c<invent.Length;c++){
							if(invent[c]<0){
								break;
							}
						}
						if(c<invent.Length){
							money-=itemlist[shopselected].price;
							invent[c]=shopselected;
							save();
							update_gunshow();
						}
					}
				}
				// In sell mode shoparrayselected is the inventory slot, which is emptied. Setting
				// shoptype to -1 hides the sell button until another slot or row is picked.
				if(shoptype==1 && GUI.Button(new Rect(middle+22, Screen.height-195,200,32), language[languageset].frase[64])) {
					
						money+=itemlist[shopselected].sellprice;
						invent[shoparrayselected]=-1;
						save();
						shopselected=-1;
						update_gunshow();
						shoptype=-1;
				}
			}
			GUI.skin=newgui_square2;
			GUI.Box(new Rect(225,5,Screen.width-230,30),"");
			GUI.Box(new Rect(Screen.width-25,5,20,Screen.height-249),"");
			GUI.Box(new Rect(Screen.width-25,5,20,30),"");
			GUI.color=Color.white;
			Color invigg = GUI.color;
			invigg.a=.02f;
			GUI.color=invigg;
			GUI.DrawTexture(new Rect(middle-260,Screen.height-240,250,230), SL_line, ScaleMode.StretchToFill,true);
			GUI.skin=guiskinerr;
			Color unwine = GUI.color;
			unwine.a=1f;
			GUI.color=unwine;
			GUI.Label(new Rect(middle-255,Screen.height-240,250,30), language[languageset].frase[60]);
			// Counts the rows that fit from the current offset and turns that into the largest
			// offset. Example: with 20 items, offset 0 and a screen 800 high, rows fit while
			// 79+40*c is under 560, which gives 13 rows, so the offset may go up to 7.
			rollhead=0;
			for(c=0; c+shopadicional<shoparray.Length && 79+40*c<Screen.height-240; c++ ){
				rollhead++;
			}
			rollhead=shoparray.Length-rollhead;
			if(shopadicional>rollhead){
				shopadicional=rollhead;
			}
			GUI.color=Color.yellow;
			
			// The slider's range is 0 to rollhead, the largest offset worked out above.
			shopadicional=(int)GUI.VerticalSlider(new Rect(Screen.width-22, 37, 20, (Screen.height-249)-40),shopadicional, 0, rollhead);
			
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			// The wheel scrolls only while the pointer is over the list. The integer part of the
			// MouseWheel axis is subtracted, then the offset is clamped to 0 through rollhead.
			if(new Rect(225,5,Screen.width-230,Screen.height-250).Contains(mouse)){
				shopadicional-=(int)Input.GetAxis("MouseWheel");
				if(shopadicional>rollhead){
					shopadicional=rollhead;
				}
				if(shopadicional<0){
					shopadicional=0;
				}
			}
			GUI.color=Color.white;
			GUI.Label(new Rect(225, 5,300,30), language[languageset].frase[77]);
			// Draws one row per item from the offset downward while rows fit, each 40 px below the
			// last. Dividers at x 350, 550 and 730 separate the sprite, name and price columns.
			for(c=0; c+shopadicional<shoparray.Length && 79+40*c<Screen.height-240; c++ ){
				
				
					Color innvi = GUI.color;
				innvi.a=.2f;
				GUI.color=innvi;
			GUI.DrawTexture(new Rect(350,33+40*c,2,37), SL_line, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(550,33+40*c,2,37), SL_line, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(730,33+40*c,2,37), SL_line, ScaleMode.StretchToFill,true);
			if(new Rect(225,34+40*c,Screen.width-260,35).Contains(mouse)){
					GUI.DrawTexture(new Rect(228,34+40*c,Screen.width-265,35), SL_line, ScaleMode.StretchToFill,true);
				
				// Clicking a row selects it for buying: shopselected gets the itemlist index and
				// shoparrayselected the row's position in shoparray.
				if(Input.GetKeyDown(KeyCode.Mouse0)){
					shopselected=itemtosell[shoparray[c+shopadicional]];
					update_gunshow();
					shoptype=0;
					shoparrayselected=c+shopadicional;
				}
			}
			if(c+shopadicional==shoparrayselected && shoptype==0){
				GUI.color=Color.yellow;
				Color invii = GUI.color;
				invii.a=.2f;
				GUI.color=invii;
				GUI.DrawTexture(new Rect(228,34+40*c,Screen.width-265,35), SL_line, ScaleMode.StretchToFill,true);
				GUI.color=Color.white;
			}
			Color innv = GUI.color;
				innv.a=.3f;
				GUI.color=innv;
			GUI.DrawTexture(new Rect(230,70+40*c,Screen.width-300,2), SL_line, ScaleMode.StretchToFill,true);
			Color innvy = GUI.color;
				innvy.a=1;
				GUI.color=innvy;
			GUI.DrawTexture(new Rect(240,34+40*c,itemlist[itemtosell[shoparray[c+shopadicional]]].sprite.width,itemlist[itemtosell[shoparray[c+shopadicional]]].sprite.height), itemlist[itemtosell[shoparray[c+shopadicional]]].sprite, ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(350, 35+40*c,200,30), itemlist[itemtosell[shoparray[c+shopadicional]]].nome);
			GUI.Label(new Rect(580, 35+40*c,100,30), itemlist[itemtosell[shoparray[c+shopadicional]]].price+" $");
			}
			// Inventory grid of the shop: slots 0 to 4 at middle-250 and, in the next loop, slots
			// 5 to 9 at middle-125, 35 px apart starting 200 px above the bottom.
			for(c=0;c<5;c++){
				
			GUI.color=Color.white;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(middle- 250,(Screen.height-200)+35*(c),96,33).Contains(mouse)){
				Color invii1 = GUI.color;
				invii1.a=.2f;
				GUI.color=invii1;
				// Clicking a slot selects it for selling. An empty slot gives shopselected -1, and
				// the sell button then stays hidden.
				if( Input.GetKeyDown(KeyCode.Mouse0)){
					shopselected=invent[c];
					shoparrayselected=c;
					update_gunshow();
					shoptype=1;
				}
			}else{
				Color invii2 = GUI.color;
				invii2.a=.05f;
				GUI.color=invii2;
			}
			if(shoptype==1 && shoparrayselected==c){
				GUI.color=Color.yellow;
				Color invii3 = GUI.color;
				invii3.a=.2f;
				GUI.color=invii3;
			}
			GUI.DrawTexture(new Rect(middle-250,(Screen.height-200)+35*(c),96,33), SL_line, ScaleMode.StretchToFill,true);
				if(invent[c]>=0){
					
				GUI.color=Color.white;
				Color invii = GUI.color;
				invii.a=1f;
				GUI.color=invii;
				GUI.DrawTexture(new Rect(middle-250,(Screen.height-200)+35*(c),itemlist[invent[c]].sprite.width,itemlist[invent[c]].sprite.height), itemlist[invent[c]].sprite, ScaleMode.StretchToFill,true);
				
			}
			}
			// Continues from c = 5, where the loop above stopped.
			for(;c<10;c++){
				GUI.color=Color.white;
				mouse = Input.mousePosition;
				mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(middle- 125,(Screen.height-200)+35*(c-5),96,33).Contains(mouse)){
				Color invii1 = GUI.color;
				invii1.a=.2f;
				GUI.color=invii1;
				if( Input.GetKeyDown(KeyCode.Mouse0)){
					shopselected=invent[c];
					shoparrayselected=c;
					update_gunshow();
					shoptype=1;
				}
			}else{
				Color invii2 = GUI.color;
				invii2.a=.05f;
				GUI.color=invii2;
			}
			if(shoptype==1 && shoparrayselected==c){
				GUI.color=Color.yellow;
				Color invii3 = GUI.color;
				invii3.a=.2f;
				GUI.color=invii3;
			}
			GUI.DrawTexture(new Rect(middle-125,(Screen.height-200)+35*(c-5),96,33), SL_line, ScaleMode.StretchToFill,true);
				if(invent[c]>=0){
					
				GUI.color=Color.white;
				Color invii = GUI.color;
				invii.a=1f;
				GUI.color=invii;
				GUI.DrawTexture(new Rect(middle-125,(Screen.height-200)+35*(c-5),itemlist[invent[c]].sprite.width,itemlist[invent[c]].sprite.height), itemlist[invent[c]].sprite, ScaleMode.StretchToFill,true);
				
			}
			
			}
			
		}
		
		//20 = pc setting
		if(gamestate==20){
			// PC settings: changes go into the pretend_* fields and take effect only through the
			// apply button at the bottom, which is also this screen's only exit.
			sharedhud=1;
			GUI.skin=newgui_square;
			string optiontext=null;
			int texturetext=0;
			if(page==1){
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-295,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)-255,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-215,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-165,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-115,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-65,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-15,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)+25,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+55,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)+95,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+180,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+230,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				// pretend_resolution indexes Screen.resolutions; screen 9 sets it to the current
				// size before opening this screen.
				GUI.Label(new Rect(middle- 200, (Screen.height/2)-290,400,32), language[languageset].frase[83]+" "+Screen.resolutions[pretend_resolution].width+"x"+Screen.resolutions[pretend_resolution].height+" "+Screen.resolutions[pretend_resolution].refreshRate+" Hz");
				pretend_resolution=(int)GUI.HorizontalSlider(new Rect(middle- 230, (Screen.height/2)-245,460,10), pretend_resolution, 0, Screen.resolutions.Length-1);
				if(pretend_vsync==0){
					optiontext=language[languageset].frase[85];
				}else{
					optiontext="x"+pretend_vsync;
				}
				// V-Sync cycles 0, 1, 2, 0, and 0 is labelled with frase[85].
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-210,400,32), "V-Sync "+optiontext)) {
					pretend_vsync++;
					if(pretend_vsync>2){
						pretend_vsync=0;
					}
				}
				if(pretend_antialias==0){
					optiontext=language[languageset].frase[85];
				}else{
					optiontext="x"+pretend_antialias;
				}
				// Anti-aliasing cycles 0, 2, 4, 8 and back to 0: 0 jumps to 2, other values
				// double, and 16 wraps to 0.
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-160,400,32), "Anti-Alias "+optiontext)) {
					if(pretend_antialias==0){
						pretend_antialias=2;
					}else{
						pretend_antialias*=2;
					}
					if(pretend_antialias>8){
						pretend_antialias=0;
					}
				}
				// Values 0 to 2 pick labels 86 to 88. Any other texture limit read from
				// QualitySettings leaves texturetext at 0.
				if(pretend_texture==0){
					texturetext=86;
				}
				if(pretend_texture==1){
					texturetext=87;
				}
				if(pretend_texture==2){
					texturetext=88;
				}
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-110,400,32), language[languageset].frase[82]+" = "+language[languageset].frase[texturetext])) {
					pretend_texture++;
					if(pretend_texture>2){
						pretend_texture=0;
					}
				}
				// Light quality toggles between 0 and 1, labelled by frase 113 and 114.
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-60,400,32), language[languageset].frase[113+pretend_light_qual])) {
					if(pretend_light_qual==0){
						pretend_light_qual=1;
					}else{
						pretend_light_qual=0;
					}
				}
				// The slider runs from 25 at its left end to 1 at its right, and the label shows
				// 26 minus the value, so it reads 1 on the left and 25 on the right.
				GUI.Label(new Rect(middle- 200, (Screen.height/2)-10,400,32), language[languageset].frase[115]+" = "+(26-pretend_terrain_quality));
				pretend_terrain_quality=(int)GUI.HorizontalSlider(new Rect(middle- 230, (Screen.height/2)+33,460,10), pretend_terrain_quality, 25, 1);
				GUI.Label(new Rect(middle- 200, (Screen.height/2)+60,400,32), language[languageset].frase[116]+" = "+pretend_terrain_text);
				pretend_terrain_text=(int)GUI.HorizontalSlider(new Rect(middle- 230, (Screen.height/2)+103,460,10), pretend_terrain_text, 30, 300);
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+185,400,32), language[languageset].frase[117]+"2")) {
					page=2;
				}
			}
			if(page==2){
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-295,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-245,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)-205,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-175,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)-135,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
				if(pretend_shadow_proj==ShadowProjection.CloseFit){
					optiontext=language[languageset].frase[118];
				}
				if(pretend_shadow_proj==ShadowProjection.StableFit){
					optiontext=language[languageset].frase[119];
				}
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-290,400,32), optiontext)) {
					if(pretend_shadow_proj==ShadowProjection.CloseFit){
						pretend_shadow_proj=ShadowProjection.StableFit;
					}else{
						pretend_shadow_proj=ShadowProjection.CloseFit;
					}
				}
				GUI.Label(new Rect(middle- 200, (Screen.height/2)-240,400,32), language[languageset].frase[120]+" = "+pretend_shadow_dist);
				pretend_shadow_dist=(int)GUI.HorizontalSlider(new Rect(middle- 230, (Screen.height/2)-197,460,10), pretend_shadow_dist, 15, 200);
				GUI.Label(new Rect(middle- 200, (Screen.height/2)-170,400,32), language[languageset].frase[121]+" = "+pretend_fps_limit);
				pretend_fps_limit=(int)GUI.HorizontalSlider(new Rect(middle- 230, (Screen.height/2)-127,460,10), pretend_fps_limit, 15, 360);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+180,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+230,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+185,400,32), language[languageset].frase[117]+"1")) {
					page=1;
				}
			}
			// Saves and applies the staged values and sets the chosen resolution, keeping the
			// current fullscreen state. It also schedules the preview rebuild for when the new
			// size is in effect.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+235,400,32), language[languageset].frase[84])) {
				save_graphics();
				aplly_graphic_quality();
				Screen.SetResolution(Screen.resolutions[pretend_resolution].width, Screen.resolutions[pretend_resolution].height, Screen.fullScreen, Screen.resolutions[pretend_resolution].refreshRate);
				mane_up_cont=1;
				gamestate=9;
			}
		}
		
		//9 = setting
		if(gamestate==9){
			// Settings hub: controls (10), sound (16), PC graphics (20), and back to the main
			// menu, which saves the profile.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-95,400,32), language[languageset].frase[16])) {
				gamestate=10;
				errormsg=language[languageset].frase[9];
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[17])) {
				gamestate=16;
				errormsg=language[languageset].frase[9];
			}
			// Seeds the staged anti-aliasing, texture limit and vsync from the live
			// QualitySettings. The shadow and frame-rate values keep whatever load_graphics or
			// earlier edits left.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[18])) {
				gamestate=20;
				pretend_antialias=QualitySettings.antiAliasing;
				pretend_texture=QualitySettings.masterTextureLimit;
				pretend_vsync=QualitySettings.vSyncCount;
				pretend_resolution=0;
				// Picks the first resolution matching the current width and height, or 0 if none
				// matches; setting i to the length ends the loop.
				for(int i=0; i<Screen.resolutions.Length;i++){
					if(Screen.height==Screen.resolutions[i].height && Screen.width==Screen.resolutions[i].width){
						pretend_resolution=i;
						i=Screen.resolutions.Length;
						Debug.Log("encontrei minha resoluÃ§ao");
					}
				}
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+55,400,32), language[languageset].frase[3])) {
				gamestate=0;
				errormsg=language[languageset].frase[9];
				save();
			}
		}
		
		//16 = sound
		if(gamestate==16){
			// Volume slider from 0 to 1. OnGUI applies the value to the listener on every call,
			// but it is saved only with the profile, for example on leaving the settings hub.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30,(Screen.height/2)-40,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-80,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 300, (Screen.height/2)-75,600,32), language[languageset].frase[55]+" = "+audiovol.ToString("F2"));
			audiovol = GUI.HorizontalSlider(new Rect(middle- 240, (Screen.height/2)-33,480,15),audiovol, 0.0F, 1.0F);
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[3])) {
				gamestate=9;
				errormsg=language[languageset].frase[9];
			}
		}
		
		//10 = graphics
		if(gamestate==10){
			// Controls screen: mouse sensitivity from 0.2 to 3, key help (11), and the autoreload
			// and autoaim toggles. Leaving it saves the profile.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[1].width/2)-30 ,(Screen.height/2)-40,newhud[1].width+60,newhud[1].height), newhud[1], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-130,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-80,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 300, (Screen.height/2)-75,600,32), language[languageset].frase[20]+mousesense.ToString("F2"));
			mousesense = GUI.HorizontalSlider(new Rect(middle- 240, (Screen.height/2)-32,480,15), mousesense, 0.2F, 3.0F);
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-125,400,32), language[languageset].frase[19])) {
				gamestate=11;
			}
			if(GUI.Button(new Rect(middle- 230, (Screen.height/2)+5,400,32), language[languageset].frase[30])) {
				autoreload=!autoreload;
			}
			// The sign beside each toggle uses a per-language offset so it clears that language's
			// button text.
			if(autoreload){
				GUI.DrawTexture(new Rect(middle+botaosizereload[languageset]-50,(Screen.height/2)+10,32,22), enabledsign, ScaleMode.StretchToFill,true);
			}
			if(!autoreload){
				GUI.DrawTexture(new Rect(middle+botaosizereload[languageset]-50,(Screen.height/2)+10,30,25), disabledsign, ScaleMode.StretchToFill,true);
			}
			if(GUI.Button(new Rect(middle- 230, (Screen.height/2)+55,400,32), language[languageset].frase[70])) {
				autoaim=!autoaim;
			}
			if(autoaim){
				GUI.DrawTexture(new Rect(middle+botaosizeaim[languageset]-50,(Screen.height/2)+60,32,22), enabledsign, ScaleMode.StretchToFill,true);
			}
			if(!autoaim){
				GUI.DrawTexture(new Rect(middle+botaosizeaim[languageset]-50,(Screen.height/2)+60,30,25), disabledsign, ScaleMode.StretchToFill,true);
			}
			
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[3])) {
				gamestate=9;
				errormsg=language[languageset].frase[9];
				save();
			}
		}
		
		//11 = hotkey
		if(gamestate==11){
			// Key help screen: fixed lines of text from the language table and a button back to
			// 10.
			sharedhud=1;
			GUI.skin=guiskinerr;
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-100,400,32), language[languageset].frase[21]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-80,400,32), language[languageset].frase[22]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-65,400,32), language[languageset].frase[23]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-50,400,32), language[languageset].frase[24]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-35,400,32), language[languageset].frase[47]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-20,400,32), language[languageset].frase[25]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-5,400,32), language[languageset].frase[31]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+10,400,32), language[languageset].frase[46]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+25,400,32), language[languageset].frase[81]);
			
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+70,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+75,400,32), language[languageset].frase[3])) {
				gamestate=10;
				errormsg=language[languageset].frase[9];
			}
		}
		
		//12 = lastscore
		if(gamestate==12){
			// Result screen after a match: score, time survived and money earned.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+10,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.skin=guiskinerr;
			GUI.color=Color.yellow;
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-105,400,32), language[languageset].frase[26]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-85,400,32), language[languageset].frase[27]);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-65,400,32), language[languageset].frase[28]+lastscore+language[languageset].frase[29]);

			string theminutes=""+timesurvivedmins;
			string thesecs="";
			// Seconds are zero-padded to two digits, so 3 minutes 7 seconds shows as 3:07.
			if(timesurvivedsecs<10){
				thesecs="0"+timesurvivedsecs;
			}else{
				thesecs=""+timesurvivedsecs;
			}
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[57]+theminutes+":"+thesecs);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-25,400,32), language[languageset].frase[68]+lastaccmoney+"$");
			GUI.skin=newgui_square;
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+15,400,32), language[languageset].frase[3])) {
				gamestate=0;
			}
		}
		
		//0 = mainmenu
		if(gamestate==0){
			// Main menu: multiplayer (24), shop menu (19), settings (9) and quit. The greyed row
			// with frase[75] is a label, not a button.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-95,400,32), language[languageset].frase[1])) {
				gamestate=24;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[76])) {
				gamestate=19;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[2])) {
				gamestate=9;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[4])) {
				// Application.Quit covers standalone builds; ExternalEval asks a hosting web page
				// to close its window.
				Application.Quit();
				Application.ExternalEval("window.close()");
			}
			GUI.color=Color.gray;
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+55,400,32), language[languageset].frase[75]);
		}

		//24 = multiplayer
		if(gamestate==24){
			// Multiplayer menu. The first button starts a host at once: one allowed connection,
			// port 50123, no NAT and no master server listing. Then the match scene loads in state
			// 3.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-95,400,32), language[languageset].frase[99])) {
				iamserver=true;
				UnityEngine.Network.InitializeSecurity();
				UnityEngine.Network.InitializeServer(1, 50123, false);
				gamestate=3;
				Application.LoadLevel(1);
				}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[97])) {
				gamestate=25;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[98])) {
				MasterServer.ClearHostList();
				// Requests the hosts registered under the same game type string. Screen 26 reads
				// the reply by polling.
				MasterServer.RequestHostList("Zumbiblocks "+buildversion);
				server_select=-1;
				gamestate=26;
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+55,400,32), language[languageset].frase[107])) {
				gamestate=27;
			}
				if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[3])) {
					gamestate=0;
				}
			}
		//28 = senha do server
		if(gamestate==28){
			// Password prompt for a protected host chosen on screen 26. Joining loads the match
			// scene in state 5, and OnLevelWasLoaded connects with the_password.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.Label(new Rect(middle- 200, (Screen.height/2)-85,400,32), language[languageset].frase[109]);
			
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)-50,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.Label(new Rect(middle- 170, (Screen.height/2)-45,100,32), "Password");
				the_password=GUI.TextField(new Rect(middle,(Screen.height/2)-45,200,30), the_password, 10);
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[108])) {
				gamestate=5;
				iamserver=false;
				Application.LoadLevel(1);
			}
			// Going back refreshes the server list and clears the selection.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+55,400,32), language[languageset].frase[3])) {
					MasterServer.ClearHostList();
				MasterServer.RequestHostList("Zumbiblocks "+buildversion);
				server_select=-1;
				gamestate=26;
			}
		}
		
		// Server browser: a filtered, scrollable list from the master server, a search field, a
		// refresh icon, and a join button that stays greyed until a row is chosen.
		if(gamestate==26){
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.Box(new Rect(225,5,Screen.width-230,Screen.height-250),"");
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height-80),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height-130),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			if(server_select<0){
				GUI.color=Color.gray;
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height-180),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 100, (Screen.height-175),200,32), language[languageset].frase[108]);
			}else{
				GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height-180),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 100, (Screen.height-175),200,32), language[languageset].frase[108])) {
				// A host may report several addresses. All of them are copied so OnFailedToConnect
				// can try each in turn.
				ipstoconec=hostData[server_select].ip;
				trynow=0;
				ipstotry=hostData[server_select].ip.Length;
				porttoconec=hostData[server_select].port;
				porttostring=""+porttoconec;
				// Protected hosts go through the password screen (28) first; the others load the
				// match scene right away.
				if(hostData[server_select].passwordProtected){
					gamestate=28;
				}else{
				gamestate=5;
				iamserver=false;
				Application.LoadLevel(1);
				}
			}
			}
			GUI.color=Color.white;
			// Search text is capped at 10 characters.
			searching_server=GUI.TextField(new Rect(middle-195,(Screen.height-225),250,30), searching_server, 10);
			GUI.DrawTexture(new Rect(middle+70,(Screen.height-230),searchsign.width,searchsign.height), searchsign, ScaleMode.StretchToFill,true);
			GUI.color=Color.yellow;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(middle+140, (Screen.height-230),ref_sign.width,ref_sign.height).Contains(mouse)){
				GUI.color=Color.green;
				// Clicking the refresh icon asks the master server again and clears the selection.
				if(Input.GetKeyDown(KeyCode.Mouse0)){
					MasterServer.ClearHostList();
					MasterServer.RequestHostList("Zumbiblocks "+buildversion);
					server_select=-1;
				}
			}
			GUI.DrawTexture(new Rect(middle+140,(Screen.height-230),ref_sign.width,ref_sign.height), ref_sign, ScaleMode.StretchToFill,true);
			GUI.skin=newgui_square2;
			GUI.Box(new Rect(225,5,Screen.width-230,30),"");
			GUI.Box(new Rect(Screen.width-25,5,20,Screen.height-249),"");
			GUI.Box(new Rect(Screen.width-25,5,20,30),"");
			GUI.skin=newgui_square2;
			GUI.color=Color.white;
			Color invixx = GUI.color;
			invixx.a=.2f;
			GUI.color=invixx;
			GUI.DrawTexture(new Rect(270,10,1,(20)), SL_line, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(Screen.width-110,10,1,(20)), SL_line, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(Screen.width-48,10,1,(20)), SL_line, ScaleMode.StretchToFill,true);
			
			GUI.skin=newgui_square3;
			GUI.color=Color.white;
			GUI.Label(new Rect(275, 10,90,19), language[languageset].frase[100]);
			GUI.Label(new Rect(225, 10,50,19), "#");
			
			// No rows are drawn until the master server has answered with at least one host;
			// hostData keeps the last non-empty reply.
			if(MasterServer.PollHostList().Length!=0){
				
				hostData=MasterServer.PollHostList();
				// Counts the rows that fit. On a screen 800 high, rows fit while 55+20*c is under
				// 550, which gives 25, so 30 hosts leave 5 to scroll.
				for(c=0; 35+20*c+20<Screen.height-250; c++ ){
					
				}
				listmaxroll=MasterServer.PollHostList().Length-c;
				if(listmaxroll<0){
					listmaxroll=0;
				}
				GUI.skin=newgui_square;
				// The scroll slider appears only when some hosts do not fit.
				if(listmaxroll>0){
					listinicio=(int)GUI.VerticalSlider(new Rect(Screen.width-22, 37, 20, (Screen.height-249)-40),listinicio, 0, listmaxroll);
				}
				hostindex=listinicio;
				rollhead=0;
				for(; hostindex<hostData.Length; hostindex++ ){
					
					// Entries that fail the name filter take no row, but hostindex still counts
					// them. The number shown and server_select stay indexes into hostData.
					if(35+20*rollhead+30<Screen.height-250 && strstr(hostData[hostindex].gameName,searching_server)){
						GUI.skin=newgui_square2;
						if(server_select==hostindex){
							GUI.color=Color.yellow;
							Color invilol = GUI.color;
							invilol.a=.2f;
							GUI.color=invilol;
							GUI.DrawTexture(new Rect(228,37+20*rollhead,Screen.width-255,17), SL_line, ScaleMode.StretchToFill,true);
						}
						GUI.color=Color.white;
						Color invilo = GUI.color;
						invilo.a=.2f;
						GUI.color=invilo;
					GUI.DrawTexture(new Rect(228,55+20*rollhead,Screen.width-255,1), SL_line, ScaleMode.StretchToFill,true);
					GUI.DrawTexture(new Rect(270,35+20*rollhead,1,(20)), SL_line, ScaleMode.StretchToFill,true);
					GUI.DrawTexture(new Rect(Screen.width-110,35+20*rollhead,1,(20)), SL_line, ScaleMode.StretchToFill,true);
					GUI.DrawTexture(new Rect(Screen.width-48,35+20*rollhead,1,(20)), SL_line, ScaleMode.StretchToFill,true);
					Color invilo1 = GUI.color;
					invilo1.a=1f;
					GUI.color=invilo1;
					if(hostData[hostindex].passwordProtected){
					GUI.DrawTexture(new Rect(Screen.width-43,37+20*rollhead,13,16), lockicon, ScaleMode.StretchToFill,true);
					}
					GUI.color=Color.white;
						mouse = Input.mousePosition;
					mouse.y=Screen.height-Input.mousePosition.y;
					GUI.skin=newgui_square3;
					GUI.Label(new Rect(230,35+20*rollhead, 40,19), (hostindex).ToString());
					// The player count is shown against 16, the connection limit that screen 25
					// passes to InitializeServer.
					GUI.Label(new Rect(Screen.width-123,35+20*rollhead, 90,19), hostData[hostindex].connectedPlayers.ToString()+"/16");
					
					GUI.skin=newgui_square2;
					// Clicking a host name selects it by its hostData index.
					if(GUI.Button(new Rect(275,35+20*rollhead,400,19), hostData[hostindex].gameName)) {
						server_select=hostindex;
					}
					
					
					rollhead++;
					}
				}
			}
			
			GUI.skin=newgui_square;
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 100, (Screen.height-125),200,32), language[languageset].frase[107])) {
				gamestate=27;
			}
				if(GUI.Button(new Rect(middle- 100, (Screen.height-75),200,32), language[languageset].frase[3])) {
					gamestate=24;
				}
			
		}
		
		//27 = entrar num server
		if(gamestate==27){
			// Direct join by address, port and password; joining tries only the typed address.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100   ,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2),newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.Label(new Rect(middle- 170, (Screen.height/2)-95,100,32), "Ip");
			GUI.Label(new Rect(middle- 170, (Screen.height/2)-45,100,32), "Port");
			GUI.Label(new Rect(middle- 170, (Screen.height/2)+5,100,32), "Password");
			// The typed address goes into entry 0, so ipstoconec needs at least one entry.
			ipstoconec[0]=GUI.TextField(new Rect(middle,(Screen.height/2)-95,200,30), ipstoconec[0], 35);
			porttostring=GUI.TextField(new Rect(middle,(Screen.height/2)-45,200,30), porttostring, 5);
				// TryParse sets porttoconec to 0 when the text is not a number, and 0 is then
				// replaced by 25678. An empty field gives 25678; 7777 gives 7777.
				if(int.TryParse(porttostring, out porttoconec)){
				porttoconec=int.Parse(porttostring);
			}
			if(porttoconec==0){
				porttoconec=25678;
			}
			
			the_password=GUI.TextField(new Rect(middle,(Screen.height/2)+5,200,30), the_password, 10);
			GUI.color=Color.white;
			// Resets the retry state to a single address and loads the match scene in state 5; the
			// connect itself starts in OnLevelWasLoaded.
			if(GUI.Button(new Rect(middle- 100, (Screen.height/2)+55,200,32), language[languageset].frase[108])) {
				gamestate=5;
				iamserver=false;
				trynow=0;
				ipstotry=1;
				
				Application.LoadLevel(1);
			}
			if(GUI.Button(new Rect(middle- 100, (Screen.height/2)+105,200,32), language[languageset].frase[3])) {
				gamestate=24;
			}
		}
		
		//25 = start as sever
		if(gamestate==25){
			// Create-server screen: name, port, password, master server listing and NAT options,
			// and the start button.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-200,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-150,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-100,newhud[2].width,newhud[2].height), newhud[2], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)-50,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2),newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+100,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(middle- (newhud[0].width/2),(Screen.height/2)+150,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
				GUI.Label(new Rect(middle- (newhud[0].width/2)+5, (Screen.height/2)-195,200,32), language[languageset].frase[100]);
			// The server name takes up to 30 characters, and starting needs at least 4.
			S_name=GUI.TextField(new Rect(middle,(Screen.height/2)-190,200,30), S_name, 30);
			
			GUI.Label(new Rect(middle- (newhud[0].width/2)+5, (Screen.height/2)-145,200,32), "Port");
			porttostring=GUI.TextField(new Rect(middle,(Screen.height/2)-140,200,30), porttostring, 5);
			if(int.TryParse(porttostring, out porttoconec)){
				porttoconec=int.Parse(porttostring);
			}
			if(porttoconec==0){
				porttoconec=25678;
			}
			
			GUI.Label(new Rect(middle- (newhud[0].width/2)+5, (Screen.height/2)-95,200,32), "Password");
			
			// The password field edits Network.incomingPassword directly, so whatever is typed
			// here is the password the server will ask for.
			Network.incomingPassword=GUI.TextField(new Rect(middle,(Screen.height/2)-95,200,30), Network.incomingPassword, 10);
			
			// Each option is drawn as one of two buttons, depending on its current value; clicking
			// flips the value.
			if(saveinlist && GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[101])) {
				saveinlist=false;
			}
			if(!saveinlist && GUI.Button(new Rect(middle- 200, (Screen.height/2)-45,400,32), language[languageset].frase[102])) {
				saveinlist=true;
			}
			if(usarNat && GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[103])) {
				usarNat=false;
			}
			if(!usarNat && GUI.Button(new Rect(middle- 200, (Screen.height/2)+5,400,32), language[languageset].frase[104])) {
				usarNat=true;
			}
			// A name under 4 characters only sets the warning flag. Otherwise the server opens for
			// 16 connections on the chosen port, registers with the master server when saveinlist
			// is set, and loads the match scene in state 3.
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+105,400,32), language[languageset].frase[105])) {
				if(S_name.Length<4){
					tooshort_s_name=true;
				}else{
					tooshort_s_name=false;
				iamserver=true;
				UnityEngine.Network.InitializeSecurity();
				UnityEngine.Network.InitializeServer(16, porttoconec,usarNat);
				
				if(saveinlist){
					MasterServer.RegisterHost("Zumbiblocks "+buildversion, S_name, "Standart game");
					}
				gamestate=3;
					Application.LoadLevel(1);
				}
			}
			if(tooshort_s_name){
			GUI.Label(new Rect(middle- 200, (Screen.height/2)+220,400,32), language[languageset].frase[106]);
			}
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+155,400,32), language[languageset].frase[3])) {
				gamestate=24;
			}

		}
		
		//5 = entering
		if(gamestate==5){
			// Shown while the match scene loads and the connect is in progress.
			GUI.skin=guiskin;
			GUI.Label(new Rect(Screen.width/2-300, Screen.height/2-20,600,40), language[languageset].frase[11]);
			// Cancel drops the connection and loads the menu scene. LoadLevel completes later, so
			// OnLevelWasLoaded sees state 27 and rebuilds the mannequin.
			if(GUI.Button(new Rect(Screen.width/2-200,Screen.height/2+35,400,40), language[languageset].frase[12])) {
				UnityEngine.Network.Disconnect(0);
				Application.LoadLevel(2);
				gamestate=27;
			}
			GUI.skin=guiskinerr;
			GUI.Label(new Rect(Screen.width/2-400, Screen.height/2+75,800,20), language[languageset].frase[13]);
			GUI.Label(new Rect(Screen.width/2-400, Screen.height/2+100,800,20), language[languageset].frase[14]);
			GUI.skin=guiskin;
		}
		
		//8 = dead
		if(gamestate==8){
			// Dead screen, also reached when a connection is lost. It shows the money earned,
			// which is 0 after a client disconnect.
			sharedhud=1;
			GUI.skin=newgui_square;
			GUI.DrawTexture(new Rect(middle-(newhud[0].width/2),(Screen.height/2)+10,newhud[0].width,newhud[0].height), newhud[0], ScaleMode.StretchToFill,true);
			GUI.color=Color.yellow;
			GUI.Label(new Rect(middle- 300, (Screen.height/2)-75,600,40), language[languageset].frase[15]);
			GUI.Label(new Rect(middle- 300, (Screen.height/2)-50,600,40), language[languageset].frase[68]+" "+lastaccmoney+" $");
			GUI.color=Color.white;
			if(GUI.Button(new Rect(middle- 200, (Screen.height/2)+15,400,32), language[languageset].frase[3])) {
				gamestate=0;
			}
		}
		// Shop frame: hides the mannequin, shows the item preview, and draws the logo, money, the
		// selected item's name and price change, and its stat bars.
		if(sharedhud==2){
			if(elmanequim != null && elmanequim.gameObject.activeSelf){
				elmanequim.gameObject.SetActive(false);
			}
			
			if(item_show!=null && !item_show.gameObject.activeSelf){
				item_show.gameObject.SetActive(true);
			}
			
			GUI.color=Color.white;
			GUI.DrawTexture(new Rect(10,10,menulogo.width*0.3f,menulogo.height*0.3f), menulogo, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect((menulogo.width*0.3f)+20,5,1,Screen.height-10), SL_line, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(5,270,200,1), SL_line, ScaleMode.StretchToFill,true);
			GUI.skin=newgui_square;
			GUI.Box(new Rect(10,((menulogo.height*0.3f)+44),200,32),"");
			GUI.Box(new Rect(10,((menulogo.height*0.3f)+350),200,28),"");
			GUI.Box(new Rect(10,((menulogo.height*0.3f)+380),200,28),"");
			GUI.skin.label.fontStyle=FontStyle.Normal;
			GUI.color=Color.yellow;
			GUI.Label(new Rect(21,((menulogo.height*0.3f)+381),175,25), money+" $");
			if(shopselected>=0){
				GUI.Label(new Rect(21,((menulogo.height*0.3f)+48),175,25), itemlist[shopselected].nome);
				// A buy selection shows the price as a red loss; a sell selection shows the sell
				// price as a green gain.
				if(shoptype==0){
					GUI.color=Color.red;
					GUI.Label(new Rect(21,((menulogo.height*0.3f)+351),175,25), "-"+itemlist[shopselected].price+" $");
				}
				if(shoptype==1){
					GUI.color=Color.green;
					GUI.Label(new Rect(21,((menulogo.height*0.3f)+351),175,25), "+"+itemlist[shopselected].sellprice+" $");
				}
			}
			
			
			
			GUI.skin.label.fontStyle=FontStyle.Bold;
			GUI.color=Color.white;
			GUI.skin=guiskinerr;
			GUI.Label(new Rect(25,((menulogo.height*0.3f)+12),150,25), buildversion);
			GUI.skin=guiskin;
			if(shopselected>=0){
			GUI.color=Color.white;
			GUI.skin=newgui_square2;
				// Guns (tipo 0) take their stats from the prefab's sc_gunscript. For an isbazuka
				// gun the third bar shows blast range instead of accuracy.
				if(itemlist[shopselected].tipo==0){
					GUI.color=Color.yellow;
					GUI.Label(new Rect(5,275,400,20), "DMG");
					GUI.Label(new Rect(5,295,400,20), "RAT");
					if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().isbazuka==false){
					GUI.Label(new Rect(5,315,400,20), "ACC");
					}else{
					GUI.Label(new Rect(5,315,400,20), "RNG");
					}
					GUI.Label(new Rect(5,335,400,20), "MAG");
					GUI.color=Color.green;
					// Damage above 250 shifts the bar colour from yellow toward red, reaching red
					// at 1000: dano 625 gives 375/750 = 0.5.
					if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().dano>250){
						kdm=itemlist[shopselected].prefab.GetComponent<sc_gunscript>().dano-250;
						GUI.color=Color.Lerp(Color.yellow, Color.red, kdm/750);
					}
					// Each bar is made of 5 px segments 6 px apart, at most 25 of them, since c*6
					// must stay under 150. One segment stands for 10 of dano times bullets, and
					// the last, partial one is half the remainder wide. Example: dano 25 with one
					// bullet draws two full segments and a third 2.5 px wide.
					for(c=0; c*10<(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().dano*itemlist[shopselected].prefab.GetComponent<sc_gunscript>().bullets) && c*6<150; c++){
						Color invikd1 = GUI.color;
						invikd1.a=.5f;
						GUI.color=invikd1;
						if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().dano*itemlist[shopselected].prefab.GetComponent<sc_gunscript>().bullets-c*10>10){
							GUI.DrawTexture(new Rect(50+c*6,280,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm= ((itemlist[shopselected].prefab.GetComponent<sc_gunscript>().dano*itemlist[shopselected].prefab.GetComponent<sc_gunscript>().bullets)-c*10);
							GUI.DrawTexture(new Rect(50+c*6,280,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					
					GUI.color=Color.green;
					// Rate bar: one segment per 5 units of rate.
					for(c=0;c*5<itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rate && c*6<150;c++){
						Color invikd2 = GUI.color;
						
						invikd2.a=.5f;
						GUI.color=invikd2;
						if((itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rate-c*5)>5){
							GUI.DrawTexture(new Rect(50+c*6,300,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm= itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rate-c*5;
							GUI.DrawTexture(new Rect(50+c*6,300,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().isbazuka==false){
					// Accuracy bar from (4-spread)*50, one segment per 10, so a smaller spread
					// gives a longer bar. Spread 2 gives 100, which is ten segments.
					for(c=0;c*10<(4-itemlist[shopselected].prefab.GetComponent<sc_gunscript>().spread)*50 && c*6<150;c++){
						Color invikd3 = GUI.color;
						invikd3.a=.5f;
						GUI.color=invikd3;
						if(((4-itemlist[shopselected].prefab.GetComponent<sc_gunscript>().spread)*50)-c*10>10){
							GUI.DrawTexture(new Rect(50+c*6,320,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm = ((4-itemlist[shopselected].prefab.GetComponent<sc_gunscript>().spread)*50)-c*10;
							GUI.DrawTexture(new Rect(50+c*6,320,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					}else{
						// Blast range bar: one segment per 3 units of rangeofexp.
						for(c=0; c*3<itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rangeofexp && c*6<150;c++){
							Color invikd3 = GUI.color;
							invikd3.a=.5f;
							GUI.color=invikd3;
							if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rangeofexp-c*3>3){
								GUI.DrawTexture(new Rect(50+c*6,320,5,10), SL_line, ScaleMode.StretchToFill,true);
							}else{
								kdm=itemlist[shopselected].prefab.GetComponent<sc_gunscript>().rangeofexp-c*3;
								GUI.DrawTexture(new Rect(50+c*6,320,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
							}
						}
					}
					// Magazine bar: one segment per 10 of maxammo.
					for(c=0; c*10<itemlist[shopselected].prefab.GetComponent<sc_gunscript>().maxammo && c*6<150;c++){
						Color invikd4 = GUI.color;
						invikd4.a=.5f;
						GUI.color=invikd4;
						if(itemlist[shopselected].prefab.GetComponent<sc_gunscript>().maxammo-c*10>10){
							GUI.DrawTexture(new Rect(50+c*6,340,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm= itemlist[shopselected].prefab.GetComponent<sc_gunscript>().maxammo-c*10;
							GUI.DrawTexture(new Rect(50+c*6,340,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
				}
				
				// Melee weapons (tipo 2) use sc_meelegun: damage per 10, speed as 100 minus
				// endtime[0] per 10, range per 0.2, and a last-row label chosen by blunt.
				if(itemlist[shopselected].tipo==2){
					GUI.color=Color.yellow;
					GUI.Label(new Rect(5,275,400,20), "DMG");
					GUI.Label(new Rect(5,295,400,20), "RAT");
					GUI.Label(new Rect(5,315,400,20), "RNG");
					
					if(itemlist[shopselected].prefab.GetComponent<sc_meelegun>().blunt){
						
						GUI.Label(new Rect(5,335,400,20), language[languageset].frase[73]);
					}else{
						GUI.Label(new Rect(5,335,400,20), language[languageset].frase[74]);
					}
					GUI.color=Color.green;
					for(c=0; c*10<itemlist[shopselected].prefab.GetComponent<sc_meelegun>().dmg && c*6<150;c++){
						Color invikdk1 = GUI.color;
						invikdk1.a=.5f;
						GUI.color=invikdk1;
						if(itemlist[shopselected].prefab.GetComponent<sc_meelegun>().dmg-c*10>10){
							GUI.DrawTexture(new Rect(50+c*6,280,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm=(itemlist[shopselected].prefab.GetComponent<sc_meelegun>().dmg-c*10);
							GUI.DrawTexture(new Rect(50+c*6,280,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					
					GUI.color=Color.green;
					for(c=0;c*10<100-itemlist[shopselected].prefab.GetComponent<sc_meelegun>().endtime[0] && c*6<150;c++){
						Color invikdk2 = GUI.color;
						invikdk2.a=.5f;
						GUI.color=invikdk2;
						if((100-itemlist[shopselected].prefab.GetComponent<sc_meelegun>().endtime[0])-c*10>10){
							GUI.DrawTexture(new Rect(50+c*6,300,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm= (100-itemlist[shopselected].prefab.GetComponent<sc_meelegun>().endtime[0])-c*10;
							GUI.DrawTexture(new Rect(50+c*6,300,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					float kdmk=0;
					// kdmk mirrors c as a float so the range comparison stays in floating point;
					// each segment stands for 0.2 of range.
					for(c=0; kdmk*0.2f<itemlist[shopselected].prefab.GetComponent<sc_meelegun>().range && c*6<150; c++, kdmk=c){
						Color invikdk3 = GUI.color;
						invikdk3.a=.5f;
						GUI.color=invikdk3;
						if(itemlist[shopselected].prefab.GetComponent<sc_meelegun>().range-kdmk*0.2f>0.2f){
							GUI.DrawTexture(new Rect(50+c*6,320,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm=(itemlist[shopselected].prefab.GetComponent<sc_meelegun>().range-kdmk*0.2f);
							GUI.DrawTexture(new Rect(50+c*6,320,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
				}
				// Throwables (tipo 4) marked isgrenade whose thrown prefab has sc_granada show
				// damage per 35 and explosion range per 4.
				if(itemlist[shopselected].tipo==4 && itemlist[shopselected].prefab.GetComponent<sc_throwable>().isgrenade==true){
					if(itemlist[shopselected].prefab.GetComponent<sc_throwable>().throw_prefab.GetComponent<sc_granada>()!=null){
						GUI.color=Color.yellow;
					GUI.Label(new Rect(5,275,400,20), "DMG");
					GUI.Label(new Rect(5,295,400,20), "RNG");
					GUI.color=Color.green;
					sc_granada grananananana=itemlist[shopselected].prefab.GetComponent<sc_throwable>().throw_prefab.GetComponent<sc_granada>();
					float kdmk=0;
					for(c=0; kdmk*35<grananananana.dano && c*6<150; c++, kdmk=c){
						Color invikdk3 = GUI.color;
						invikdk3.a=.5f;
						GUI.color=invikdk3;
						if(grananananana.dano-kdmk*35>35){
							GUI.DrawTexture(new Rect(50+c*6,280,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm=(grananananana.dano-kdmk*35);
							GUI.DrawTexture(new Rect(50+c*6,280,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
					kdmk=0;
					for(c=0; kdmk*4<grananananana.exp_range && c*6<150; c++, kdmk=c){
						Color invikdk3 = GUI.color;
						invikdk3.a=.5f;
						GUI.color=invikdk3;
						if(grananananana.exp_range-kdmk*4>4){
							GUI.DrawTexture(new Rect(50+c*6,300,5,10), SL_line, ScaleMode.StretchToFill,true);
						}else{
							kdm=(grananananana.exp_range-kdmk*4);
							GUI.DrawTexture(new Rect(50+c*6,300,kdm/2,10), SL_line, ScaleMode.StretchToFill,true);
						}
					}
						
					}
				}
			}
			GUI.color=Color.white;
			// Language picker: one 32 px flag button per entry of language along the bottom, 40 px
			// apart. Hovering shows that language's frase[0]; clicking switches languageset.
			for(c=0; c<language.Length; c++){
				mouse = Input.mousePosition;
				mouse.y=Screen.height-Input.mousePosition.y;
				if(new Rect(10+40*c,Screen.height-40,32,32).Contains(mouse)){
					GUI.skin=guiskinerr;
					GUI.Label(new Rect(0,Screen.height-70,140,25), language[c].frase[0]);
					GUI.skin=guiskin;
				}
				GUI.DrawTexture(new Rect(10+40*c,Screen.height-40,32,32), language[c].flag, ScaleMode.StretchToFill,true);
				
				if(GUI.Button(new Rect(10+40*c,Screen.height-40,32,32), "")) {
					languageset=c;
				}
			}
			Color invidk = GUI.color;
			invidk.a=.5f;
			GUI.color=invidk;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height).Contains(mouse)){
				Color invidk1 = GUI.color;
				invidk1.a=1f;
				GUI.color=invidk1;
				GUI.skin=guiSlist;
				GUI.Label(new Rect(130,Screen.height-fscreenbuton.height-35,100,25), "Fullscreen");
					GUI.skin=guiskin;
			}
				
				GUI.DrawTexture(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height), fscreenbuton, ScaleMode.StretchToFill,true);
				Color invidkj = GUI.color;
				invidkj.a=1f;
				GUI.color=invidkj;
				// Entering fullscreen remembers the window size and switches to the last entry of
				// Screen.resolutions; leaving restores the remembered size in a window. Either
				// way, the preview rebuild is scheduled for when the new size applies.
				if(GUI.Button(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height), "")) {
					if(!Screen.fullScreen){
						screenlastx=Screen.width;
						screenlasty=Screen.height;
						Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length-1].width, Screen.resolutions[Screen.resolutions.Length-1].height, true);
					}else{
						Screen.SetResolution(screenlastx, screenlasty, false);
					}
					mane_up_cont=1;
				}
		
		}
		// Menu frame: shows the mannequin, hides the item preview, and draws the logo, nickname,
		// money, build string and errormsg, followed by the same language picker and fullscreen
		// button as the shop frame.
		if(sharedhud==1){
			if(elmanequim != null && !elmanequim.gameObject.activeSelf){
				elmanequim.gameObject.SetActive(true);
			}
			if(item_show!=null && item_show.gameObject.activeSelf){
				item_show.gameObject.SetActive(false);
			}
			GUI.color=Color.white;
			GUI.DrawTexture(new Rect(10,10,menulogo.width*0.3f,menulogo.height*0.3f), menulogo, ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect((menulogo.width*0.3f)+20,5,1,Screen.height-10), SL_line, ScaleMode.StretchToFill,true);
			
			GUI.skin=newgui_square;
			GUI.color=Color.red;
			GUI.Box(new Rect(10,((menulogo.height*0.3f)+45),200,28),"");
			GUI.Box(new Rect(10,((menulogo.height*0.3f)+380),200,28),"");
			GUI.skin.label.fontStyle=FontStyle.Normal;
			GUI.color=Color.yellow;
			GUI.Label(new Rect(21,((menulogo.height*0.3f)+46),175,25), playernick);
			GUI.Label(new Rect(21,((menulogo.height*0.3f)+381),175,25), money+" $");
			GUI.skin.label.fontStyle=FontStyle.Bold;
			GUI.color=Color.white;
			GUI.skin=guiskinerr;
			GUI.Label(new Rect(25,((menulogo.height*0.3f)+12),150,25), buildversion);
			GUI.skin=guiskinerr;
			GUI.Label(new Rect(middle-400,Screen.height-25,800,20), errormsg);
			GUI.skin=guiskin;
			
			for(c=0; c<language.Length; c++){
				mouse = Input.mousePosition;
				mouse.y=Screen.height-Input.mousePosition.y;
				if(new Rect(10+40*c,Screen.height-40,32,32).Contains(mouse)){
					GUI.skin=guiskinerr;
					GUI.Label(new Rect(0,Screen.height-70,140,25), language[c].frase[0]);
					GUI.skin=guiskin;
				}
				GUI.DrawTexture(new Rect(10+40*c,Screen.height-40,32,32), language[c].flag, ScaleMode.StretchToFill,true);
				
				if(GUI.Button(new Rect(10+40*c,Screen.height-40,32,32), "")) {
					languageset=c;
				}
			}
			Color invikw = GUI.color;
			invikw.a=.5f;
			GUI.color=invikw;
			mouse = Input.mousePosition;
			mouse.y=Screen.height-Input.mousePosition.y;
			if(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height).Contains(mouse)){
				Color invidk1 = GUI.color;
				invidk1.a=1f;
				GUI.color=invidk1;
				GUI.skin=guiSlist;
				GUI.Label(new Rect(130,Screen.height-fscreenbuton.height-35,100,25), "Fullscreen");
					GUI.skin=guiskin;
			}
				
				GUI.DrawTexture(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height), fscreenbuton, ScaleMode.StretchToFill,true);
				Color invidkj = GUI.color;
				invidkj.a=1f;
				GUI.color=invidkj;
				if(GUI.Button(new Rect(160,Screen.height-fscreenbuton.height-8,fscreenbuton.width,fscreenbuton.height), "")) {
					if(!Screen.fullScreen){
						screenlastx=Screen.width;
						screenlasty=Screen.height;
						Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length-1].width, Screen.resolutions[Screen.resolutions.Length-1].height, true);
					}else{
						Screen.SetResolution(screenlastx, screenlasty, false);
					}
					mane_up_cont=1;
				}
		}
		}
		
		void cleanbodies(Transform notdelete){
		}
}
