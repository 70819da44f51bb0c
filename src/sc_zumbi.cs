/*
 * Runs one networked zombie. Only the owning peer runs the AI. Each LateUpdate it advances an
 * integer state machine through spawning (-1), falling (0), idle (1), chasing (2), swinging (3)
 * and stunned (4), and other peers only mirror the result through RPCs. animationcont times each
 * phase, rising by 100 per second. Setting a target restarts a coroutine that repeatedly tests a
 * straight ray to that target and stores the answer in havepath, which gates chasing.
 * State-machine animation changes are played locally and sent to the other peers, and position and
 * yaw are sent at sendrate.
 */
using System;
using System.Collections;
using UnityEngine;

public class sc_zumbi : MonoBehaviour
{
	/// <summary>
	/// Percent chance, per idle roll, of playing the look animation; it is compared with
	/// Random.Range(0, 100), so 50 succeeds on rolls 0 to 49.
	/// </summary>
	public int actchance = 50;
	/// <summary>
	/// Shared counter: while idle it climbs by 1000 * actrate per second until a roll at 1000;
	/// while acting it climbs by 100 per second until it passes acttime.
	/// </summary>
	public float actconter;
	public float actrate = 2f;
	/// <summary>
	/// Set to 250 when look starts, which is 2.5 seconds at 100 per second.
	/// </summary>
	public int acttime;
	public float atackreach = 1.5f;
	/// <summary>
	/// Base sight distances behind and in front, multiplied by the player's exposiback or exposi
	/// depending on which side of the zombie the player is.
	/// </summary>
	public int backsight = 3;
	public bool canMove = true;
	public bool canSearch = true;
	public UnityEngine.Material[] camisacolor;
	public int camisanum;
	public UnityEngine.Transform[] camisas;
	public bool carryitem;
	protected bool canSearchAgain = true;
	public float ChangeTargetCont;
	public string cur_anim;
	public float dataconter;
	public float dmgmax = 10f;
	public float dmgmin = 5f;
	public float endReachedDistance = 0.2f;
	public UnityEngine.Transform eyepos;
	public UnityEngine.GameObject FontCheckGameObject;
	public float forwardLook = 1f;
	public int frontsight = 6;
	public UnityEngine.Transform gamecontrol;
	public float grav = 10f;
	/// <summary>
	/// Tracked apart from sc_life; at zero or below it forces sc_life to zero and selects the
	/// headshot death.
	/// </summary>
	public float headlife = 60f;
	public UnityEngine.Transform head;
	public UnityEngine.Transform headblowpart;
	public UnityEngine.Transform headmesh;
	/// <summary>
	/// Result of the last straight-ray check to the target; idle only switches to chasing while
	/// this is true.
	/// </summary>
	public bool havepath;
	public bool isacting;
	public bool isalive = true;
	public bool isgrounded = true;
	/// <summary>
	/// -1 means no killer; any value of zero or more indexes sc_matchcontroller.everybodyspawners
	/// for kill and money credit.
	/// </summary>
	public int killerid = -1;
	public UnityEngine.GameObject lastalvoarea;
	protected float lastFoundWaypointTime = -9999f;
	protected UnityEngine.Vector3 lastFoundWaypointPosition;
	/// <summary>
	/// Summed by forcar, divided by 1.5 each frame, and on a death with the head intact applied to
	/// the ragdoll and sent to other peers.
	/// </summary>
	public UnityEngine.Vector3 lastforce = UnityEngine.Vector3.zero;
	public UnityEngine.Vector3 lastsawpos;
	protected float lastRepath = -9999f;
	public UnityEngine.Transform matchcontrol;
	public UnityEngine.GameObject mylastarea;
	public float slowdownDistance = 0.6f;
	protected float minMoveScale = 0.05f;
	public UnityEngine.Vector3 movimento = UnityEngine.Vector3.zero;
	public bool needtopush;
	public int needtostun;
	public float pickNextWaypointDist = 2f;
	public int path_stage;
	public int path_state;
	public UnityEngine.GameObject[] PlayersGameObjects;
	public UnityEngine.Transform[] parts;
	public UnityEngine.Transform[] peles;
	public UnityEngine.Vector3 postogo;
	public float repathRate = 0.5f;
	public UnityEngine.Transform ragdoll;
	/// <summary>
	/// Set when a swing starts and cleared after the arm ray is cast, so each swing tests for a hit
	/// once.
	/// </summary>
	public bool RTH = true;
	public bool senddata = true;
	public float sendrate = 10f;
	public float spinspeed = 50f;
	public int JumpRate = 20;
	public float speed = 3f;
	public UnityEngine.Material[] skincolor;
	public int skinnum;
	public AudioClip[] sounds;
	public AudioSource[] soundsources;
	public int state;
	/// <summary>
	/// stun_anim, stun_end and stun_move are read with the same index; pushme rejects an index
	/// outside any of them.
	/// </summary>
	public string[] stun_anim;
	public float[] stun_end;
	public float[] stun_move;
	public int stun_now;
	/// <summary>
	/// Round-robin index into PlayersGameObjects: each check examines one player, and past the end
	/// the list is refreshed and the index goes back to 0.
	/// </summary>
	public int targetnum;
	public Transform target;
	public Transform terrafab;
	public float timetogiveup;
	public float timetogiveup2;
	public float turningSpeed = 5f;
	public float vy;
	protected Transform tr;
	protected Rigidbody rigid;
	public bool closestOnPathCheck = true;
	public Transform animador;
	public Animation animadorcomp;
	/// <summary>
	/// Phase timer in hundredths of a second: spawn ends past 350, a swing hits past 30 and ends
	/// past 70.
	/// </summary>
	public float animationcont;
	public Transform armpos;
	public Transform backpackobject;
	private bool startHasRun;
	public Vector3 TargetRelativePosition;
	protected int currentWaypointIndex;
	protected bool targetReached;
	public Vector3[] NIA_waypoint;
	protected Vector3 targetPoint;
	protected Vector3 targetDirection;
    /// <summary>
    /// jumpTemp is the Time.time of the last hop and jumpTime the random wait before the next one.
    /// </summary>
    private float jumpTemp, jumpTime;

	[RPC]
	public void nasceterra()
	{
		// Spawns terrafab 1.8 units below the zombie, using the prefab's own rotation.
		UnityEngine.Object.Instantiate(this.terrafab, base.transform.position - Vector3.up * 1.8f, this.terrafab.rotation);
	}

	public bool can_go_there(Vector3 p1, Vector3 p2)
	{
		// Casts from 0.85 units below p1 toward p2 for the distance between them; any collider on
		// the mask in between makes the answer false.
		LayerMask layerMask = 1073742080;
		Vector3 b = Vector3.up * -0.85f;
		if (Physics.Raycast(p1 + b, p2 - p1, Vector3.Distance(p1, p2), layerMask))
		{
			return false;
		}
		return true;
	}

	public void Awake()
	{
		this.tr = this.transform;
		this.rigid = base.GetComponent<Rigidbody>();
	}

	protected float XZSqrMagnitude(Vector3 a, Vector3 b)
	{
		float dx = b.x - a.x;
		float dz = b.z - a.z;
		return dx * dx + dz * dz;
	}

	protected virtual void OnEnable()
	{
		// The -9999 start makes the first TrySearchPath check run at once instead of waiting
		// repathRate.
		this.lastRepath = -9999f;
		this.canSearchAgain = true;
		this.lastFoundWaypointPosition = this.GetFeetPosition();
	}

	public void OnDisable()
	{
	}

	/// <summary>
	/// Loops for as long as the coroutine lives, waiting whatever TrySearchPath returns; each
	/// retarget stops all coroutines before starting a new one, so only one loop runs.
	/// </summary>
	protected IEnumerator RepeatTrySearchPath()
	{
		while (true)
		{
			float v = this.TrySearchPath();
			yield return new WaitForSeconds(v);
		}
	}

	/// <summary>
	/// Searches when repathRate has passed since lastRepath and a target exists; otherwise returns
	/// the time still left, never below 0. Example: repathRate 0.5, last search 0.2 s ago, returns
	/// 0.3.
	/// </summary>
	public float TrySearchPath()
	{
		if (Time.time - this.lastRepath >= this.repathRate && this.canSearchAgain && this.canSearch && this.target != null)
		{
			this.SearchPath();
			return this.repathRate;
		}
		float timeLeft = this.repathRate - (Time.time - this.lastRepath);
		return (timeLeft >= 0f) ? timeLeft : 0f;
	}

	/// <summary>
	/// Throws on a null target. canSearchAgain is false only for the duration of the check.
	/// </summary>
	public virtual void SearchPath()
	{
		if (this.target == null)
		{
			throw new InvalidOperationException("Target is null");
		}
		this.lastRepath = Time.time;
		Vector3 position = this.target.position;
		this.canSearchAgain = false;
		// No pathfinder here: a target reachable along an unobstructed line counts as the path.
		this.havepath = this.can_go_there(this.tr.position, position);
		this.canSearchAgain = true;
	}

	public bool TargetReached
	{
		get
		{
			return this.targetReached;
		}
	}

	public virtual void OnTargetReached()
	{
	}

	/// <summary>
	/// Needs a CapsuleCollider on the same object; with height 2 the feet are 1 unit below the
	/// centre.
	/// </summary>
	public virtual Vector3 GetFeetPosition()
	{
		return this.tr.position - Vector3.up * base.GetComponent<CapsuleCollider>().height * 0.5f;
	}

	/// <summary>
	/// A zero direction is ignored because LookRotation has nothing to face. Each frame turns a
	/// fraction turningSpeed * deltaTime of the way, then zeroes pitch and roll so the body stays
	/// upright.
	/// </summary>
	protected virtual void RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero)
		{
			return;
		}
		Quaternion rotation = this.tr.rotation;
		Quaternion b = Quaternion.LookRotation(dir);
		rotation = Quaternion.Slerp(rotation, b, this.turningSpeed * Time.deltaTime);
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.z = 0f;
		eulerAngles.x = 0f;
		rotation = Quaternion.Euler(eulerAngles);
		this.tr.rotation = rotation;
	}

	/// <summary>
	/// Because closest is 0 the projected point is a. Called with a equal to p, distance is 0, so
	/// offset is forwardLook / |b - a| clamped to 1. Example: forwardLook 1 and target 4 units away
	/// give 0.25, which is a point 1 unit toward the target; within 1 unit the target itself is
	/// returned.
	/// </summary>
	protected Vector3 CalculateTargetPoint(Vector3 p, Vector3 a, Vector3 b)
	{
		// Both ends are flattened to p's height so only horizontal distance counts.
		a.y = p.y;
		b.y = p.y;
		float magnitude = (a - b).magnitude;
		if (magnitude == 0f)
		{
			return a;
		}
		float closest = 0f;
		Vector3 point = (b - a) * closest + a;
		float distance = (point - p).magnitude;
		float lookAhead = Mathf.Clamp(this.forwardLook - distance, 0f, this.forwardLook);
		float offset = lookAhead / magnitude;
		offset = Mathf.Clamp(offset + closest, 0f, 1f);
		return (b - a) * offset + a;
	}

	/// <summary>
	/// Runs on every copy. The server is asked for the current animation before the ownership
	/// check. After the check only the owner sets up animation speeds, spawn state and looks.
	/// </summary>
	public void Start()
	{
		this.startHasRun = true;
		this.OnEnable();
		this.PlayersGameObjects = GameObject.FindGameObjectsWithTag("Player");
		base.GetComponent<NetworkView>().RPC("asktheanimation", RPCMode.Server, new object[0]);
		// Non-owners disable this component so LateUpdate never runs there; they change only
		// through the RPC methods below.
		if (!base.GetComponent<NetworkView>().isMine)
		{
			base.enabled = false;
			return;
		}
		this.animadorcomp = this.animador.GetComponent<Animation>();
		this.animador.GetComponent<Animation>()["idle"].speed = 0.2f;
		this.animador.GetComponent<Animation>()["look"].speed = 0.2f;
		// Walking and running play faster for faster zombies: speed 3 gives 0.6 for both walks and
		// 0.21 for run.
		this.animador.GetComponent<Animation>()["walkslow"].speed = 0.2f * this.speed;
		this.animador.GetComponent<Animation>()["walkfast"].speed = 0.2f * this.speed;
		this.animador.GetComponent<Animation>()["run"].speed = 0.07f * this.speed;
		this.animador.GetComponent<Animation>()["atackstrong"].speed = 1.1f;
		this.animador.GetComponent<Animation>()["fall"].speed = 0.2f;
		this.animador.GetComponent<Animation>()["born"].speed = 0.35f;
		this.animador.GetComponent<Animation>()["stepback"].speed = 0.5f;
		Vector3 eulerAngles = base.transform.eulerAngles;
		// Integer yaw from 0 to 359.
		eulerAngles.y = UnityEngine.Random.Range(0, 360);
		base.transform.eulerAngles = eulerAngles;
		this.animationcont = 0f;
		this.state = -1;
		// Held fully frozen while born plays; LateUpdate relaxes this to FreezeRotation once the
		// spawn timer ends.
		base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		this.animador.GetComponent<Animation>().Play("born");
		this.cur_anim = "born";
		base.GetComponent<NetworkView>().RPC("playanim", RPCMode.Others, new object[]
		{
			"born",
			this.animador.GetComponent<Animation>()["born"].speed
		});
		this.skinnum = UnityEngine.Random.Range(0, this.skincolor.Length);
		this.camisanum = UnityEngine.Random.Range(0, this.camisacolor.Length);
		// AllBuffered applies the looks on this peer, on current peers and on peers that join
		// later.
		base.GetComponent<NetworkView>().RPC("setskin", RPCMode.AllBuffered, new object[]
		{
			this.skinnum,
			this.camisanum,
			this.carryitem
		});
	}

	[RPC]
	public void asktheanimation()
	{
		// Only a non-client peer answers, replaying cur_anim at its current speed to the other
		// peers.
		if (!Network.isClient)
		{
			base.GetComponent<NetworkView>().RPC("playanim", RPCMode.Others, new object[]
			{
				this.cur_anim,
				this.animador.GetComponent<Animation>()[this.cur_anim].speed
			});
		}
	}

	[RPC]
	public void pushme(int num)
	{
		// Out-of-range indices are dropped; an accepted request is stored and consumed in the next
		// LateUpdate.
		if (num < 0 || num >= this.stun_anim.Length || num >= this.stun_move.Length || num >= this.stun_end.Length)
		{
			return;
		}
		this.needtostun = num;
		this.needtopush = true;
	}

	[RPC]
	public void hurthead(float dmg)
	{
		// Head damage is tripled when there is no target: 20 damage to an unaware zombie removes
		// 60, the whole default headlife.
		this.headlife -= dmg;
		if (this.target == null)
		{
			this.headlife -= dmg * 2f;
		}
	}

	[RPC]
	public void hearnoise(int pid)
	{
		// Only reacts after spawning and while it has no target; it looks up the player whose
		// sc_player.myid matches pid.
		int i = 0;
		if (this.state != -1 && this.target == null)
		{
			this.PlayersGameObjects = GameObject.FindGameObjectsWithTag("Player");
			i = 0;
			while (i < this.PlayersGameObjects.Length)
			{
				if (this.PlayersGameObjects[i].GetComponent<sc_player>().myid == pid)
				{
					this.target = this.PlayersGameObjects[i].transform;
					base.StopAllCoroutines();
					base.StartCoroutine(this.RepeatTrySearchPath());
					break;
				}
				i++;
			}
		}
	}

	[RPC]
	public void setskin(int skin, int camisa, bool bakpak)
	{
		this.skinnum = skin;
		this.camisanum = camisa;
		this.carryitem = bakpak;
		// Without an item the backpack object is destroyed and the reference cleared.
		if (!this.carryitem)
		{
			UnityEngine.Object.Destroy(this.backpackobject.gameObject);
			this.backpackobject = null;
		}
		int i = 0;
		while (i < this.peles.Length)
		{
			// skin and camisa must be valid indices into skincolor and camisacolor.
			this.peles[i].GetComponent<Renderer>().material = this.skincolor[skin];
			i++;
		}
		i = 0;
		while (i < this.camisas.Length)
		{
			this.camisas[i].GetComponent<Renderer>().material = this.camisacolor[camisa];
			i++;
		}
	}

	public void play_hit()
	{
		// Rolls 51 to 99 pick the right hit, so right plays 49% of the time and left 51%.
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			this.animador.GetComponent<Animation>().CrossFade("hit_right", 0.2f);
			base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
			{
				"hit_right",
				0.2f,
				this.animador.GetComponent<Animation>()["hit_right"].speed
			});
			this.cur_anim = "hit_right";
		}
		else
		{
			this.animador.GetComponent<Animation>().CrossFade("hit_left", 0.2f);
			base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
			{
				"hit_left",
				0.2f,
				this.animador.GetComponent<Animation>()["hit_left"].speed
			});
			this.cur_anim = "hit_left";
		}
	}

	public void LateUpdate()
	{
		int i = 0;
		RaycastHit raycastHit = default(RaycastHit);
		LayerMask layerMask = default(LayerMask);
		float sightRange = 0f;
		// Cleared each frame; each state below writes only the components it needs.
		this.movimento = Vector3.zero;
		if (this.isalive)
		{
			if (this.target != null)
			{
				// While a target exists, another player is considered once per second.
				this.ChangeTargetCont += 1f * Time.deltaTime;
				if (this.ChangeTargetCont > 1f)
				{
					this.PlayersGameObjects = GameObject.FindGameObjectsWithTag("Player");
					if (this.targetnum < this.PlayersGameObjects.Length)
					{
						if (this.PlayersGameObjects[this.targetnum] != null)
						{
							this.TargetRelativePosition = base.transform.InverseTransformPoint(this.PlayersGameObjects[this.targetnum].transform.position);
							if (this.TargetRelativePosition.z > 0f)
							{
								sightRange = this.frontsight * this.PlayersGameObjects[this.targetnum].GetComponent<sc_player>().exposi;
							}
							else
							{
								sightRange = this.backsight * this.PlayersGameObjects[this.targetnum].GetComponent<sc_player>().exposiback;
							}
							// Keeps the cast length above zero when the exposure factor is zero.
							sightRange += 0.005f;
							layerMask = 768;
							// Cast from the eyes, aimed along the line from the body centre to the
							// player.
							if (Physics.Raycast(this.eyepos.position, this.PlayersGameObjects[this.targetnum].transform.position - base.transform.position, out raycastHit, sightRange, layerMask))
							{
								// Switches only if the current target is more than 1.5 times as
								// far away: current 9 units and candidate 5 gives 9 > 7.5, so it
								// switches.
								if (raycastHit.collider.gameObject == this.PlayersGameObjects[this.targetnum] && Vector3.Distance(this.target.position, base.transform.position) > Vector3.Distance(this.PlayersGameObjects[this.targetnum].transform.position, base.transform.position) * 1.5f)
								{
									this.target = this.PlayersGameObjects[this.targetnum].transform;
									base.StopAllCoroutines();
									base.StartCoroutine(this.RepeatTrySearchPath());
								}
								// A hit on a child collider of the player switches without the
								// distance test.
								if (raycastHit.collider.gameObject.transform.parent != null && raycastHit.collider.gameObject.transform.parent.gameObject == this.PlayersGameObjects[this.targetnum])
								{
									this.target = this.PlayersGameObjects[this.targetnum].transform;
									base.StopAllCoroutines();
									base.StartCoroutine(this.RepeatTrySearchPath());
								}
							}
						}
						this.targetnum++;
					}
					else
					{
						this.PlayersGameObjects = GameObject.FindGameObjectsWithTag("Player");
						this.targetnum = 0;
					}
					this.ChangeTargetCont = 0f;
				}
			}
			this.movimento = Vector3.zero;
			layerMask = 256;
			// Grounded means a hit within 1.4 units straight down.
			this.isgrounded = Physics.Raycast(base.transform.position, Vector3.down, out raycastHit, 1.4f, layerMask);
			// With no target, one player per frame is tested for line of sight, and a hit on the
			// player or a direct child starts the chase.
			if (this.state != -1 && this.target == null)
			{
				if (this.targetnum < this.PlayersGameObjects.Length)
				{
					if (this.PlayersGameObjects[this.targetnum] != null)
					{
						this.TargetRelativePosition = base.transform.InverseTransformPoint(this.PlayersGameObjects[this.targetnum].transform.position);
						if (this.TargetRelativePosition.z > 0f)
						{
							sightRange = this.frontsight * this.PlayersGameObjects[this.targetnum].GetComponent<sc_player>().exposi;
						}
						else
						{
							sightRange = this.backsight * this.PlayersGameObjects[this.targetnum].GetComponent<sc_player>().exposiback;
						}
						sightRange += 0.005f;
						layerMask = 768;
						if (Physics.Raycast(this.eyepos.position, this.PlayersGameObjects[this.targetnum].transform.position - base.transform.position, out raycastHit, sightRange, layerMask))
						{
							if (raycastHit.collider.gameObject == this.PlayersGameObjects[this.targetnum])
							{
								this.target = this.PlayersGameObjects[this.targetnum].transform;
								base.StopAllCoroutines();
								base.StartCoroutine(this.RepeatTrySearchPath());
							}
							if (raycastHit.collider.gameObject.transform.parent != null && raycastHit.collider.gameObject.transform.parent.gameObject == this.PlayersGameObjects[this.targetnum])
							{
								this.target = this.PlayersGameObjects[this.targetnum].transform;
								base.StopAllCoroutines();
								base.StartCoroutine(this.RepeatTrySearchPath());
							}
						}
					}
					this.targetnum++;
				}
				else
				{
					this.PlayersGameObjects = GameObject.FindGameObjectsWithTag("Player");
					this.targetnum = 0;
				}
			}
			if (this.state == -1)
			{
				// Spawn lasts 350 / 100 = 3.5 seconds.
				this.animationcont += 100f * Time.deltaTime;
				if (this.animationcont > 350f)
				{
					// Buffered so peers that join later also leave the spawn state.
					base.GetComponent<NetworkView>().RPC("setzumbistate", RPCMode.OthersBuffered, new object[0]);
					base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
					this.state = 0;
					this.vy = 0f;
				}
			}
			if (this.state != -1)
			{
				base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			}
			if (this.state == 4)
			{
				// Stunned movement is stun_move[stun_now] along local z until the timer passes
				// that stun's end value.
				this.movimento.z = this.stun_move[this.stun_now];
				this.animationcont += 100f * Time.deltaTime;
				if (this.animationcont > this.stun_end[this.stun_now])
				{
					this.state = 1;
					this.vy = 0f;
					this.animador.GetComponent<Animation>().CrossFade("idle", 0.2f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"idle",
						0.2f,
						this.animador.GetComponent<Animation>()["idle"].speed
					});
					this.cur_anim = "idle";
				}
			}
			if (this.state == 0)
			{
				// A hit ahead within 1 unit adds a sideways step at 0.7 of speed; an object with
				// sc_punchme starts a swing.
				if (Physics.Raycast(base.transform.position, base.transform.forward, out raycastHit, 1f, layerMask))
				{
					this.movimento.x = this.speed * 0.7f;
					if (raycastHit.collider.gameObject.GetComponent<sc_punchme>() != null)
					{
						this.RTH = true;
						this.state = 3;
						this.animationcont = 0f;
						this.vy = 0f;
						this.play_hit();
					}
				}
				// Gravity builds vy each frame, and vy becomes movimento.y; landing needs both
				// ground below and downward motion.
				this.vy -= this.grav * Time.deltaTime;
				if (this.isgrounded && this.vy < 0f)
				{
					this.state = 1;
					this.vy = 0f;
					this.animador.GetComponent<Animation>().CrossFade("idle", 0.2f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"idle",
						0.2f,
						this.animador.GetComponent<Animation>()["idle"].speed
					});
					this.cur_anim = "idle";
				}
			}
			if (this.state == 1)
			{
				if (!this.isacting)
				{
					// With actrate 2 the counter passes 1000 after 0.5 seconds, giving one look
					// roll every half second.
					this.actconter += 1000f * this.actrate * Time.deltaTime;
					if (this.actconter > 1000f)
					{
						if (UnityEngine.Random.Range(0, 100) < this.actchance)
						{
							this.animador.GetComponent<Animation>().CrossFade("look", 0.2f);
							base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
							{
								"look",
								0.2f,
								this.animador.GetComponent<Animation>()["look"].speed
							});
							this.cur_anim = "look";
							this.isacting = true;
							this.acttime = 250;
						}
						this.actconter = 0f;
					}
				}
				if (this.isacting)
				{
					this.actconter += 100f * Time.deltaTime;
					if (this.actconter > this.acttime)
					{
						this.animador.GetComponent<Animation>().CrossFade("idle", 0.5f);
						base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
						{
							"idle",
							0.5f,
							this.animador.GetComponent<Animation>()["idle"].speed
						});
						this.cur_anim = "idle";
						this.actconter = 0f;
						this.isacting = false;
					}
				}
				// Chasing starts only when a target exists and the last ray check found a clear
				// line.
				if (this.target != null && this.havepath)
				{
					this.state = 2;
					this.animador.GetComponent<Animation>().CrossFade("walkfast", 0.3f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"walkfast",
						0.3f,
						this.animador.GetComponent<Animation>()["walkfast"].speed
					});
					this.cur_anim = "walkfast";
				}
			}
			if (this.state == 2)
			{
				this.movimento.z = this.speed;
				// Uses a different mask from the sight checks, so the objects that cause a
				// sidestep differ.
				layerMask = 2304;
				if (Physics.Raycast(base.transform.position, base.transform.forward, out raycastHit, 1f, layerMask))
				{
					this.movimento.x = this.speed * 0.7f;
					if (raycastHit.collider.gameObject.GetComponent<sc_punchme>() != null)
					{
						this.RTH = true;
						this.state = 3;
						this.animationcont = 0f;
						this.vy = 0f;
						this.play_hit();
					}
				}
				if (this.target == null)
				{
					this.state = 1;
					this.vy = 0f;
					this.animador.GetComponent<Animation>().CrossFade("idle", 0.2f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"idle",
						0.2f,
						this.animador.GetComponent<Animation>()["idle"].speed
					});
					this.cur_anim = "idle";
					this.target = null;
					this.havepath = false;
				}
				// 2.89 is 1.7 squared: a target within 1.7 units starts a swing.
				if (this.target != null && Vector3.SqrMagnitude(base.transform.position - this.target.position) < 2.89f)
				{
					this.RTH = true;
					this.state = 3;
					this.animationcont = 0f;
					this.vy = 0f;
					this.play_hit();
				}
			}
			if (this.state == 3)
			{
				this.animationcont += 100f * Time.deltaTime;
				// 1.21 is 1.1 squared: beyond 1.1 units the zombie creeps forward at half speed
				// while swinging.
				if (this.target != null && Vector3.SqrMagnitude(base.transform.position - this.target.position) > 1.21f)
				{
					this.movimento.z = this.speed * 0.5f;
				}
				// The arm ray is cast once, 0.3 seconds into the swing.
				if (this.RTH && this.animationcont > 30f)
				{
					layerMask = 768;
					if (Physics.Raycast(this.armpos.position, base.transform.TransformDirection(Vector3.forward), out raycastHit, this.atackreach, layerMask))
					{
						if (raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>() != null)
						{
							// Damage is a random float between dmgmin and dmgmax, 5 to 10 by
							// default.
							float damage = UnityEngine.Random.Range(this.dmgmin, this.dmgmax);
							if (raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_punchme>() != null)
							{
								this.soundsources[0].clip = this.sounds[1];
								this.soundsources[0].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
								this.soundsources[0].Play();
								base.GetComponent<NetworkView>().RPC("playzombiesound", RPCMode.Others, new object[]
								{
									0,
									1
								});
							}
							// Players take damage locally and through an RPC to the other peers,
							// and hear sound 0.
							if (raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_player>() != null)
							{
								raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("spillblood", RPCMode.All, new object[0]);
								this.soundsources[0].clip = this.sounds[0];
								this.soundsources[0].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
								this.soundsources[0].Play();
								raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_player>().hurtbyzombie(damage);
								raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtbyzombie", RPCMode.Others, new object[]
								{
									damage
								});
								base.GetComponent<NetworkView>().RPC("playzombiesound", RPCMode.Others, new object[]
								{
									0,
									0
								});
								// Rolls 0 to 4 out of 0 to 99 give a 5% bleed chance per hit.
								int bleedRoll = UnityEngine.Random.Range(0, 100);
								if (bleedRoll < 5)
								{
									raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("addbleed", RPCMode.All, new object[0]);
								}
							}
							else
							{
								// Anything else hit through sc_dmgtaker, including sc_punchme
								// objects, loses sc_life directly, and the other peers are told
								// through hurtme.
								raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().quantia -= damage;
								raycastHit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme", RPCMode.Others, new object[]
								{
									damage
								});
							}
						}
						if (raycastHit.collider.gameObject.GetComponent<sc_particula>() != null)
						{
							// The impact effect faces away from the surface, in network group 3.
							Network.Instantiate(raycastHit.collider.gameObject.GetComponent<sc_particula>().prefab, raycastHit.point, Quaternion.LookRotation(raycastHit.normal), 3);
						}
					}
					this.RTH = false;
				}
				// A swing lasts 0.7 seconds, then the zombie returns to chasing with the run
				// animation.
				if (this.animationcont > 70f)
				{
					this.state = 2;
					this.animador.GetComponent<Animation>().Play("run");
					base.GetComponent<NetworkView>().RPC("playanim", RPCMode.Others, new object[]
					{
						"run",
						this.animador.GetComponent<Animation>()["run"].speed
					});
					this.cur_anim = "run";
				}
				if (this.target == null)
				{
					this.state = 1;
					this.vy = 0f;
					this.animador.GetComponent<Animation>().CrossFade("idle", 0.2f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"idle",
						0.2f,
						this.animador.GetComponent<Animation>()["idle"].speed
					});
					this.cur_anim = "idle";
					this.havepath = false;
				}
			}
			// Losing ground while idle, chasing or swinging drops it into the falling state with
			// vy reset.
			if (this.state == 1 || this.state == 2 || this.state == 3)
			{
				if (!this.isgrounded)
				{
					this.state = 0;
					this.animador.GetComponent<Animation>().CrossFade("fall", 0.3f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						"fall",
						0.3f,
						this.animador.GetComponent<Animation>()["fall"].speed
					});
					this.cur_anim = "fall";
					this.vy = 0f;
				}
			}
			this.movimento.y = this.vy;
			// Scales both components of a diagonal move by about 1/√2: speed 3 on both axes
			// becomes about 2.12 each, keeping the overall speed near 3.
			if (this.movimento.x != 0f && this.movimento.z != 0f)
			{
				this.movimento.z = this.movimento.z * 0.707f;
				this.movimento.x = this.movimento.x * 0.707f;
			}
			// Turns toward the target along its path and moves by movimento in its own frame.
			if (this.target != null && this.havepath && (this.state == 2 || this.state == 3))
			{
				// Only the direction to the look-ahead point matters, so this turns the zombie
				// horizontally toward the target.
				this.RotateTowards(this.CalculateTargetPoint(this.tr.position, this.tr.position, this.target.position) - this.tr.position);
			}
			// movimento is in the zombie's own frame; the result replaces the rigidbody's velocity
			// each frame, vertical part included.
			this.rigid.velocity = this.tr.TransformDirection(this.movimento);
            FrontObstacleChecker();
			if (this.headlife <= 0f)
			{
				base.GetComponent<sc_life>().quantia = 0f;
			}
			if (base.GetComponent<sc_life>().quantia <= 0f)
			{
				base.GetComponent<sc_life>().quantia = 0f;
				this.isalive = false;
				if (this.killerid >= 0)
				{
					this.matchcontrol.GetComponent<sc_matchcontroller>().everybodyspawners[this.killerid].GetComponent<NetworkView>().RPC("addkill", RPCMode.All, new object[0]);
					// The money reward grows 11% per wave and is truncated: at wave 5 it is 15 *
					// 1.685 = 25.28, so 25.
					int reward = (int)(15f * Mathf.Pow(1.11f, this.matchcontrol.GetComponent<sc_matchcontroller>().wave));
					this.matchcontrol.GetComponent<sc_matchcontroller>().everybodyspawners[this.killerid].GetComponent<NetworkView>().RPC("addmoney", RPCMode.All, new object[]
					{
						reward
					});
				}
				this.animador.GetComponent<Animation>().Stop();
				this.animador.GetComponent<Animation>().enabled = false;
				// The ragdoll's parts must be in the same order as parts, because poses are copied
				// index by index.
				Transform corpse = (Transform)UnityEngine.Object.Instantiate(this.ragdoll, base.transform.position, base.transform.rotation);
				i = 0;
				while (i < this.parts.Length)
				{
					corpse.GetComponent<sc_ragdoll>().parts[i].position = this.parts[i].position;
					corpse.GetComponent<sc_ragdoll>().parts[i].eulerAngles = this.parts[i].eulerAngles;
					i++;
				}
				if (this.headlife <= 0f)
				{
					corpse.GetComponent<sc_ragdoll>().bloodfont.emissionRate = 500f;
					UnityEngine.Object.Instantiate(this.headblowpart, corpse.GetComponent<sc_ragdoll>().headpos.position, corpse.GetComponent<sc_ragdoll>().headpos.rotation);
					i = 0;
					while (i < corpse.GetComponent<sc_ragdoll>().headmesh.Length)
					{
						corpse.GetComponent<sc_ragdoll>().headmesh[i].GetComponent<Renderer>().enabled = false;
						i++;
					}
				}
				if (this.gamecontrol != null && this.gamecontrol.GetComponent<sc_gamecontrol>().iamserver)
				{
					this.gamecontrol.GetComponent<sc_gamecontrol>().matchdata.GetComponent<sc_matchdata>().addzombiedeath();
				}
				// The stored knock-back is applied only when the head is intact.
				if (this.headlife > 0f)
				{
					corpse.GetComponent<Rigidbody>().AddForce(this.lastforce);
				}
				corpse.GetComponent<sc_ragdoll>().skin = this.skinnum;
				corpse.GetComponent<sc_ragdoll>().camisanum = this.camisanum;
				if (this.carryitem && this.gamecontrol != null)
				{
					// A carried item becomes a networked pickup chosen at random from itemtosell.
					// This peer sends its position updates, and it decays with decaytime 30000.
					int sellIndex = UnityEngine.Random.Range(0, this.gamecontrol.GetComponent<sc_gamecontrol>().itemtosell.Length);
					int item = this.gamecontrol.GetComponent<sc_gamecontrol>().itemtosell[sellIndex];
					Transform droppedItem = (Transform)Network.Instantiate(this.matchcontrol.GetComponent<sc_matchcontroller>().grounditens[item], base.transform.position, base.transform.rotation, 5);
					droppedItem.GetComponent<sc_updateposition>().enabled = false;
					droppedItem.GetComponent<sc_sendpositionupdate>().enabled = true;
					if (droppedItem.GetComponent<sc_gunscript>() != null)
					{
						droppedItem.GetComponent<sc_canbetaken>().quant = droppedItem.GetComponent<sc_gunscript>().maxammo;
					}
					droppedItem.GetComponent<sc_canbetaken>().decay = true;
					droppedItem.GetComponent<sc_canbetaken>().decaytime = 30000f;
				}
				if (this.headlife <= 0f)
				{
					// Buffered so every peer, including later ones, replaces its copy with a
					// matching ragdoll.
					base.GetComponent<NetworkView>().RPC("killme", RPCMode.OthersBuffered, new object[]
					{
						Vector3.zero,
						true
					});
				}
				else
				{
					base.GetComponent<NetworkView>().RPC("killme", RPCMode.OthersBuffered, new object[]
					{
						this.lastforce,
						false
					});
				}
				// Destruction takes effect at the end of the frame, so the rest of this LateUpdate
				// still runs.
				UnityEngine.Object.Destroy(base.gameObject);
			}
			// A push is consumed here even when it is ignored, as it is while spawning or falling.
			if (this.needtopush)
			{
				UnityEngine.Debug.Log("Push");
				if (this.state != 0 && this.state != -1)
				{
					this.state = 4;
					this.stun_now = this.needtostun;
					this.animationcont = 0f;
					this.animador.GetComponent<Animation>().Rewind(this.stun_anim[this.stun_now]);
					this.animador.GetComponent<Animation>().CrossFade(this.stun_anim[this.stun_now], 0.2f);
					base.GetComponent<NetworkView>().RPC("fadeanim", RPCMode.Others, new object[]
					{
						this.stun_anim[this.stun_now],
						0.2f,
						this.animador.GetComponent<Animation>()[this.stun_anim[this.stun_now]].speed
					});
					this.cur_anim = this.stun_anim[this.stun_now];
				}
				this.needtopush = false;
			}
			// The knock-back decays each frame (it was multiplied by 1.5 and grew without bound).
			this.lastforce /= 1.5f;
		}
		if (this.isalive && this.senddata)
		{
			// With sendrate 10 the counter passes 1000 after 0.1 seconds, giving about ten updates
			// per second.
			this.dataconter += 1000f * this.sendrate * Time.deltaTime;
			if (this.dataconter > 1000f)
			{
				// Yaw is truncated to whole degrees before sending.
				int yaw = (int)base.transform.eulerAngles.y;
				// The counter resets only after a send, so while disconnected it keeps growing and
				// an update goes out on the first connected frame.
				if (Network.peerType != global::NetworkPeerType.Disconnected && Network.peerType != global::NetworkPeerType.Connecting)
				{
					base.GetComponent<NetworkView>().RPC("setzumbistuff", RPCMode.Others, new object[]
					{
						yaw,
						base.transform.position
					});
					this.dataconter = 0f;
				}
			}
		}
	}

    /// <summary>
    /// Casts 1 unit along FontCheckGameObject's forward from the zombie's own position against all
    /// layers. When something is there and the random wait has passed, it adds an upward force.
    /// </summary>
    private void FrontObstacleChecker()
    {
        Vector3 fwd = FontCheckGameObject.transform.TransformDirection(Vector3.forward);
        bool IsObstacleThere = Physics.Raycast(transform.position, fwd, 1.0f);

        if (IsObstacleThere
            && (Time.time >= jumpTemp + jumpTime))
        {
            this.GetComponent<Rigidbody>().AddForce(Vector3.up);
            // The next wait is a whole number of tenths below JumpRate / 10: with 20 it is 0 to
            // 1.9 seconds.
            jumpTime = UnityEngine.Random.Range(0, JumpRate) * 0.1f;
            jumpTemp = Time.time;
        }
    }

	[RPC]
	public void playzombiesound(int source, int id)
	{
		// Indices come from other peers, so out-of-range sources or clips are dropped.
		if (source < 0 || source >= this.soundsources.Length || id < 0 || id >= this.sounds.Length)
		{
			return;
		}
		this.soundsources[source].clip = this.sounds[id];
		this.soundsources[source].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		this.soundsources[source].Play();
	}

	[RPC]
	public void setkillerid(int id)
	{
		this.killerid = id;
	}

	[RPC]
	public void forcar(Vector3 dir)
	{
		// Pushes add up; with the per-frame division in LateUpdate, 300 falls to 200 and then to
		// about 133 over the next frames.
		this.lastforce += dir;
	}

	[RPC]
	public void setzumbistate()
	{
		this.state = 0;
	}

	[RPC]
	public void fadeanim(string anim_name, float time, float animspeed)
	{
		this.animador.GetComponent<Animation>()[anim_name].speed = animspeed;
		this.animador.GetComponent<Animation>().CrossFade(anim_name, time);
	}

	[RPC]
	public void playanim(string anim_name, float animspeed)
	{
		this.animador.GetComponent<Animation>().Rewind(anim_name);
		this.animador.GetComponent<Animation>()[anim_name].speed = animspeed;
		this.animador.GetComponent<Animation>().Play(anim_name);
	}

	[RPC]
	public void killme(Vector3 deathdir, bool blowhead)
	{
		Transform corpse = (Transform)UnityEngine.Object.Instantiate(this.ragdoll, base.transform.position, base.transform.rotation);
		if (this.gamecontrol != null && this.gamecontrol.GetComponent<sc_gamecontrol>().iamserver)
		{
			this.gamecontrol.GetComponent<sc_gamecontrol>().matchdata.GetComponent<sc_matchdata>().addzombiedeath();
		}
		corpse.GetComponent<sc_ragdoll>().skin = this.skinnum;
		corpse.GetComponent<sc_ragdoll>().camisanum = this.camisanum;
		int i = 0;
		while (i < this.parts.Length)
		{
			corpse.GetComponent<sc_ragdoll>().parts[i].position = this.parts[i].position;
			corpse.GetComponent<sc_ragdoll>().parts[i].eulerAngles = this.parts[i].eulerAngles;
			i++;
		}
		if (blowhead)
		{
			UnityEngine.Object.Instantiate(this.headblowpart, corpse.GetComponent<sc_ragdoll>().headpos.position, corpse.GetComponent<sc_ragdoll>().headpos.rotation);
			i = 0;
			while (i < corpse.GetComponent<sc_ragdoll>().headmesh.Length)
			{
				corpse.GetComponent<sc_ragdoll>().headmesh[i].GetComponent<Renderer>().enabled = false;
				i++;
			}
			corpse.GetComponent<sc_ragdoll>().bloodfont.emissionRate = 500f;
		}
		corpse.GetComponent<Rigidbody>().AddForce(deathdir);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
