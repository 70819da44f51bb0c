/*
 * Runs the player's health, pickups and level flow for a level whose goal depends on the parity of
 * the stored level number: odd levels count star pickups toward 10, even levels count kills toward
 * 20. Awake picks the goal and sets up hit boxes, Start sets the countdown length and sometimes
 * shows an ad, and Update ticks the countdown about once a second. Trigger callbacks send stars,
 * weapons, bullets, death zones and bombs to their handlers, and damage goes through
 * doDamageSingleplayer, which shakes the camera, updates the health label and handles death.
 * Reaching the goal or running out of time stores a rating of 1 to 3 under a per-level key and
 * loads the menu 4 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
public class PlayerDamageSolo : MonoBehaviour {

	public GUISkin guiSKin;
	private GameObject bombaVDosahu;
	public  GameObject ButtonBomba; 
	public	GameObject bombaa; 
	public Texture2D bloodyScreen;
	public Texture2D hitMarkTexture;
	public GameObject ragdoll;
	public float hp = 100f;
	public GameObject[] UI_objekty;
	public UILabel zivoty;
	/// <summary>
	/// Pairs a collider with its damage value; Awake copies each pair onto a HitBox component added
	/// to that collider's object.
	/// </summary>
	[System.Serializable]
	public class  HitBoxes{
		public Collider box;
		public float damage;
		
		public HitBoxes(Collider box1, float damage1){
			box = box1;
			damage = damage1;
		}
	}
	[HideInInspector]
	public float currentHp;
	/// <summary>
	/// Remaining level time in seconds; Start replaces this default by level, and Update counts it
	/// down by one per tick.
	/// </summary>
	private float cass = 400f;
	public List<HitBoxes> hitBoxes = new List<HitBoxes>();
	
	private Quaternion camRot;
	private Quaternion camDefaultRotation;
	private float fadeValue;
	private float fadeValueB;
	
	[HideInInspector]
	public bool disableDamage;


	public nguiskript ngui;
	private bool weKilled;
	private RoomMultiplayerMenu rmm;
	private GameObject networkObject;
	
	void Awake()
	{
		// Health starts from the inspector value and is changed only through damage and
		// Lekarnicka.
		currentHp = hp;
		print("Level"+PlayerPrefs.GetInt("jakejLevel"));
		// Each hit box collider gets a HitBox carrying its damage, and is made solid rather than a
		// trigger.
		for (int i = 0; i < hitBoxes.Count; i ++){
			hitBoxes[i].box.gameObject.AddComponent<HitBox>();
			hitBoxes[i].box.gameObject.GetComponent<HitBox>().maxDamage = hitBoxes[i].damage;
			hitBoxes[i].box.isTrigger = false;
		}
		// The intro panel stays visible for 7 seconds before hideZacatek hides it.
		Invoke("hideZacatek",7);
		networkObject = GameObject.FindWithTag("Network");
		// rmm is fetched only outside the SP and SP2 scenes, so code that reads it (DoDamage's
		// team scoring) needs a multiplayer scene.
		if(Application.loadedLevelName!="SP" && Application.loadedLevelName!="SP2"){
			rmm = networkObject.GetComponent<RoomMultiplayerMenu>();
		}
		// Odd level numbers select the star goal and the first enemy set; even numbers select the
		// kill goal and the second set. For example, level 3 gives "FIND ALL STARS" and "STARS
		// 0/10".
		if(PlayerPrefs.GetInt("jakejLevel")%2==1){
			labelNazacatku.text = "FIND ALL STARS";
			zabijeni=false;
			labelProHvezdy.text="STARS "+hvezdyy+"/10";
			typnepratel[0].SetActive(true);
			typnepratel[1].SetActive(false);
		}else{
			labelNazacatku.text = "KILL 20 ENEMIES";
			zabijeni=true;
			labelProHvezdy.text="KILLS "+kills+"/20";
			typnepratel[0].SetActive(false);
			typnepratel[1].SetActive(true);
		}
	}
	public void ZmenKills(){
		// Kills count only in kill mode; from the 20th kill on, each further call runs konec2
		// again.
		if(zabijeni){
			kills++;
			labelProHvezdy.text="KILLS "+kills+"/20";
			if(kills>=20){
				konec2();
			}
		}
	}
	private void konec2(){
		Invoke("endd",4.0F);
		int level = PlayerPrefs.GetInt("jakejLevel");
		// Kills map to a rating: 1 to 8 gives 1, 9 to 16 gives 2, and 17 to 24 gives 3, while 0 or
		// 25 and above writes nothing. For example, 20 kills stores 3.
		if(kills>0 && kills<=8){
			// The stored rating is only raised, never lowered: if 2 is already saved, a later 1
			// leaves it at 2.
			if (PlayerPrefs.GetInt("singleGame"+level)<=1){
				PlayerPrefs.SetInt("singleGame"+level,1);
			}
		}else if (kills>8 && kills<=16) {
			if (PlayerPrefs.GetInt("singleGame"+level)<=2){
				PlayerPrefs.SetInt("singleGame"+level,2);
			}
		}else if (kills>16 && kills<25) {
			if (PlayerPrefs.GetInt("singleGame"+level)<=3){
				PlayerPrefs.SetInt("singleGame"+level,3);
			}
		}
		print(PlayerPrefs.GetInt("singleGame"+level));
		koneccc2.SetActive(true);
	}
	bool zabijeni;
	void hideZacatek(){
		zacatek.SetActive(false);
	}

	
	void Start(){
		herniTyp = GameObject.FindWithTag ("gameType").GetComponent<gametype>();
		// Random.Range with int arguments excludes the maximum, so this gives 0 to 3 and shows an
		// ad about one time in four.
		int moznostReklamu = Random.Range(0,4);
		if(moznostReklamu==0){
			herniTyp.ukazReklamu();
		}
		// Level time limits: 1 to 5 get 430 s, 6 to 10 get 400 s, 11 to 14 get 360 s, 15 to 18 get
		// 300 s, and above 18 get 280 s. Level 0 or below keeps the 400 s default.
		if(PlayerPrefs.GetInt("jakejLevel")>0 && PlayerPrefs.GetInt("jakejLevel")<=5){
			cass = 430f;
		}else if (PlayerPrefs.GetInt("jakejLevel")>5 && PlayerPrefs.GetInt("jakejLevel")<=10) {
			cass = 400f;
		}else if(PlayerPrefs.GetInt("jakejLevel")>10 && PlayerPrefs.GetInt("jakejLevel")<=14)
		{
			cass = 360f;
		}else if(PlayerPrefs.GetInt("jakejLevel")>14 && PlayerPrefs.GetInt("jakejLevel")<=18)
		{
			cass = 300f;
		}else if(PlayerPrefs.GetInt("jakejLevel")>18)
		{
			cass = 280f;
		}
	}
	/// <summary>
	/// Time.time of the last countdown tick; it starts at 0, so the first tick comes once the game
	/// time passes 1 second.
	/// </summary>
	float cas;
	public UILabel casLabel;
	int sekundy;
	int minuty;
	/// <summary>
	/// Set once the countdown hits zero, so the end handlers run only once from Update.
	/// </summary>
	bool konecc;
	public GameObject koneccc,koneccc2;
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ngui.pause();
		}
		// Ticks happen at most once per frame once more than a second has passed, so each tick can
		// be slightly longer than a second. For example, cass 430 ticks to 429, shown as 7:09.
		if(Time.time-cas>1 && !konecc){
			cass--;
			sekundy = (int)(cass % 60);
			minuty = (int)(cass / 60);
			if (cass<= 0f)
			{
				koneccc.SetActive(true);
				cass = 0f;
				// The end handler matches the level's goal: konec rates stars, and konec2 rates
				// kills.
				if(!zabijeni){
					konec();					
				}
				if(zabijeni){
					konec2();					
				}
				konecc=true;
			}
			// The label shows whole minutes and two-digit seconds, so 65 s shows as 1:05.
			casLabel.text = string.Format("{0:0}:{1:00}", minuty , sekundy);
			cas = Time.time;
		}
	}
	void konec(){
		Invoke("endd",4.0F);
		int level = PlayerPrefs.GetInt("jakejLevel");
		// Stars map to a rating: 1 to 3 gives 1, 4 to 6 gives 2, and 7 to 24 gives 3, while 0
		// stars writes nothing. For example, running out of time with 5 stars stores 2 unless a
		// higher rating is saved.
		if(hvezdyy>0 && hvezdyy <=3){
			if (PlayerPrefs.GetInt("singleGame"+level)<=1){
				PlayerPrefs.SetInt("singleGame"+level,1);
			}
		}else if (hvezdyy>3 && hvezdyy <=6) {
			if (PlayerPrefs.GetInt("singleGame"+level)<=2){
				PlayerPrefs.SetInt("singleGame"+level,2);
			}
		}else if (hvezdyy>6 && hvezdyy <25) {
			if (PlayerPrefs.GetInt("singleGame"+level)<=3){
				PlayerPrefs.SetInt("singleGame"+level,3);
			}
		}
		print(PlayerPrefs.GetInt("singleGame"+level));
		koneccc2.SetActive(true);
	}
	void endd(){
		Application.LoadLevel("menu");
	}
	
	public void TotalDamage(float damage)
	{
		// When disableDamage is set, this returns without setting fadeValue.
		if (disableDamage)
		{
			return;
		}
		fadeValue = 2f;
	}
	public TweenAlpha spritee;
	public gametype herniTyp;
	public novyNguiSkript novyngui;
	/// <summary>
	/// A bullet hit deals 14 damage and replays the hit tween; zasahBomba deals 100, which kills
	/// from full health unless stars have raised it.
	/// </summary>
	public void zasahStrely(){
		doDamageSingleplayer(14f);
		spritee.enabled = true;
		ukazZasah();
	}
	public void zasahBomba(){
		doDamageSingleplayer(100f);
		spritee.enabled = true;
		ukazZasah();
	}
	private void ukazZasah(){
		spritee.gameObject.SetActive(true);
		// Resetting the tween makes every hit replay the flash from its start, even if the last
		// one is still running.
		spritee.ResetToBeginning();
	}
	private int hvezdyy;
	private int kills;
	public	AudioSource zdrojZvuku;
	public	AudioClip[] klipy;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="zbran"){
			zmenZbran(other.gameObject);
		}
		if(other.tag=="HVEZDA")
		{
			// Each star also heals through Lekarnicka, and in star mode the 10th star ends the
			// level at once.
			hvezdyy++;
			Lekarnicka();
			if(hvezdyy>=10 && !zabijeni){
				konec();
			}
			if(!zabijeni){
				labelProHvezdy.text="STARS "+hvezdyy+"/10";
			}
			other.gameObject.GetComponent<AudioSource>().Play ();
			// The star's mesh and collider are turned off instead of destroying the object, so its
			// AudioSource can finish playing while it can no longer be picked up again.
			other.gameObject.GetComponentInChildren<MeshRenderer>().enabled=false;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
		}
		if (other.tag == "strela")
		{
			doDamageSingleplayer(5f);
		}
		if (other.tag == "DeadTrigger")
		{
			doDamageSingleplayer(100f);
		}
		if (other.tag=="bomb"){
			ButtonBomba.SetActive(true);
			// Only the most recently entered bomb is kept; leaving it hides the button but keeps
			// this reference.
			bombaVDosahu = other.gameObject;
		}
	}
	public GameObject zacatek;
	public GameObject[] typnepratel;
	public UILabel labelNazacatku,labelProHvezdy;
	
	public void Lekarnicka(){
		// Heal amount falls with level: 60, 40, 20, 10 or 5 for the same level bands as the time
		// limit; level 0 or below heals nothing.
		if(PlayerPrefs.GetInt("jakejLevel")>0 && PlayerPrefs.GetInt("jakejLevel")<=5){
			currentHp = currentHp + 60;
		}else if (PlayerPrefs.GetInt("jakejLevel")>5 && PlayerPrefs.GetInt("jakejLevel")<=10) {
			currentHp = currentHp + 40;
		}else if(PlayerPrefs.GetInt("jakejLevel")>10 && PlayerPrefs.GetInt("jakejLevel")<=14)
		{
			currentHp = currentHp + 20;
		}else if(PlayerPrefs.GetInt("jakejLevel")>14 && PlayerPrefs.GetInt("jakejLevel")<=18)
		{
			currentHp = currentHp + 10;
		}else if(PlayerPrefs.GetInt("jakejLevel")>18)
		{
			currentHp = currentHp + 5;
		}
		// Health is capped at 200. For example, level 3 at 170 HP heals to 230 and is clamped to
		// 200.
		if (currentHp>200){
			currentHp = 200;
		}
		zivoty.text=currentHp.ToString();
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag=="bomb"){
			ButtonBomba.SetActive(false);
		}
	}
	/// <summary>
	/// bombaVDosahu is the last bomb entered. This must only be called while the button is shown.
	/// </summary>
	public void aktivovatBombu(){
		ButtonBomba.SetActive(false);
		//nyni vypneme collider aby jsme nesly odpalit 2 x zaroven
		bombaVDosahu.GetComponent<BoxCollider>().enabled=false;
		bombaVDosahu.GetComponent<bomba>().aktivovat();
		ngui.pridejPrachyZabombu();
		ButtonBomba.SetActive(false);
	}
	public void zruseniOdmeny(){
		ButtonBomba.SetActive(false);
		ngui.zruseniOdmeny();
	}
	public void Damage(int damage){
		// The int damage converts to float and goes through the same path as every other
		// single-player hit.
		doDamageSingleplayer(damage);
	}
	/// <summary>
	/// weKilled makes any damage after a death do nothing.
	/// </summary>
	private void doDamageSingleplayer(float damage)
	{
		print("doDamageSingleplayer"+damage);
		if (weKilled)
		{
			return;
		}
		if (currentHp > 0)
		{
			// Stopping all coroutines first keeps one camera shake running at a time; it also
			// stops any pending DestroyPlayer.
			StopAllCoroutines();
			StartCoroutine(doCameraShake());
		}
		fadeValueB = 2f;
		currentHp -= damage;
		if (currentHp <= 0)
		{
			StopAllCoroutines();
			currentHp =0;
			// When the "single" preference is 1, the player lies down, the first three UI objects
			// are swapped for the fourth, shooting is turned off, and the level reloads after 3
			// seconds. Otherwise the networked object is destroyed after 0.2 seconds.
			if(PlayerPrefs.GetInt("single")==1){
				GetComponent<FPScontroller>().lehnuti();
				zruseniOdmeny();
				UI_objekty[0].SetActive(false);
				UI_objekty[1].SetActive(false);
				UI_objekty[2].SetActive(false);
				UI_objekty[3].SetActive(true);
				PlayerPrefs.SetInt("shoot",0);
				Invoke("restartLevelu",3);
				weKilled = true;
			}else{
				StartCoroutine(DestroyPlayer(0.2f));
				currentHp = 0f;
				weKilled = true;
			}
			// Death shows an ad with chance one in two, since the int range is 0 to 1.
			if(Random.Range(0,2)==0){
				herniTyp.ukazReklamu();
			}
			print("DEAD");
		}
		zivoty.text=currentHp.ToString();
	}
	void restartLevelu(){
		// The SetActive calls after LoadLevel still run in this frame, on the UI objects of the
		// scene being replaced.
		Application.LoadLevel(Application.loadedLevel);
		UI_objekty[0].SetActive(true);
		UI_objekty[1].SetActive(true);
		UI_objekty[2].SetActive(true);
		UI_objekty[3].SetActive(false);
	}
	/// <summary>
	/// A networked damage path: death here needs health strictly below zero, so a hit that leaves
	/// exactly 0 does not kill.
	/// </summary>
	private void DoDamage(float damage, PhotonPlayer player)
	{
		if (weKilled)
		{
			return;
		}
		if (currentHp > 0)
		{
			StopAllCoroutines();
			StartCoroutine(doCameraShake());
		}
		fadeValueB = 2f;
        currentHp -= damage;
        if (currentHp < 0)
        {
			// On death, all children are hidden and a ragdoll is spawned in the same pose;
			// clearCamera is sent to the ragdoll.
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
			(Instantiate(ragdoll, transform.position, transform.rotation) as GameObject).SendMessage("clearCamera");
			// Scoring runs only when the player passed in is the local one: it posts a kill
			// notice, adds one to the "Kills" player property, and adds one to the room score of
			// the team whose name matches the local "TeamName".
			if (PhotonNetwork.player == player)
			{
				networkObject.SendMessage("AddKillNotification", gameObject.name, SendMessageOptions.DontRequireReceiver);
				int playerKills = (int)PhotonNetwork.player.customProperties["Kills"];
				playerKills++;
				ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable() { { "Kills",playerKills} };
				PhotonNetwork.player.SetCustomProperties(hash);
				//TDM
				int teamScore = 0;
				if ((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_1.teamName)
				{
					teamScore = (int)PhotonNetwork.room.customProperties["Team1Score"];
					teamScore++;
					hash = new ExitGames.Client.Photon.Hashtable() { { "Team1Score", teamScore } };
					PhotonNetwork.room.SetCustomProperties(hash);
				}
				if ((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_2.teamName)
				{
					teamScore = (int)PhotonNetwork.room.customProperties["Team2Score"];
					teamScore++;
					hash = new ExitGames.Client.Photon.Hashtable() { { "Team2Score", teamScore } };
					PhotonNetwork.room.SetCustomProperties(hash);
				}
			}
			currentHp = 0f;
			weKilled = true;
        }
	}
	
	IEnumerator DestroyPlayer(float delay)
	{
		yield return new WaitForSeconds(delay);
		PhotonNetwork.Destroy(gameObject);
	}
	
	IEnumerator doCameraShake()
	{
		
		// The int overload gives a tilt of -10 to 9 degrees on two axes, held for 0.1 seconds
		// before going back to camDefaultRotation.
		camRot = Quaternion.Euler(Random.Range(-10,10), Random.Range(-10,10), 0);
		yield return new WaitForSeconds(0.1f);
		camRot = camDefaultRotation;
	}
	
	private void zmenZbran(GameObject zbran){
		// Pickups are matched by exact object name to one of 32 handlers on novyngui, each with
		// the same pickup sound and Destroy; any other name is ignored and the object stays.
		if(zbran.name=="baseball_bat"){
			novyngui.a1();
			zdrojZvuku.PlayOneShot(klipy[0]);
			Destroy(zbran);
		}else{
			if(zbran.name=="aluminium_bat"){
				novyngui.a2();
				zdrojZvuku.PlayOneShot(klipy[0]);
				Destroy(zbran);
			}else{
				if(zbran.name=="cleaver"){
					novyngui.a3();
					zdrojZvuku.PlayOneShot(klipy[0]);
					Destroy(zbran);
				}else{
					if(zbran.name=="machete"){
						novyngui.a4();
						zdrojZvuku.PlayOneShot(klipy[0]);
						Destroy(zbran);
					}else{
						if(zbran.name=="crowbar"){
							novyngui.a5();
							zdrojZvuku.PlayOneShot(klipy[0]);
							Destroy(zbran);
						}else{
							if(zbran.name=="fireaxe"){
								novyngui.a6();
								zdrojZvuku.PlayOneShot(klipy[0]);
								Destroy(zbran);
							}else{
								if(zbran.name=="kitchenknife"){
									novyngui.a7();
									zdrojZvuku.PlayOneShot(klipy[0]);
									Destroy(zbran);
								}else{
									if(zbran.name=="pipewrench"){
										novyngui.a8();
										zdrojZvuku.PlayOneShot(klipy[0]);
										Destroy(zbran);
									}else{
										if(zbran.name=="LongColt"){
											novyngui.a9();
											zdrojZvuku.PlayOneShot(klipy[0]);
											Destroy(zbran);
										}else{
											if(zbran.name=="GLOCKGUN"){
												novyngui.a10();
												zdrojZvuku.PlayOneShot(klipy[0]);
												Destroy(zbran);
											}else{
												if(zbran.name=="DesertEagleGUN"){
													novyngui.a11();
													zdrojZvuku.PlayOneShot(klipy[0]);
													Destroy(zbran);
												}else{
													if(zbran.name=="ShortColt"){
														novyngui.a12();
														zdrojZvuku.PlayOneShot(klipy[0]);
														Destroy(zbran);
													}else{
														if(zbran.name=="Usp45"){
															novyngui.a13();
															zdrojZvuku.PlayOneShot(klipy[0]);
															Destroy(zbran);
														}else{
															if(zbran.name=="aa-12"){
																novyngui.a14();
																zdrojZvuku.PlayOneShot(klipy[0]);
																Destroy(zbran);
															}else{
																if(zbran.name=="ak47"){
																	novyngui.a15();
																	zdrojZvuku.PlayOneShot(klipy[0]);
																	Destroy(zbran);
																}else{
																	if(zbran.name=="FNscar"){
																		novyngui.a16();
																		zdrojZvuku.PlayOneShot(klipy[0]);
																		Destroy(zbran);
																	}else{
																		if(zbran.name=="G36"){
																			novyngui.a17();
																			zdrojZvuku.PlayOneShot(klipy[0]);
																			Destroy(zbran);
																		}else{
																			if(zbran.name=="m4"){
																				novyngui.a18();
																				zdrojZvuku.PlayOneShot(klipy[0]);
																				Destroy(zbran);
																			}else{
																				if(zbran.name=="m4-Mod"){
																					novyngui.a19();
																					zdrojZvuku.PlayOneShot(klipy[0]);
																					Destroy(zbran);
																				}else{
																					if(zbran.name=="m16"){
																						novyngui.a20();
																						zdrojZvuku.PlayOneShot(klipy[0]);
																						Destroy(zbran);
																					}else{
																						if(zbran.name=="mp5sub"){
																							novyngui.a21();
																							zdrojZvuku.PlayOneShot(klipy[0]);
																							Destroy(zbran);
																						}else{
																							if(zbran.name=="SG"){
																								novyngui.a22();
																								zdrojZvuku.PlayOneShot(klipy[0]);
																								Destroy(zbran);
																							}else{
																								if(zbran.name=="Steyr-Aug"){
																									novyngui.a23();
																									zdrojZvuku.PlayOneShot(klipy[0]);
																									Destroy(zbran);
																								}else{
																									if(zbran.name=="tommygun"){
																										novyngui.a24();
																										zdrojZvuku.PlayOneShot(klipy[0]);
																										Destroy(zbran);
																									}else{
																										if(zbran.name=="xm8"){
																											novyngui.a25();
																											zdrojZvuku.PlayOneShot(klipy[0]);
																											Destroy(zbran);
																										}else{
																											if(zbran.name=="ump45"){
																												novyngui.a26();
																												zdrojZvuku.PlayOneShot(klipy[0]);
																												Destroy(zbran);
																											}else{
																												if(zbran.name=="m202a1"){
																													novyngui.a27();
																													zdrojZvuku.PlayOneShot(klipy[0]);
																													Destroy(zbran);
																												}else{
																													if(zbran.name=="rpg7"){
																														novyngui.a28();
																														zdrojZvuku.PlayOneShot(klipy[0]);
																														Destroy(zbran);
																													}else{
																														if(zbran.name=="sniperenfield"){
																															novyngui.a29();
																															zdrojZvuku.PlayOneShot(klipy[0]);
																															Destroy(zbran);
																														}else{
																															if(zbran.name=="barret-50"){
																																novyngui.a30();
																																zdrojZvuku.PlayOneShot(klipy[0]);
																																Destroy(zbran);
																															}else{
																																if(zbran.name=="RugerScout"){
																																	novyngui.a31();
																																	zdrojZvuku.PlayOneShot(klipy[0]);
																																	Destroy(zbran);
																																}else{
																																	if(zbran.name=="win2barrel"){
																																		novyngui.a32();
																																		zdrojZvuku.PlayOneShot(klipy[0]);
																																		Destroy(zbran);
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

	}
	
	
	
	
}
