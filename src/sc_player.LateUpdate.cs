/*
 * Runs the locally controlled player once per frame, after animation. It first applies slow
 * motion, stun jitter, bleeding and a ground probe. It then steps a leg state machine (legstate)
 * that chooses movement, jumps, ledge grabs, vaults, rolls and ladder climbing, followed by an arm
 * state machine (armstate) that handles aiming, firing, reloading, melee, throwing, consuming,
 * item switching and hand interactions. The two machines share movimento, vy, headang and the
 * animationcont timer, and each sets the other's state (sprint and grabs set armstate, ladders and
 * revive set legstate), so their order decides the frame in which a transition takes effect. Most
 * leg and chest animation changes are mirrored to peers through fadeleganim or fadearmanim RPCs.
 * Afterwards it sways the camera, writes movimento into the Rigidbody velocity, broadcasts
 * position periodically, spawns a dead body when health reaches zero and alerts nearby zombies to
 * noise.
 */
using UnityEngine;
using System.Net.Sockets;
public partial class sc_player : MonoBehaviour
{	public void LateUpdate()
	{
		// While slowtime is set, the global time scale follows sloweffect and the physics step
		// shrinks with it. With sloweffect 0.25, fixedDeltaTime becomes 0.005, so game time
		// advances 0.25 s per real second in 50 physics steps. That is the same number of steps
		// per real second as at full speed, where the step is 0.02 s.
		if(slowtime)
		{
			Time.timeScale = sloweffect;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		// cheat_on refills the sprint bar, health and sec_life to 100 at the start of every frame.
		// 100 is the ceiling the clamps below use for each of these, so the values can still drop
		// within the frame but start full again on the next one.
		if(cheat_on)
		{
			sprintbar = 100;
			GetComponent<sc_life>().quantia = 100;
			sec_life = 100;
		}
		// Scratch locals, reset every frame. a is the shared loop index and uau the last spawned
		// Transform. hit and mask are reused by every physics query, so each raycast overwrites
		// the previous hit and each block sets mask before it casts. doit, in1 and in2 are general
		// flags and ints whose meaning changes from block to block.
		int a = 0;
		Transform uau = null;//temporario
		RaycastHit hit = new RaycastHit();
		LayerMask mask = new LayerMask();
		bool doit = false;
		bool hasfreeslot = false;
		int in1 = 0;
		int in2 = 0;
		// movimento is rebuilt every frame in the body's local axes (x strafe, z forward) by
		// whichever leg state runs. Near the end it gets vy, is turned into world space and is
		// written to the Rigidbody, so a state that sets nothing leaves the player with no
		// horizontal velocity.
		movimento = Vector3.zero;
		//zerar alguns valores
		float angle = 0;
		Vector3 newpos = Vector3.zero;
		Vector2 v2 = Vector2.zero;
		// stuntef decays exponentially toward zero: at 60 fps each frame keeps about 1 - 5/60,
		// roughly 92 percent, of the value. A stun of 4 falls below the 0.05 snap threshold after
		// about 50 frames (0.85 s), and is then forced to exactly 0.
		stuntef = Mathf.Lerp(stuntef, 0, 5 * Time.deltaTime);
		if(stuntef < 0.05f)
		{
			stuntef = 0;
		}
		// The jitter is applied at most once per frame, and only after more than 0.03 s have built
		// up, so its rate does not rise with frame rate. Each time, it nudges head pitch and body
		// yaw by independent random amounts within plus or minus stuntef.
		stuntefcont += Time.deltaTime;
		if(stuntefcont > 0.03f)
		{
			headang = headang + Random.Range(-stuntef,stuntef);
			transform.Rotate(Vector3.up * Random.Range(-stuntef,stuntef));
			stuntefcont = 0;
		}
		// hitM_conter falls by 5 per second and is clamped at 0, so a value of 1 clears in 0.2 s.
		if(hitM_conter > 0)
		{
			hitM_conter -= Time.deltaTime * 5;
			if(hitM_conter < 0)
			{
				hitM_conter = 0;
			}
		}
		// Ambient light follows timecontroler.timecoef linearly: coef 0 gives intensity 0.1 and
		// range 30, and coef 1 gives intensity 0.2 and range 280. The same coefficient goes to
		// sc_viewdist when that component exists, and it scales exposure near the end of this
		// method.
		luminassao.GetComponent<Light>().intensity = 0.1f + (timecontroler.timecoef * 0.1f);
		luminassao.GetComponent<Light>().range = 30f + (timecontroler.timecoef * 250);
		if(GetComponent<sc_viewdist>() != null)
		{
			GetComponent<sc_viewdist>().coef = timecontroler.timecoef;
		}
		// While bleeding is positive, red_a ramps up by 2 per second and wraps so it stays in [0,
		// 2). Health drains by bleeding per second, and bleedingconter counts down the remaining
		// seconds. When the countdown runs out, bleeding is cleared, and the buffered RPC lets
		// every peer, including ones that join later, see that it stopped.
		if(bleeding > 0)
		{
			red_a += 2 * Time.deltaTime;
			if(red_a > 2)
			{
				red_a -= 2;
			}
			GetComponent<sc_life>().quantia -= bleeding * Time.deltaTime;
			bleedingconter -= Time.deltaTime;
			if(bleedingconter <= 0)
			{
				bleeding = 0;
				GetComponent<NetworkView>().RPC("setbleeding",RPCMode.AllBuffered,false);
			}
		}
		// The ground probe casts 1.35 units straight down from the pivot, and isgrounded feeds the
		// landing, falling and slope logic below. step_normal is refreshed only while grounded, so
		// in the air it keeps the last ground normal.
		mask = 256;
		isgrounded = Physics.Raycast(transform.position,-Vector3.up,out hit,1.35f,mask);
		if(isgrounded)
		{
			step_normal = hit.normal;
		}
		//corrige posicao do pe
		if(cam.parent != null)
		{
			// Eases the camera grandparent's local x toward eyey at rate 10. This x axis carries
			// eye height here: eyey is raised while zoomed and set back to start_eyey when zoom
			// ends.
			newpos = cam.parent.parent.localPosition;
			newpos.x = Mathf.Lerp(cam.parent.parent.localPosition.x, eyey, 10 * Time.deltaTime);//corrige altura dos olhos
			cam.parent.parent.localPosition = newpos;//pra encaixar no headbob
		}
		else
		{
			// With no camera parent, the position broadcast near the end of this method is
			// switched off. Nothing in this method turns senddata back on.
			senddata = false;
		}
		// A shot switches the muzzle flash light on with flashconter at 100. Draining 5000 per
		// second turns it off after about 0.02 s, or on the next frame when the frame rate is low.
		if(flash.GetComponent<Light>().enabled)
		{
			flashconter -= 5000 * Time.deltaTime;
			if(flashconter <= 0)
			{
				flash.GetComponent<Light>().enabled = false;
			}
		}
		//estado da perna
		if(legstate == 0)//no ar
		{
			// Airborne state. Noise is zero, and horizontal control is walk or sprint speed scaled
			// by jumpmovement. Sprinting in the air needs the Sprint axis pressed and at least
			// mintosrpint in the bar, and it drains the bar just as on the ground.
			barulho = 0;
			if(controled)
			{
				if((Input.GetAxis("Sprint") <= 0) || (sprintbar < mintosrpint))
				{
					movimento.z = Input.GetAxis("Vertical") * walkspeed * jumpmovement;
				}
				else
				{
					movimento.z = Input.GetAxis("Sprint") * sprintspeed * jumpmovement;
					sprintbar -= Input.GetAxis("Sprint") * sprintdecay * Time.deltaTime;
				}
				movimento.x = Input.GetAxis("Horizontal") * walkspeed * jumpmovement;
			}
			// While rising, a 1.3-unit ray upward detects a ceiling. Setting vy slightly negative
			// ends the ascent at once instead of letting gravity slow it down.
			if(vy > 0)//subindo
			{
				mask = 256;
				if(Physics.Raycast(transform.position,Vector3.up,out hit,1.3f,mask))
				{
					vy = -0.01f;
				}
			}
			// doit records whether the player was rising before this frame's gravity step. The
			// frame in which vy crosses from non-negative to negative is the apex: there startjump
			// stores the height used for fall damage, and the fall animation starts. vy is clamped
			// at -16 as a terminal speed.
			doit = (vy >= 0);
			vy = vy - grav * Time.deltaTime;
			if(vy <= -16) vy = -16;
			if(doit && vy < 0)//comecou a cair
			{
				startjump = transform.position.y;
				legs.GetComponent<Animation>().CrossFade("fall",0.2f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.2f,legs.GetComponent<Animation>()["fall"].speed);
			}
			// Double or wall jump. It is allowed only once vy has dropped below half of jumpspeed,
			// while act_dj is armed and Jump was pressed this frame. Three short rays at hip
			// height look left, right and forward, in that order, so a forward wall overrides a
			// right wall, which overrides a left one. With no wall, in1 stays -1, nothing happens
			// and act_dj stays armed for another try.
			if((vy < (jumpspeed/2)) && act_dj && Input.GetButtonDown("Jump"))//double jump
			{
				in1 = -1;//nada
				mask = 256;//cast
				if(Physics.Raycast(transform.position -(Vector3.up*0.75f),-transform.right,out hit,0.75f,mask))//pra esquerda
				{
					in1 = 0;//wall jump da direita
				}
				if(Physics.Raycast(transform.position-(Vector3.up*0.75f),transform.right,out hit,0.75f,mask))//direita
				{
					in1 = 2;//wall jump da esquerda
				}
				if(Physics.Raycast(transform.position-(Vector3.up*0.75f),transform.forward,out hit,0.65f,mask))//frente
				{
					in1 = 1;//wall jump da frente
				}
				// in1 indexes walljumpstr: 0 for a wall on the left, 2 for the right, 1 ahead. The
				// jump gives 1.3 times jumpspeed and disarms act_dj until a ground jump or ladder
				// jump arms it again.
				if(in1 >= 0)
				{
					vy = jumpspeed*1.3f;
					legs.GetComponent<Animation>().CrossFade(walljumpstr[in1],0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,walljumpstr[in1],0.2f,legs.GetComponent<Animation>()[walljumpstr[in1]].speed);
					act_dj = false;
				}
			}
			// A ledge grab in the air needs skill[0], Interact held, and arms idle or in
			// hand-interaction states 0, 6 or 7. It also needs interacttype below zero, meaning
			// the camera probe found nothing to interact with this frame.
			if(skill[0] && Input.GetButton("Interact"))//vault
			{
				if(armstate == 0 || armstate == 6 || armstate == 7)//pode fazer alguma coisa com a mao?
				{
					if(interacttype < 0)//nao tem nada na mao
					{
						// Three forward rays at +0.45, 0 and -0.45 around the pivot look for a
						// wall within 0.7, and any hit starts the ledge test. hit keeps the result
						// of the last ray cast.
						mask = 256;//cast
						doit = false;
						if(Physics.Raycast(transform.position+(Vector3.up*0.45f),transform.forward,out hit,0.7f,mask))
						{
							doit = true;
						}
						if(Physics.Raycast(transform.position,transform.forward,out hit,0.7f,mask))
						{
							doit = true;
						}
						if(Physics.Raycast(transform.position-(Vector3.up*0.45f),transform.forward,out hit,0.7f,mask))
						{
							doit = true;
						}
						if(doit)
						{
							// The wall normal is flattened and negated, so
							// LookRotation(grabnormal) in the grab states turns the body to face
							// the wall.
							grabnormal = hit.normal;
							grabnormal.y = 0;
							grabnormal = -grabnormal;//vira pra parede
							// A ledge needs free space above the wall. A thin sphere cast forward
							// at +0.92 must miss, and a sphere cast downward from +1.03, 0.65
							// ahead, must land on a top surface within 1.6. The hit.distance of
							// that downward cast picks the kind of grab.
							if(!Physics.SphereCast(transform.position+(Vector3.up * 0.92f),0.1f,transform.forward,out hit,0.65f,mask) 
							&& 
							Physics.SphereCast(transform.position+(Vector3.up * 1.03f)+(transform.forward * 0.65f),0.1f,-Vector3.up,out hit,1.6f,mask))//ponto de agarrar?
							{
								grabpos = transform.position;
								// canspin false stops mouse yaw while hanging. Each path from the
								// grab, climb and vault states back to the air state sets it true
								// again.
								canspin = false;
								// The ledge top is at pivot + 1.03 - distance. Above 0.55 the top
								// is low enough to pull up: grabpos.y = top + 0.47 and the state
								// is 13, so a distance of 0.8 puts the top at pivot +0.23 and
								// grabpos at +0.70. Otherwise the player hangs at top - 0.9 in
								// state 12: a distance of 0.3 puts the top at +0.73 and grabpos at
								// -0.17.
								if(hit.distance > 0.55f)//bom engache
								{
									//pra cima
									grabpos.y = hit.point.y + 0.47f;
									legstate = 13;
									legs.GetComponent<Animation>().CrossFade("leg_goodgrab",0.2f);
									GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"leg_goodgrab",0.2f,legs.GetComponent<Animation>()["leg_goodgrab"].speed);
									armstate = 17;
									chest.GetComponent<Animation>().CrossFade("goodgrab",0.2f);
									GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"goodgrab",0.2f,chest.GetComponent<Animation>()["goodgrab"].speed);
									// armrottype 1 makes only the head follow headang, so the arms
									// keep their animated pose.
									armrottype = 1;
								}
								else//engache ruim
								{
									//pra baixo
									grabpos.y = hit.point.y - 2.4f + 1.5f;
									legstate = 12;
									legs.GetComponent<Animation>().CrossFade("leg_badgrab",0.2f);
									GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"leg_badgrab",0.2f,legs.GetComponent<Animation>()["leg_badgrab"].speed);
									armstate = 17;
									chest.GetComponent<Animation>().CrossFade("badgrab",0.2f);
									GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"badgrab",0.2f,chest.GetComponent<Animation>()["badgrab"].speed);
									armrottype = 1;
								}
								// Zeroing vy stops the fall while the grab states hold the body at
								// grabpos.
								vy = 0;//interrompe queda
							}
						}
					}
				}
			}
			// Landing. Fall distance is measured from startjump, the height recorded at the apex.
			// Beyond 4.6 units, health loses 10 and sec_life 5 per extra unit, and holding
			// LeftControl with skill[0] halves both. Example: a 6.6-unit fall costs 20 and 10, or
			// 10 and 5 when rolling.
			if(isgrounded && vy < 0)//chao
			{
				float falldist = 0;
				falldist = startjump - transform.position.y;
				if(falldist > 4.6)
				{
					spillblood();
					if(skill[0] && Input.GetKey(KeyCode.LeftControl))
					{
						GetComponent<sc_life>().quantia -= (falldist - 4.6f) * 5;
						sec_life -= (falldist - 4.6f) * 2.5f;
					}
					else
					{
						GetComponent<sc_life>().quantia -= (falldist - 4.6f) * 10;
						sec_life -= (falldist - 4.6f) * 5;
					}
				}
				// Recomputes the same value. A roll needs skill[0], LeftControl, a fall of more
				// than 0.5 and idle arms, and it locks the arms in state 17 with head-only
				// rotation until the roll ends. Any other landing goes to standing.
				falldist = startjump - transform.position.y;
				if(skill[0] && Input.GetKey(KeyCode.LeftControl) && falldist > 0.5f && armstate == 0)
				{
					legstate = 11;
					animationcont = 0;//roll
					legs.GetComponent<Animation>().CrossFade("roll", 0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"roll",0.2f,legs.GetComponent<Animation>()["roll"].speed);
					armstate = 17;
					chest.GetComponent<Animation>().CrossFade("armroll",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"armroll",0.2f,chest.GetComponent<Animation>()["armroll"].speed);
					armrottype = 1;
					vy = 0;//interrompe queda
				}
				else
				{
					legstate = 1;
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);//standing no chao
				}
				// vy is zeroed on every landing, and the footstep clip (sounds[3] on source 1)
				// plays here and on other peers.
				vy = 0;
				soundsources[1].clip = sounds[3];
				soundsources[1].Play();
				GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
			}
		}
		// armstate 1 is the sprinting arm pose. Once the legs leave sprint (state 6) for any
		// reason, the arms are freed to idle.
		if(armstate == 1 && legstate != 6)
		{
			armstate = 0;
		}
		// Bad grab: the body turns to face the wall and eases toward grabpos at rate 15. The only
		// exit in this state is pulling back, which drops into the air state; this state offers no
		// climb.
		if(legstate == 12)//agarre ruim
		{
			transform.rotation = Quaternion.LookRotation(grabnormal,Vector3.up);
			transform.position = Vector3.Lerp(transform.position,grabpos,15*Time.deltaTime);
			if(Input.GetAxis("Vertical") < 0)
			{
				armstate = 0;
				// Restores the arm pose: with an item in the slot, animateinoptions picks the
				// pose, otherwise the empty-hands idle plays. The same pair recurs at many exits
				// below that hand the arms back.
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				// Back to the air state with vy 0, so the fall starts from rest. On the next frame
				// the air state sees vy cross from 0 to negative and resets startjump to the
				// current height.
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("fall",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.3f,legs.GetComponent<Animation>()["fall"].speed);
				vy = 0;//interrompe queda
				canspin = true;
				armrottype = 0;
			}
		}
		// Good grab, with the same wall alignment as the bad grab. Pushing forward starts the
		// climb only once the body is within 0.1 of grabpos, so the Lerp must have nearly settled.
		// Pulling back drops off.
		if(legstate == 13)//agarre bom
		{
			transform.rotation = Quaternion.LookRotation(grabnormal,Vector3.up);
			transform.position = Vector3.Lerp(transform.position,grabpos,15*Time.deltaTime);
			if(Input.GetAxis("Vertical") > 0 && Vector3.Distance(transform.position,grabpos) < 0.1f)
			{
				legstate = 14;
				animationcont = 0;
				legs.GetComponent<Animation>().CrossFade("goodclimb",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"goodclimb",0.3f,legs.GetComponent<Animation>()["goodclimb"].speed);
				chest.GetComponent<Animation>().CrossFade("armgoodclimb",0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"armgoodclimb",0.2f,chest.GetComponent<Animation>()["armgoodclimb"].speed);
				vy = 0;//interrompe queda
			}
			if(Input.GetAxis("Vertical") < 0)
			{
				armstate = 0;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("fall",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.3f,legs.GetComponent<Animation>()["fall"].speed);
				vy = 0;//interrompe queda
				canspin = true;
				armrottype = 0;
			}
		}
		// Climb up, with animationcont counting seconds. For the first 0.35 s the body rises 2 per
		// second (0.7 units in total), while the forward push falls linearly from 4 to 0 (2 at t =
		// 0.5). The climb ends at 1 s in the air state, and landing detection takes over from
		// there.
		if(legstate == 14)//subindo
		{
			animationcont += (1 * Time.deltaTime);//anim
			if(animationcont < 0.35f)//correçao de altura inicial
			{
				transform.Translate(Vector3.up * 2 * Time.deltaTime);
			}
			movimento.z = 4 * (1 - animationcont);//empurra pra frente
			if(animationcont >= 1f)
			{
				armstate = 0;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("fall",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.3f,legs.GetComponent<Animation>()["fall"].speed);
				vy = 0;//interrompe queda
				canspin = true;
				armrottype = 0;
			}
		}
		// Vault. Vertical speed is vault_speed * (0.5 - t): upward in the first half second and
		// downward in the second, so the net height change over 1 s is close to zero. The peak is
		// vault_speed/8 above the start, so vault_speed 5 rises 0.625. Forward speed grows from 3
		// to 6.
		if(legstate == 15)//vault
		{
			animationcont += (1 * Time.deltaTime);//anim
			transform.Translate(Vector3.up * vault_speed * (0.5f - animationcont) * Time.deltaTime);
			movimento.z = 3 + (3  * animationcont);//empurra pra frente
			if(animationcont >= 1f)
			{
				armstate = 0;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("fall",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.3f,legs.GetComponent<Animation>()["fall"].speed);
				vy = 0;//interrompe queda
				canspin = true;
				armrottype = 0;
				// Pairs with the setcol(false) at the start of the vault, again both locally and
				// on other peers.
				setcol(true);
				GetComponent<NetworkView>().RPC("setcol",RPCMode.Others,true);
			}
		}
		// Roll: a fixed forward speed of 4 for 1.3 s. After it, the player stays crouched in the
		// standing state, with the arms in wait state 11 for 250 ms before returning to idle.
		if(legstate == 11)//rolando
		{
			movimento.z = 4;
			animationcont += (1 * Time.deltaTime);//anim
			if(animationcont > 1.3f)
			{
				legstate = 1;
				crouching = true;
				legs.GetComponent<Animation>().CrossFade("crouch_idle",0.3f);//crouchidle
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.3f,legs.GetComponent<Animation>()["crouch_idle"].speed);
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				armrottype = 0;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
			// The roll carries its own gravity, so rolling off an edge still falls. The leg state
			// stays 11, and a landing here applies full fall damage without the roll reduction.
			if(!isgrounded)//queda
			{
				doit = (vy >= 0);
				vy = vy - grav * Time.deltaTime;
				if(vy <= -16) vy = -16;
				if(doit && vy < 0)//comecou a cair
				{
					startjump = transform.position.y;
				}
			}
			if(isgrounded && vy < 0)//chao
			{
				float rollfalldist = 0;
				rollfalldist = startjump - transform.position.y;
				if(rollfalldist > 4.6)
				{
					spillblood();
					GetComponent<sc_life>().quantia -= (rollfalldist - 4.6f) * 10;
					sec_life -= (rollfalldist - 4.6f) * 5;
				}
				vy = 0;
			}
		}
		// Standing: full sprint regeneration, clamped at 100, and crouch follows LeftControl being
		// held. Vertical input takes priority, so sideways states are chosen only when Vertical is
		// exactly 0. The sprint check comes last, so when its conditions hold it overrides a walk
		// state chosen above in the same frame.
		if(legstate == 1)//standing
		{
			barulho = 0;//silencioso
			sprintbar += sprintregen * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			vy = 0;
			if(controled)
			{
				if(!crouching)//agaixar
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("crouch_idle",0.3f);
						crouching = true;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.3f,legs.GetComponent<Animation>()["crouch_idle"].speed);
					}
				}
				else
				{
					if(!Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("standing",0.3f);
						crouching = false;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.3f,legs.GetComponent<Animation>()["standing"].speed);
					}
				}
				//controle
				if(Input.GetAxis("Vertical") > 0)//andar pra frente
				{
					legstate = 2;
					stepconter = 0;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walk", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walk",0.3f,legs.GetComponent<Animation>()["walk"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_forward", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_forward",0.3f,legs.GetComponent<Animation>()["crouch_forward"].speed);
					}
				}
				if(Input.GetAxis("Vertical") < 0)//andar pra tras
				{
					legstate = 3;
					stepconter = 0;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walkback", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkback",0.3f,legs.GetComponent<Animation>()["walkback"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_back", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_back",0.3f,legs.GetComponent<Animation>()["crouch_back"].speed);
					}
				}
				if(Input.GetAxis("Vertical") == 0)
				{
					if(Input.GetAxis("Horizontal") < 0)//andar pra esquerda
					{
						legstate = 4;
						stepconter = 0;
						if(!crouching)//nao ta agachado
						{
							legs.GetComponent<Animation>().CrossFade("walkleft", 0.3f);//walkback tras
							GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.3f,legs.GetComponent<Animation>()["walkleft"].speed);
						}
						else
						{
							legs.GetComponent<Animation>().CrossFade("crouch_left", 0.3f);//walkback tras
							GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_left",0.3f,legs.GetComponent<Animation>()["crouch_left"].speed);
						}
					}
					if(Input.GetAxis("Horizontal") > 0)//andar pra direita
					{
						legstate = 5;
						stepconter = 0;
						if(!crouching)//nao ta agachado
						{
							legs.GetComponent<Animation>().CrossFade("walkleft", 0.3f);//walkback tras
							GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.3f,legs.GetComponent<Animation>()["walkleft"].speed);
						}
						else
						{
							legs.GetComponent<Animation>().CrossFade("crouch_right", 0.3f);//walkback tras
							GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_right",0.3f,legs.GetComponent<Animation>()["crouch_right"].speed);
						}
					}
				}
				// Sprint needs the Sprint axis, idle arms (0) and at least mintosrpint in the bar.
				// It puts the arms into the sprint pose, state 1.
				if(Input.GetAxis("Sprint") > 0 && armstate == 0 && sprintbar >= mintosrpint)//sprint
				{
					legstate = 6;
					stepconter = 0;
					legs.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"sprint",0.3f,legs.GetComponent<Animation>()["sprint"].speed);//sprint frente
					armstate = 1;
					chest.GetComponent<Animation>().CrossFade("sprint",0.3f);//sprint frete definitivo
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"sprint",0.3f,chest.GetComponent<Animation>()["sprint"].speed);
				}
			}
		}
		// walkmulti halves walking speed and footstep rate while crouched.
		if(crouching)
		{
			walkmulti = 0.5f;
		}
		else
		{
			walkmulti = 1;
		}
		// Walking forward: noise is walknoise when upright and zero when crouched, and the bar
		// regenerates at a third of the standing rate. Changing crouch swaps the animation without
		// leaving the state.
		if(legstate == 2)//walk
		{
			if(!crouching)
			{
				barulho = walknoise;
			}
			else
			{
				barulho = 0;
			}
			//decide fim do sprint
			sprintbar += (sprintregen * 0.33f) * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			vy = 0;
			if(controled)
			{
				if(!crouching)//agaixar
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("crouch_forward",0.3f);
						crouching = true;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_forward",0.3f,legs.GetComponent<Animation>()["crouch_forward"].speed);
					}
				}
				else
				{
					if(!Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("walk",0.3f);
						crouching = false;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walk",0.3f,legs.GetComponent<Animation>()["walk"].speed);
					}
				}
				//som de passos
				stepconter += (45 * walkspeed * walkmulti) * Time.deltaTime;//passos
				// Footsteps build up at 45 * walkspeed * walkmulti per second, and one plays every
				// 100. At walkspeed 4 upright that is 180 per second, about 1.8 steps per second,
				// and half that crouched. Subtracting 100 keeps the remainder.
				if(stepconter > 100)
				{
					soundsources[1].clip = sounds[3];
					soundsources[1].Play();
					GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
					stepconter -= 100;
				}
				//
				movimento.z = Input.GetAxis("Vertical") * walkmulti * walkspeed;
				movimento.x = Input.GetAxis("Horizontal") * walkmulti * walkspeed;
				// Releasing forward falls back to standing. If the stick is pulled back, the next
				// check switches straight to walkback in the same frame, so the standing animation
				// is replaced at once.
				if(Input.GetAxis("Vertical") <= 0)//pra de andar pra frente
				{
					legstate = 1;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
					}
				}
				if(Input.GetAxis("Vertical") < 0)//pra tras
				{
					legstate = 3;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walkback", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkback",0.3f,legs.GetComponent<Animation>()["walkback"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_back", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_back",0.3f,legs.GetComponent<Animation>()["crouch_back"].speed);
					}
				}
				if(Input.GetAxis("Sprint") > 0 && armstate == 0 && sprintbar >= mintosrpint)
				{
					legstate = 6;
					legs.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"sprint",0.3f,legs.GetComponent<Animation>()["sprint"].speed);
					armstate = 1;
					chest.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"sprint",0.3f,chest.GetComponent<Animation>()["sprint"].speed);
				}
			}
			else//caso nao tenha controle
			{
				// Without control the state falls back to standing or crouch idle, so movimento
				// stays zero.
				legstate = 1;
				if(!crouching)//nao ta agachado
				{
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//stading frente
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				}
				else
				{
					legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
				}
			}
		}
		// Walking back mirrors walking forward, with speed scaled by walkbackmulti. Footsteps
		// build up at 70 * walkbackmulti * walkmulti * walkspeed per second.
		if(legstate == 3)//walkback
		{
			if(!crouching)
			{
				barulho = walknoise;
			}
			else
			{
				barulho = 0;
			}
			//decide fim do sprint
			sprintbar += (sprintregen * 0.33f) * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			vy = 0;
			if(controled)
			{
				if(!crouching)//agaixar
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("crouch_back",0.3f);
						crouching = true;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_back",0.3f,legs.GetComponent<Animation>()["crouch_back"].speed);
					}
				}
				else
				{
					if(!Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("walkback",0.3f);
						crouching = false;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkback",0.3f,legs.GetComponent<Animation>()["walkback"].speed);
					}
				}
				//som de passos
				stepconter += (70 * walkbackmulti * walkmulti * walkspeed) * Time.deltaTime;//passos
				if(stepconter > 100)
				{
					soundsources[1].clip = sounds[3];
					soundsources[1].Play();
					GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
					stepconter -= 100;
				}
				//
				movimento.z = Input.GetAxis("Vertical") * walkmulti * walkspeed * walkbackmulti;
				movimento.x = Input.GetAxis("Horizontal") * walkmulti * walkspeed * walkbackmulti;
				// Vertical at or above zero returns to standing, and a forward push then moves
				// straight to walk within the same frame. Sprint is checked last and wins.
				if(Input.GetAxis("Vertical") >= 0)//pra de andar pra tras
				{
					legstate = 1;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouch_idle
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
					}
				}
				if(Input.GetAxis("Vertical") > 0)//pra frente
				{
					legstate = 2;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walk", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walk",0.3f,legs.GetComponent<Animation>()["walk"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_forward", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_forward",0.3f,legs.GetComponent<Animation>()["crouch_forward"].speed);
					}
				}
				if((Input.GetAxis("Sprint") > 0) && armstate == 0 && (sprintbar >= mintosrpint))//sprint
				{
					legstate = 6;
					legs.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"sprint",0.3f,legs.GetComponent<Animation>()["sprint"].speed);
					armstate = 1;
					chest.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"sprint",0.3f,chest.GetComponent<Animation>()["sprint"].speed);
				}
			}
			else
			{
				legstate = 1;
				if(!crouching)//nao ta agachado
				{
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				}
				else
				{
					legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
				}
			}
		}
		// Strafing left sets only movimento.x. Horizontal 0 stops, and right switches to state 5.
		// Any Vertical input overrides to forward or back, because those checks come later, and
		// sprint is checked last.
		if(legstate == 4)//walkleft
		{
			if(!crouching)
			{
				barulho = walknoise;
			}
			else
			{
				barulho = 0;
			}
			//decide fim do sprint
			sprintbar += (sprintregen * 0.33f) * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			vy = 0;
			if(controled)
			{
				if(!crouching)//agaixar
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("crouch_left",0.3f);
						crouching = true;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_left",0.3f,legs.GetComponent<Animation>()["crouch_left"].speed);
					}
				}
				else
				{
					if(!Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("walkleft",0.3f);
						crouching = false;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.3f,legs.GetComponent<Animation>()["walkleft"].speed);
					}
				}
				//som de passos
				stepconter += (45 * walkmulti * walkspeed) * Time.deltaTime;//passos
				if(stepconter > 100)
				{
					soundsources[1].clip = sounds[3];
					soundsources[1].Play();
					GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
					stepconter -= 100;
				}
				//
				movimento.x = Input.GetAxis("Horizontal") * walkmulti * walkspeed;
				if(Input.GetAxis("Horizontal") == 0)//pra de andar pra esquerda
				{
					legstate = 1;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouch idle
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
					}
				}
				if(Input.GetAxis("Horizontal") > 0)//pra direita
				{
					legstate = 5;
					legs.GetComponent<Animation>().CrossFade("walkleft", 0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.2f,legs.GetComponent<Animation>()["walkleft"].speed);//walkbackleft
				}
				if(Input.GetAxis("Vertical") > 0)//pra frente
				{
					legstate = 2;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walk", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walk",0.3f,legs.GetComponent<Animation>()["walk"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_forward", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_forward",0.3f,legs.GetComponent<Animation>()["crouch_forward"].speed);
					}
				}
				if(Input.GetAxis("Vertical") < 0)//pra tras
				{
					legstate = 3;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walkback", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkback",0.3f,legs.GetComponent<Animation>()["walkback"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_back", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_back",0.3f,legs.GetComponent<Animation>()["crouch_back"].speed);
					}
				}
				if(Input.GetAxis("Sprint") > 0 && armstate == 0 && sprintbar >= mintosrpint)
				{
					legstate = 6;
					legs.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"sprint",0.3f,legs.GetComponent<Animation>()["sprint"].speed);
					armstate = 1;
					chest.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"sprint",0.3f,chest.GetComponent<Animation>()["sprint"].speed);
				}
			}
			else
			{
				legstate = 1;
				if(!crouching)//nao ta agachado
				{
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				}
				else
				{
					legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
				}
			}
		}
		// Strafing right mirrors strafing left, with the two Horizontal directions swapped.
		if(legstate == 5)//walkright
		{
			if(!crouching)
			{
				barulho = walknoise;
			}
			else
			{
				barulho = 0;
			}
			//decide fim do sprint
			sprintbar += (sprintregen * 0.33f) * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			vy = 0;
			if(controled)
			{
				if(!crouching)//agaixar
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("crouch_right",0.3f);
						crouching = true;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_right",0.3f,legs.GetComponent<Animation>()["crouch_right"].speed);
					}
				}
				else
				{
					if(!Input.GetKey(KeyCode.LeftControl))
					{
						legs.GetComponent<Animation>().CrossFade("walkleft",0.3f);
						crouching = false;
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.3f,legs.GetComponent<Animation>()["walkleft"].speed);
					}
				}
				//som de passos
				stepconter += (45 * walkmulti * walkspeed) * Time.deltaTime;//passos
				if(stepconter > 100)
				{
					soundsources[1].clip = sounds[3];
					soundsources[1].Play();
					GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
					stepconter -= 100;
				}
				//
				movimento.x = Input.GetAxis("Horizontal") * walkmulti * walkspeed;
				if(Input.GetAxis("Horizontal") == 0)//pra de andar pra direita
				{
					legstate = 1;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
					}
				}
				if(Input.GetAxis("Horizontal") < 0)//pra esquerda
				{
					legstate = 4;
					legs.GetComponent<Animation>().CrossFade("walkleft", 0.2f);//walkbackleft
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkleft",0.2f,legs.GetComponent<Animation>()["walkleft"].speed);
				}
				if(Input.GetAxis("Vertical") > 0)//pra frente
				{
					legstate = 2;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walk", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walk",0.3f,legs.GetComponent<Animation>()["walk"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_forward", 0.3f);//walk frente
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_forward",0.3f,legs.GetComponent<Animation>()["crouch_forward"].speed);
					}
				}
				if(Input.GetAxis("Vertical") < 0)//pra tras
				{
					legstate = 3;
					if(!crouching)//nao ta agachado
					{
						legs.GetComponent<Animation>().CrossFade("walkback", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"walkback",0.3f,legs.GetComponent<Animation>()["walkback"].speed);
					}
					else
					{
						legs.GetComponent<Animation>().CrossFade("crouch_back", 0.3f);//walkback tras
						GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_back",0.3f,legs.GetComponent<Animation>()["crouch_back"].speed);
					}
				}
				if(Input.GetAxis("Sprint") > 0 && armstate == 0 && sprintbar >= mintosrpint)
				{
					legstate = 6;
					legs.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"sprint",0.3f,legs.GetComponent<Animation>()["sprint"].speed);
					armstate = 1;
					chest.GetComponent<Animation>().CrossFade("sprint",0.3f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"sprint",0.3f,chest.GetComponent<Animation>()["sprint"].speed);
				}
			}
			else
			{
				legstate = 1;
				if(!crouching)//nao ta agachado
				{
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				}
				else
				{
					legs.GetComponent<Animation>().CrossFade("crouch_idle", 0.2f);//crouchidle
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"crouch_idle",0.2f,legs.GetComponent<Animation>()["crouch_idle"].speed);
				}
			}
		}
		// real_crouching trails crouching: it turns on at once, and turns off only after 0.3 s of
		// not crouching, counted by crouch_cont. crouching itself is dropped in every leg state
		// other than standing and the four walks, such as air, sprint, roll or ladder.
		if(crouching)
		{
			real_crouching = true;
		}
		if(legstate != 1 && legstate != 2 && legstate != 3 && legstate != 4 && legstate != 5)
		{
			crouching = false;
		}
		if(crouching)
		{
			crouch_cont = 0;
		}
		else
		{
			if(real_crouching)
			{
				crouch_cont += (1 * Time.deltaTime);
				if(crouch_cont > 0.3f)
				{
					real_crouching = false;
				}
			}
		}
		//exposition
		if(crouching)
		{
			// spreadcoef halves weapon spread while crouched; the shot code multiplies the spread
			// angle by it.
			spreadcoef = 0.5f;//spread
		}
		else
		{
			spreadcoef = 1f;
		}
		// Exposure values drop while real_crouching, and because of the 0.3 s lag they stay low
		// briefly after standing up. They are sent to peers, and are then scaled again by the time
		// coefficient and by a belt light further down.
		if(real_crouching)
		{
			exposiback = 0;//exposi e back
			exposi = 0.3f;
		}
		else
		{
			exposiback = 1;
			exposi = 1;
		}
		// Sprint: noise is sprintnoise and footsteps build up at 30 * sprintspeed per second.
		// Forward speed follows the Sprint axis, and at full axis the bar drains sprintdecay per
		// second, clamped at 0. Strafing stays at walk speed.
		if(legstate == 6)//sprint
		{
			barulho = sprintnoise;
			vy = 0;
			if(controled)
			{
				stepconter += (30 * sprintspeed) * Time.deltaTime;//passos
				if(stepconter > 100)
				{
					soundsources[1].clip = sounds[3];
					soundsources[1].Play();
					GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,3,1);
					stepconter -= 100;
				}
				//
				movimento.z = Input.GetAxis("Sprint") * sprintspeed;
				sprintbar -= Input.GetAxis("Sprint") * sprintdecay * Time.deltaTime;
				if(sprintbar < 0)
				{
					sprintbar = 0;
				}
				movimento.x = Input.GetAxis("Horizontal") * walkspeed;
				// Sprint vault, using the same three wall rays as the air grab. Here the arms may
				// also be in state 17 or 1 (the sprint pose). The downward sphere is wider (0.2)
				// and longer (2.2), so it reaches lower obstacles. Only a distance above 0.4
				// starts a vault; a higher top does nothing here.
				if(skill[0] && Input.GetButton("Interact"))//slide
				{
					if(armstate == 0 || armstate == 6 || armstate == 7 || armstate == 17 || armstate == 1)//pode fazer alguma coisa com a mao?
					{
						if(interacttype < 0)//nao tem nada na mao
						{
							mask = 256;//cast
							doit = false;
							if(Physics.Raycast(transform.position+(Vector3.up*0.45f),transform.forward,out hit,0.7f,mask))
							{
								doit = true;
							}
							if(Physics.Raycast(transform.position,transform.forward,out hit,0.7f,mask))
							{
								doit = true;
							}
							if(Physics.Raycast(transform.position-(Vector3.up*0.45f),transform.forward,out hit,0.7f,mask))
							{
								doit = true;
							}
							if(doit)
							{
								grabnormal = hit.normal;
								grabnormal.y = 0;
								grabnormal = -grabnormal;//vira pra parede
								if(!Physics.SphereCast(transform.position+(Vector3.up * 0.92f),0.1f,transform.forward,out hit,0.65f,mask) 
								&& 
								Physics.SphereCast(transform.position+(Vector3.up * 1.03f)+(transform.forward * 0.65f),0.2f,-Vector3.up,out hit,2.2f,mask))//ponto de agarrar?
								{
									grabpos = transform.position;
									if(hit.distance > 0.4f)//bom engache
									{
										//velocidade do vault dependendo da distancia
										angle = hit.distance - 0.4f;
										// vault_speed maps the drop distance to a vertical speed:
										// a distance of 0.4 gives 8, 1.35 gives 5, and the 2.2
										// maximum gives about 2.3. A larger distance means a lower
										// obstacle top, which gets a gentler arc.
										angle = angle / 1.9f;
										angle = 1 - angle;
										vault_speed = 2 + (angle * 6);
										//
										canspin = false;
										//pra cima
										grabpos.y = hit.point.y + 0.47f;
										legstate = 15;
										legs.GetComponent<Animation>().CrossFade("leg_thiefvault",0.2f);
										GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"leg_thiefvault",0.2f,legs.GetComponent<Animation>()["leg_thiefvault"].speed);
										armstate = 17;
										chest.GetComponent<Animation>().CrossFade("arm_thiefvault",0.2f);
										GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"arm_thiefvault",0.2f,chest.GetComponent<Animation>()["arm_thiefvault"].speed);
										armrottype = 1;
										vy = 0;//interrompe queda
										// Collision is switched off through setcol, on this and
										// other peers, for the length of the vault. animationcont
										// restarts so that state 15 measures from 0.
										setcol(false);
										GetComponent<NetworkView>().RPC("setcol",RPCMode.Others,false);
										animationcont = 0;//zera o contador;
									}
								}
							}
						}
					}
				}
				// Releasing Sprint or emptying the bar returns to standing, and the arms go
				// through the 250 ms wait and then to idle.
				if(Input.GetAxis("Sprint") <= 0 || sprintbar <= 0)
				{
					legstate = 1;
					legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing frente
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);//standing no chao
					armstate = 11;
					animationcont = 0;
					futurearmstate = 0;
					waitingtime = 250;
					if(item[itemselected] >= 0)
					{
						animateinoptions();
					}
					else
					{
						chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
					}
				}
			}
			else
			{
				// Losing control mid-sprint stops at once. With an item held, the arms keep
				// armstate 1 here; the armstate 1 check near the top of the next frame releases
				// them, because the legs are no longer in sprint.
				legstate = 1;
				legs.GetComponent<Animation>().CrossFade("standing", 0.2f);//standing
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				if(item[itemselected] >= 0)//fica guardando o item de mao
				{
					animateinoptions();
				}
				else
				{
					armstate = 0;
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		// Ladder hold: sprint regenerates, and the body turns to the ladder's rotation and eases
		// to 0.65 units behind its forward axis, at the player's own height. When entered from the
		// top, the player starts above the ladder top minus 0.8 and slides down 4 per second until
		// below it, and only then may move.
		if(legstate == 8)//ladderbase
		{
			barulho = 0;//silencioso
			sprintbar += sprintregen * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			transform.rotation = Quaternion.Lerp(transform.rotation,interact_obj.transform.rotation,10 * Time.deltaTime);
			newpos = interact_obj.transform.position;
			newpos.y = transform.position.y;
			transform.position = Vector3.Lerp(transform.position,newpos - (interact_obj.transform.forward * 0.65f),10 * Time.deltaTime);
			// The ladder top is the ladder transform's y plus half of its collider bounds height.
			// This top, and the bottom at minus half the height, are the limits for mounting,
			// climbing off and stepping down.
			if(transform.position.y > interact_obj.transform.position.y + (interact_obj.GetComponent<Collider>().bounds.size.y/2) - 0.8f)
			{
				transform.Translate(-Vector3.up * 4 * Time.deltaTime);
			}
			else
			{
				canmoveinladder = true;
			}
			// Jumping off restores full arm rotation and yaw, launches with jumpspeed, and arms
			// the double jump again when skill[0] is set.
			if(Input.GetButtonDown("Jump") && controled)
			{
				armrottype = 0;
				GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
				canspin = true;
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("jump",0.3f);//quedajump
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"jump",0.3f,legs.GetComponent<Animation>()["jump"].speed);
				vy = jumpspeed;
				if(skill[0])
				{
					act_dj = true;//dubljump
				}
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
			// Vertical input, once moving is allowed, switches to the moving state 9, with the
			// move animation on legs and chest.
			if(controled && Input.GetAxis("Vertical") != 0 && canmoveinladder)
			{
				legs.GetComponent<Animation>().CrossFade("move_ladder",0.2f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"move_ladder",0.2f,legs.GetComponent<Animation>()["move_ladder"].speed);
				chest.GetComponent<Animation>().CrossFade("move_ladder",0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"move_ladder",0.2f,chest.GetComponent<Animation>()["move_ladder"].speed);
				legstate = 9;
			}
		}
		// Climbing moves 2 units per second along the body's up axis, scaled by Vertical, while
		// staying aligned to the ladder. The checks below run in order: no input returns to the
		// hold state, up at the top starts climbing off, down at the bottom or when grounded steps
		// off to standing, and Jump launches off.
		if(legstate == 9)//ladder
		{
			barulho = 0;//silencioso
			sprintbar += sprintregen * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			transform.Translate(Vector3.up * Input.GetAxis("Vertical") * 2 * Time.deltaTime);
			transform.rotation = Quaternion.Lerp(transform.rotation,interact_obj.transform.rotation,10 * Time.deltaTime);
			newpos = interact_obj.transform.position;
			newpos.y = transform.position.y;//so a altura
			transform.position = Vector3.Lerp(transform.position,newpos - (interact_obj.transform.forward * 0.65f),10 * Time.deltaTime);
			if(Input.GetAxis("Vertical") == 0 || !controled)
			{
				legs.GetComponent<Animation>().CrossFade("hold_ladder",0.2f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"hold_ladder",0.2f,legs.GetComponent<Animation>()["hold_ladder"].speed);
				chest.GetComponent<Animation>().CrossFade("hold_ladder",0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"hold_ladder",0.2f,chest.GetComponent<Animation>()["hold_ladder"].speed);
				legstate = 8;
			}
			if(Input.GetAxis("Vertical") > 0)
			{
				if(transform.position.y > interact_obj.transform.position.y + (interact_obj.GetComponent<Collider>().bounds.size.y/2) - 0.8f)
				{
					animationcont = 0;
					legstate = 10;
					chest.GetComponent<Animation>().CrossFade("climb_from_ladder",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"climb_from_ladder",0.2f,chest.GetComponent<Animation>()["climb_from_ladder"].speed);
					legs.GetComponent<Animation>().CrossFade("climb_from_ladder",0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"climb_from_ladder",0.2f,legs.GetComponent<Animation>()["climb_from_ladder"].speed);
				}
			}
			if(Input.GetAxis("Vertical") < 0)
			{
				if(isgrounded || transform.position.y < interact_obj.transform.position.y - (interact_obj.GetComponent<Collider>().bounds.size.y/2))
				{
					armrottype = 0;
					GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
					canspin = true;
					legstate = 1;
					legs.GetComponent<Animation>().CrossFade("standing",0.2f);
					GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
					armstate = 11;
					animationcont = 0;
					futurearmstate = 0;
					waitingtime = 250;
					if(item[itemselected] >= 0)
					{
						animateinoptions();
					}
					else
					{
						chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
					}
				}
			}
			if(Input.GetButtonDown("Jump") && controled)
			{
				armrottype = 0;
				GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
				canspin = true;
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("jump",0.3f);//quedajump
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"jump",0.3f,legs.GetComponent<Animation>()["jump"].speed);
				vy = jumpspeed;
				if(skill[0])
				{
					act_dj = true;//dubljump
				}
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		// Climb off, with animationcont running at 100 per second, so the 150 limit is 1.5 s. The
		// body rises 2 per second until 0.7 above the ladder top, and moves forward 2 per second
		// once it is past 0.5 above it; between those heights both apply.
		if(legstate == 10)//climb off
		{
			barulho = 0;//silencioso
			sprintbar += sprintregen * Time.deltaTime;
			if(sprintbar > 100)
			{
				sprintbar = 100;
			}
			transform.rotation = Quaternion.Lerp(transform.rotation,interact_obj.transform.rotation,10 * Time.deltaTime);
			if(transform.position.y > interact_obj.transform.position.y + (interact_obj.GetComponent<Collider>().bounds.size.y/2) + 0.5f)
			{
				transform.Translate(Vector3.forward * 2 * Time.deltaTime);
			}
			if(transform.position.y < interact_obj.transform.position.y + (interact_obj.GetComponent<Collider>().bounds.size.y/2) + 0.7f)
			{
				transform.Translate(Vector3.up * 2 * Time.deltaTime);
			}
			//
			animationcont += (100 * Time.deltaTime);//anim
			if(animationcont > 150f)//fim
			{
				armrottype = 0;
				GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
				canspin = true;
				legstate = 1;
				legs.GetComponent<Animation>().CrossFade("standing",0.2f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		// Any ground state can jump or fall. Jump uses GetButton, so holding it jumps again as
		// soon as a landing reaches standing. A jump sets noise 80, vy jumpspeed and, with
		// skill[0], arms the double jump. Walking off an edge starts a fall from vy 0. Leaving
		// sprint either way also frees the arms.
		if(legstate == 1 || legstate == 2 || legstate == 3 || legstate == 4 || legstate == 5 || legstate == 6)
		{
			if(controled && Input.GetButton("Jump"))
			{
				if(legstate == 6)//armstate
				{
					armstate = 0;
					if(item[itemselected] >= 0)//fica guardando o item de mao
					{
						animateinoptions();
					}
					else
					{
						chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
					}
				}
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("jump",0.3f);//quedajump
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"jump",0.3f,legs.GetComponent<Animation>()["jump"].speed);
				barulho = 80;
				vy = jumpspeed;
				if(skill[0])
				{
					act_dj = true;//dubljump
				}
			}
			if(!isgrounded)//caiu (si mesmo)
			{
				if(legstate == 6)//armstate
				{
					armstate = 0;
					if(item[itemselected] >= 0)//fica guardando o item de mao
					{
						animateinoptions();
					}
					else
					{
						chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
					}
				}
				legstate = 0;
				legs.GetComponent<Animation>().CrossFade("fall",0.5f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"fall",0.3f,legs.GetComponent<Animation>()["fall"].speed);//stading no chao
				vy = 0;
			}
		}
		//camera
		if(controled)
		{
			// Pitch adds up Mouse Y times mouse_sense, at 40 percent while zoomed. Recoil and stun
			// also add to headang, and the total is clamped to plus or minus headanglim right
			// after.
			if(zooming)
			{
				headang = headang + (Input.GetAxis("Mouse Y") * mouse_sense * 0.4f);
			}
			else
			{
				headang = headang + (Input.GetAxis("Mouse Y") * mouse_sense);//rot cam
			}
		}
		if(headang > headanglim){headang = headanglim;}//limite de rot da cam
		if(headang < -headanglim){headang = -headanglim;}
		if(controled)
		{
			// Yaw turns the whole body and is skipped while canspin is false (grabs, ladders,
			// vaults, reviving). in1 marks that the zoomed path has already turned, so the normal
			// turn is skipped.
			if(canspin)
			{
				in1 = 0;
				if(zooming && handitem != null && handitem.GetComponent<sc_gunscript>() != null)
				{
					// While zoomed with a gun, yaw sensitivity is scaled by 15 / add_fov. For
					// example, add_fov 30 gives half speed. Any factor above 1, meaning add_fov
					// under 15, is capped at 1, the normal turning speed.
					float f; f = 1f / handitem.GetComponent<sc_gunscript>().add_fov * 15;
					// When add_fov is 0, the float division gives infinity, which this cap turns
					// into 1.
					if(f > 1){f = 1;}
					transform.Rotate(new Vector3(0,Input.GetAxis("Mouse X") * mouse_sense * f,0));//rot pra esquerda e direita
					in1 = 1;
				}
				if(in1 == 0)
				{
					transform.Rotate(new Vector3(0,Input.GetAxis("Mouse X") * mouse_sense,0));//rot pra esquerda e direita
				}
			}
		}
		// LateUpdate runs after animation, so headang is applied as a relative rotation on top of
		// the pose the Animation component gave the bones this frame. Type 0 bends the head and
		// rotates each arm around pivo.right by -headang, so the held item follows the view.
		if(armrottype == 0)//normal
		{
			head.transform.Rotate(new Vector3(0,0,headang));//pra cima e pra baixo
			//x,z,y
			for(a = 0;a < arms.Length;a++)
			{
				arms[a].RotateAround(pivo.position,pivo.right,-headang);
			}
		}
		// The lean set by the Z and X keys is applied to each bending bone around the body's
		// forward axis, whatever the armrottype.
		for(a = 0;a < bendingbones.Length;a++)
		{
			bendingbones[a].Rotate(transform.forward * bending,Space.World);
		}
		if(armrottype == 1)//rotaçao só da cabeça
		{
			head.transform.Rotate(new Vector3(0,0,headang));
		}
		//interact type
		interacttype = -1;
		// Looks for something to interact with along the camera ray within userange; interacttype
		// stays -1 if nothing qualifies. A later match in the checks below would override an
		// earlier one. The ledge grab and sprint vault run only while it is below zero.
		mask = 149979392;//mask = loot + Dead Body + Fix + ammobins + lootbag + ladder
		doit = Physics.Raycast(cam.position,cam.forward,out hit,userange,mask);
		if(doit)
		{
			if(hit.collider.gameObject.layer == 15)
			{
				interacttype = 0;//interacao = loot
			}
			// A body counts for revive only while its sc_deadplayer is not marked died; the death
			// block below sets that flag when lives run out.
			if(hit.collider.gameObject.layer == 20 && !hit.collider.gameObject.GetComponent<sc_deadbodyparts>().owner.GetComponent<sc_deadplayer>().died)
			{
				interacttype = 1;//interacao = revive
			}
			if(hit.collider.gameObject.layer == 22)
			{
				interacttype = 2;//interacao = ammocrate
			}
			if(hit.collider.gameObject.layer == 23)
			{
				interacttype = 3;//interacao = lootbag
			}
			if(hit.collider.gameObject.layer == 27)//ladder
			{
				// The player's position in the ladder's local space tells the side. z below 0 is
				// behind the ladder's forward axis, the side where climbing places the body. From
				// there the ladder is offered only within half of userange, and with the player's
				// height between bottom + 0.7 and top - 1. From the other side it is offered only
				// when standing above the top.
				newpos = hit.collider.gameObject.transform.InverseTransformPoint(transform.position);
				if(newpos.z < 0)//frente da escada
				{
					if(hit.distance < userange/2)
					{
						if(transform.position.y > hit.collider.gameObject.transform.position.y - (hit.collider.bounds.size.y/2) + 0.7f)
						{
							if(transform.position.y <  hit.collider.gameObject.transform.position.y + (hit.collider.bounds.size.y/2) - 1f)
							{
								interacttype = 4;//interacao = ladder
							}
						}
					}
				}
				else//cima da escada
				{
					if(transform.position.y >  hit.collider.gameObject.transform.position.y + (hit.collider.bounds.size.y/2))
					{
						interacttype = 4;//interacao = ladder
					}
				}
			}
		}
		//mira
		in2 = 0;
		// Aiming is possible only when controlled, the selected slot holds an item of tipo 0 and
		// the arms are idle. With autoaim you hold Aim to aim; otherwise Aim toggles it. In any
		// other case aiming is forced off, and zoom ends through the unzoom branch or the non-idle
		// reset.
		if(controled && item[itemselected] >= 0 && armstate == 0 && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)//gun
		{
			in2 = 1;
			if(autoaim)
			{
				aiming = Input.GetButton("Aim");
			}
			else
			{
				if(Input.GetButtonDown("Aim"))
				{
					aiming = !aiming;
				}
			}
		}
		if(in2 == 0)
		{
			aiming = false;
		}
		//-----------------------------------funçoes relacionadas a armstate aqui----------------------
		if(armstate == 15)//thrown
		{
			// Throw charge, with animationcont running at 100 per second. Charging starts after
			// 0.3 s and grows 0.8 per second from throw_charge_min up to 1, so from 0.2 it reaches
			// 1 after one more second. Releasing Shoot after 0.3 s starts the throw; releasing
			// earlier throws as soon as 0.3 s is reached.
			animationcont += 100 * Time.deltaTime;
			if(animationcont > 30f)
			{
				throw_charge += 0.8f * Time.deltaTime;
				if(throw_charge > 1){throw_charge = 1;}
				if(!Input.GetButton("Shoot"))
				{
					chest.GetComponent<Animation>().CrossFade("throw_lance",0.1f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"throw_lance",0.1f,chest.GetComponent<Animation>()["throw_lance"].speed);
					armstate = 16;
					animationcont = 0;
					reloadact1 = false;
				}
			}
		}
		//throwing
		if(armstate == 16)//throwing
		{
			// Throw. At 0.2 s the projectile is spawned once, guarded by reloadact1, through
			// Network.Instantiate at the hand model, and pushed by throw_charge * camera forward *
			// throw_force. One ammo is used and the hand model is destroyed. At 0.5 s the arms
			// either bring up another item from the same slot through the change-item states, or
			// clear the slot when none are left.
			animationcont += 100 * Time.deltaTime;
			if(animationcont > 20f && !reloadact1)
			{
				uau = (Transform)Network.Instantiate(handitem.GetComponent<sc_throwable>().throw_prefab,handitem.position,handitem.rotation,3);
				if(handitem.GetComponent<sc_throwable>().throw_prefab.GetComponent<sc_granada>() != null)
				{
					// These fields are written onto the spawned instance, so the grenade credits
					// this thrower.
					uau.GetComponent<sc_granada>().shooter = myid;//atualiza valores da granada
					uau.GetComponent<sc_granada>().shooterobj = transform;
				}
				//granada
				uau.GetComponent<sc_sendpositionupdate>().enabled = true;
				uau.GetComponent<sc_updateposition>().enabled = false;
				//fim granada
				//granada/flecha/jacare
				if(uau.GetComponent<Rigidbody>() != null)
				{
					uau.GetComponent<Rigidbody>().AddForce(throw_charge * cam.forward * handitem.GetComponent<sc_throwable>().throw_force);
				}
				//fim granada
				ammo[itemselected]--;
				Destroy(handitem.gameObject);
				reloadact1 = true;
			}
			if(animationcont > 50f)
			{
				if(ammo[itemselected] > 0)
				{
					animationcont = 0;
					armstate = 2;
					chest.GetComponent<Animation>().CrossFade("changeitem",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"changeitem",0.2f,chest.GetComponent<Animation>()["changeitem"].speed);
				}
				else
				{
					armstate = 0;
					item[itemselected] = -1;
					quant[itemselected] = 0;
					ammo[itemselected] = 0;
					GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		// Push from a mirror: the body is pulled toward Mtargpos and turned to face Mtarg, both at
		// rate 3. Nothing in this method leaves state 20.
		if(armstate == 20)//mirror push damage
		{
			transform.position = Vector3.Lerp(transform.position,Mtargpos,Time.deltaTime * 3);
			newpos = Mtarg - transform.position;
			newpos.y = 0;
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(newpos,Vector3.up),Time.deltaTime * 3);
		}
		// Leaning. In the listed arm states, Z eases bending toward 25 and X toward -25 at rate 3,
		// unless a 0.7 ray at +0.5 height finds a wall on that side. A blocked side, neither key
		// held, no control or any other arm state eases bending back to 0 at rate 4. bending is
		// also sent with the position updates.
		if(armstate == 0 || armstate == 11 || armstate == 12 || armstate == 14 || armstate == 2 || armstate == 3 || armstate == 4 || armstate == 5)
		{
			if(controled)//gire no corpo
			{
				in1 = 0;
				if(Input.GetKey(KeyCode.Z))
				{
					mask = 256;//cast
					if(!Physics.Raycast(transform.position+(Vector3.up*0.5f),-transform.right,out hit,0.7f,mask))
					{
						bending = Mathf.Lerp(bending,25,3 * Time.deltaTime);
					}
					else
					{
						in1 = 1;
					}
				}
				if(Input.GetKey(KeyCode.X))
				{
					if(!Physics.Raycast(transform.position+(Vector3.up*0.5f),transform.right,out hit,0.7f,mask))
					{
						bending = Mathf.Lerp(bending,-25,3 * Time.deltaTime);
					}
					else
					{
						in1 = 1;
					}
				}
				if(!Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.X))//nenhum dos dois
				{
					in1 = 1;
				}
				if(in1 == 1)//para de rotacionar
				{
					bending = Mathf.Lerp(bending,0,4 * Time.deltaTime);
				}
			}
			else//sem controle
			{
				bending = Mathf.Lerp(bending,0,4 * Time.deltaTime);
			}
		}
		else//para de girar
		{
			bending = Mathf.Lerp(bending,0,4 * Time.deltaTime);
		}
		// A belt item runs on a timer. If it is a light, the player's own light goes off while it
		// is worn. After cinto_timerend seconds the item is destroyed and peers are told the belt
		// is empty (-1). With no belt item, the player's light is on.
		if(cintoitem != null)
		{
			if(cintoitem.GetComponent<sc_throwable>() != null)
			{
				if(cintoitem.GetComponent<sc_throwable>().islight)
				{
					luminassao.GetComponent<Light>().enabled = false;
				}
			}
			cinto_timer += (1 * Time.deltaTime);
			if(cinto_timer > cinto_timerend)
			{
				Destroy(cintoitem.gameObject);
				GetComponent<NetworkView>().RPC("changecintoitem",RPCMode.Others,-1);
				cinto_timer = 0;
			}
		}
		else
		{
			luminassao.GetComponent<Light>().enabled = true;
		}
		// Clipping a throwable to the belt. It needs idle arms, a tipo 4 item whose sc_throwable
		// is cinturavel, and the middle mouse button. The hand model moves to cintopos and
		// replaces any earlier belt item. It uses one ammo and starts the timer from the item's
		// decayend, and the slot then brings up another or is cleared, as after a throw.
		if(armstate == 0 && controled && item[itemselected] >= 0)//belt
		{
			if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 4 && handitem != null && 
			handitem.GetComponent<sc_throwable>().cinturavel &&  Input.GetKey(KeyCode.Mouse2))
			{
				cinto_timer = 0;
				cinto_timerend = handitem.GetComponent<sc_throwable>().decayend;
				ammo[itemselected]--;
				if(cintoitem != null){Destroy(cintoitem.gameObject);}
				cintoitem = handitem;
				handitem = null;
				cintoitem.parent = cintopos;
				cintoitem.localPosition = Vector3.zero;
				cintoitem.localEulerAngles = Vector3.zero;
				GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
				reloadact1 = true;
				GetComponent<NetworkView>().RPC("changecintoitem",RPCMode.Others,item[itemselected]);
				if(ammo[itemselected] > 0)
				{
					animationcont = 0;
					armstate = 2;
					chest.GetComponent<Animation>().CrossFade("changeitem",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"changeitem",0.2f,chest.GetComponent<Animation>()["changeitem"].speed);
				}
				else
				{
					armstate = 0;
					item[itemselected] = -1;
					quant[itemselected] = 0;
					ammo[itemselected] = 0;
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				// changeitem is sent again here, so peers get the slot state after the possible
				// clear above.
				GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
			}
		}
		//--------------desativa placer------------------
		if(armstate != 0)
		{
			// The placement ghost exists only while the arms are idle; any other arm state removes
			// it.
			if(placer != null)//tira o ghost da mão
			{
				Destroy(placer.gameObject);
			}
		}
		//-----------------------------------
		int r = 0;
		// Idle arms act as the main input hub. This state handles slot selection, the hand
		// interaction, dropping, placing fortifications, item actions by tipo, gun zoom, firing
		// and reloading, unarmed boxing, and finally starting a slot change.
		if(armstate == 0)//escolhe arma e atira
		{
			// A magazine still held in the left hand from a reload is removed once the arms are
			// idle.
			if(lhandmag != null)//largou a mag na mao
			{
				Destroy(lhandmag.gameObject);
			}
			if(controled)
			{
				// The mouse wheel moves the selection. The int cast truncates, so only axis values
				// of magnitude 1 or more change it. The index wraps around 0..9, matching the ten
				// inventory slots.
				itemtoselect -= (int)Input.GetAxis("MouseWheel");
				if(itemtoselect < 0){itemtoselect = 9;}
				if(itemtoselect > 9){itemtoselect = 0;}
				//picked a number
				if(Input.GetKey("1")){itemtoselect = 0;}
				// Number keys pick a slot directly, 1 through 9 for slots 0 to 8 and 0 for slot 9,
				// and they override the wheel.
				if(Input.GetKey("2")){itemtoselect = 1;}
				if(Input.GetKey("3")){itemtoselect = 2;}
				if(Input.GetKey("4")){itemtoselect = 3;}
				if(Input.GetKey("5")){itemtoselect = 4;}
				if(Input.GetKey("6")){itemtoselect = 5;}
				if(Input.GetKey("7")){itemtoselect = 6;}
				if(Input.GetKey("8")){itemtoselect = 7;}
				if(Input.GetKey("9")){itemtoselect = 8;}
				if(Input.GetKey("0")){itemtoselect = 9;}
				//mao
				if(Input.GetButtonDown("Interact"))
				{
					// Interact starts hand-interaction state 6, which performs the actual use from
					// 300 ms on.
					reloadact1 = false;
					armstate = 6;
					animationcont = 0;
					chest.GetComponent<Animation>().CrossFade("interact",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"interact",0.4f,chest.GetComponent<Animation>()["interact"].speed);
				}
			}
			//largar item
			if(item[itemselected] >= 0 && controled && Input.GetButtonDown("Drop"))
			{
				// Dropping. With LeftAlt, a tipo 3 or 4 item drops one unit at a time (the ammo
				// argument is 1), and the slot clears when its count reaches 0. Otherwise the
				// whole slot drops with its quant and ammo. The item appears 0.4 units ahead; a
				// client asks the server by RPC, and the server calls sc_spawner directly.
				in2 = gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo;
				if(Input.GetKey(KeyCode.LeftAlt) && (in2 == 3 || in2 == 4))//larga as granadinhas uma a uma
				{
					if(Network.isClient)
					{
						myspawner.GetComponent<NetworkView>().RPC("dropitem",RPCMode.Server,item[itemselected],transform.position+transform.forward*0.4f,transform.rotation,quant[itemselected],1);
					}
					else
					{
						myspawner.GetComponent<sc_spawner>().dropitem(item[itemselected],transform.position+transform.forward*0.4f,transform.rotation,quant[itemselected],1);
					}
					ammo[itemselected] --;
					if(ammo[itemselected] <= 0)
					{
						item[itemselected] = -1;
						quant[itemselected] = 0;
						ammo[itemselected] = 0;
						Destroy(handitem.gameObject);
						GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
						chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
						if(placer != null)
						{
							Destroy(placer.gameObject);
						}
					}
				}
				else
				{
					if(Network.isClient)
					{
						myspawner.GetComponent<NetworkView>().RPC("dropitem",RPCMode.Server,item[itemselected],transform.position+transform.forward*0.4f,transform.rotation,quant[itemselected],ammo[itemselected]);
					}
					else
					{
						myspawner.GetComponent<sc_spawner>().dropitem(item[itemselected],transform.position+transform.forward*0.4f,transform.rotation,quant[itemselected],ammo[itemselected]);
					}
					item[itemselected] = -1;
					quant[itemselected] = 0;
					ammo[itemselected] = 0;
					Destroy(handitem.gameObject);
					GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
					if(placer != null)
					{
						Destroy(placer.gameObject);
					}
				}
			}
			//construçao
			if(item[itemselected] >= 0 && controled && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 5)//fortification
			{
				// Fortification (tipo 5). Each frame a ghost is placed where the camera looks
				// within 5 units, raised by upintheair. If the view ray misses, it probes 3 units
				// down from the point 5 ahead. If that misses too, placement is marked impossible
				// and the ghost hangs there, shifted by downintheground.
				if(place_conter >= 1)
				{
					place_conter += Time.deltaTime;
				}
				if(placer == null)
				{
					placer = (Transform)Instantiate(handitem.GetComponent<sc_fortification>().ghost_fab,transform.position,transform.rotation);
				}
				if(placer != null)
				{
					placer.rotation = transform.rotation;
					mask = 257;
					if(Physics.Raycast(cam.position,cam.forward,out hit,5f,mask))
					{
						placer.position = hit.point + (Vector3.up * handitem.GetComponent<sc_fortification>().upintheair);
					}
					else
					{
						newpos = cam.position + (cam.forward * 5f);
						if(Physics.Raycast(newpos,Vector3.down,out hit,3f,mask))
						{
							placer.position = hit.point + (Vector3.up * handitem.GetComponent<sc_fortification>().upintheair);
						}
						else
						{
							placer.GetComponent<sc_canplace>().willcan = 0;
							placer.GetComponent<sc_canplace>().can = false;
							placer.position = newpos + (Vector3.up * handitem.GetComponent<sc_fortification>().downintheground);
						}
					}
					// place_conter becomes 1 on a Shoot press over a valid spot and then grows
					// with time; any frame where the spot becomes invalid resets it to 0. The
					// structure is placed once it passes 1.1, so the spot must stay valid for
					// about 0.1 s after the click.
					if(placer.GetComponent<sc_canplace>().can)
					{
						if(Input.GetButtonDown("Shoot"))
						{
							place_conter = 1;
						}
					}
					else
					{
						place_conter = 0;
					}
					if(place_conter > 1.1f)
					{
						// A client asks the server to build by RPC, and the server calls
						// call_for_fort itself. The ghost is removed and one ammo is used, and the
						// slot clears at 0.
						if(Network.isClient)
						{
							GetComponent<NetworkView>().RPC("call_for_fort",RPCMode.Server,handitem.GetComponent<sc_fortification>().fabid,myid,placer.position,placer.rotation);
						}
						else
						{
							call_for_fort(handitem.GetComponent<sc_fortification>().fabid,myid,placer.position,placer.rotation);
						}
						Destroy(placer.gameObject);
						ammo[itemselected]--;
						if(ammo[itemselected] <= 0)
						{
							item[itemselected] = -1;
							quant[itemselected] = 0;
							ammo[itemselected] = 0;
							Destroy(handitem.gameObject);
							GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
							chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
						}
						place_conter = 0;
					}
				}
			}
			if(item[itemselected] >= 0)
			{
				if(controled)
				{
					// Actions by tipo: 1 pushes on Aim; 4 starts the throw charge on Shoot or
					// pushes on Aim; 2 attacks on Shoot or pushes on Aim; 3 consumes on Shoot or
					// pushes on Aim.
					if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 1 && Input.GetButtonDown("Aim"))//mao e pushar
					{
						reloadact1 = false;
						armstate = 14;
						animationcont = 0;
						chest.GetComponent<Animation>().CrossFade("push",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"push",0.2f,chest.GetComponent<Animation>()["push"].speed);
					}
					if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 4)//granadinha
					{
						
						if(Input.GetButton("Shoot"))
						{
							armstate = 15;
							animationcont = 0;
							throw_charge = throw_charge_min;
							chest.GetComponent<Animation>().CrossFade("throwhold",0.3f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"throwhold",0.3f,chest.GetComponent<Animation>()["throwhold"].speed);
							reloadact1 = false;
						}
						if(Input.GetButtonDown("Aim"))
						{
							reloadact1 = false;
							armstate = 14;
							animationcont = 0;
							chest.GetComponent<Animation>().CrossFade("push",0.2f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"push",0.2f,chest.GetComponent<Animation>()["push"].speed);
						}
					}
					if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 2)//corpo a corpo
					{
						if(Input.GetButton("Shoot"))//atk
						{
							armstate = 8;
							animationcont = 0;
							// r is declared as 0 earlier in this method and never changed. So the
							// melee attack uses entry 0 of atkanim and atkspeed, and state 8 reads
							// endtime and hittime at the same index.
							r = 0;
							chest.GetComponent<Animation>()[handitem.GetComponent<sc_meelegun>().atkanim[r]].speed = handitem.GetComponent<sc_meelegun>().atkspeed[r];
							chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_meelegun>().atkanim[r],0.1f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_meelegun>().atkanim[r],0.1f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_meelegun>().atkanim[r]].speed);
							reloadact1 = false;
						}
						if(Input.GetButtonDown("Aim"))//block
						{
							reloadact1 = false;
							armstate = 14;
							animationcont = 0;
							chest.GetComponent<Animation>().CrossFade("push",0.2f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"push",0.2f,chest.GetComponent<Animation>()["push"].speed);
						}
					}
					if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 3)//consumivel
					{
						if(Input.GetButton("Shoot"))//consume
						{
							armstate = 13;
							animationcont = 0;
							// Consumables without rotarm use head-only rotation until the consume
							// state ends, and peers are told through setrot.
							if(!handitem.GetComponent<sc_consumable>().rotarm)
							{
								armrottype = 1;
								GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
							}
							chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_consumable>().consumeanim,0.1f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_consumable>().consumeanim,0.1f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_consumable>().consumeanim].speed);
							reloadact1 = false;
						}
						if(Input.GetButtonDown("Aim"))//block
						{
							reloadact1 = false;
							armstate = 14;
							animationcont = 0;
							chest.GetComponent<Animation>().CrossFade("push",0.2f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"push",0.2f,chest.GetComponent<Animation>()["push"].speed);
						}
					}
				}
				// Gun (tipo 0). Zoom follows aiming while the arms are idle. For guns with
				// hidemesh, hideconter counts at 10 per second up to timetohide, then the gun and
				// hand renderers are hidden and the scope is shown; timetohide 3 takes 0.3 s.
				// Leaving aim restores the renderers, field of view, eye height and idle
				// animation.
				if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)//gun
				{
					if(armstate == 0)
					{
						if(zooming)
						{
							if(handitem.GetComponent<sc_gunscript>().hidemesh && hideconter < handitem.GetComponent<sc_gunscript>().timetohide)
							{
								hideconter += 10 * Time.deltaTime;
								if(hideconter >= handitem.GetComponent<sc_gunscript>().timetohide)
								{
									for(a = 0;a < handitem.GetComponent<sc_gunscript>().meshtohide.Length;a++)
									{
										handitem.GetComponent<sc_gunscript>().meshtohide[a].enabled = false;
									}
									for(a = 0;a < handtohide.Length;a++)
									{
										handtohide[a].enabled = false;
									}
									showscope = true;
								}
							}
							if(!aiming)//desativa zoom
							{
								if(handitem.GetComponent<sc_gunscript>().hidemesh)
								{
									for(a = 0;a < handitem.GetComponent<sc_gunscript>().meshtohide.Length;a++)
									{
										handitem.GetComponent<sc_gunscript>().meshtohide[a].enabled = true;
									}
								}
								for(a = 0;a < handtohide.Length;a++)
								{
									handtohide[a].enabled = true;
								}
								showscope = false;//desliga tela de mira
								cam.GetComponent<sc_camcript>().to_fov = def_fov;//cam
								eyey = start_eyey;
								zooming = false;
								//
								chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().idleanim,0.2f);
								GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().idleanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().idleanim].speed);
							}
						}
						else
						{
							if(aiming)//ativa zoom
							{
								hideconter = 0;
								// Zoom narrows the field of view by add_fov, truncated to int, and
								// raises the eye by add_ypos.
								cam.GetComponent<sc_camcript>().to_fov = (int)((float)def_fov - handitem.GetComponent<sc_gunscript>().add_fov);
								eyey = start_eyey + handitem.GetComponent<sc_gunscript>().add_ypos;
								//
								zooming = true;
								chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().aimanim,0.2f);
								GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().aimanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().aimanim].speed);
							}
						}
					}
					//bate na parede
					outpos.position = handitem.GetComponent<sc_gunscript>().output.position;
					// outpos is moved to the muzzle. A ray from backpos toward it, 10 percent
					// longer than the distance between them, detects a wall in the way and puts
					// the arms into hands-back state 12, which also blocks firing this frame.
					mask = 2099456;//wall + wall2 + bloodjet
					doit = Physics.Raycast(backpos.position,outpos.position-backpos.position,out hit,Vector3.Distance(outpos.position,backpos.position) * 1.1f,mask);
					if(doit)//hitou parede
					{
						armstate = 12;
						chest.GetComponent<Animation>().CrossFade("handsback",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"handsback",0.2f,chest.GetComponent<Animation>()["handsback"].speed);
					}
					//atira
					doit = false;
					// Automatic guns fire while Shoot is held, others once per press.
					if(controled)
					{
						if(handitem.GetComponent<sc_gunscript>().auto && Input.GetButton("Shoot"))//extrutor automatico
						{
							doit = true;
						}
						if(!handitem.GetComponent<sc_gunscript>().auto && Input.GetButtonDown("Shoot"))//atirador semi automatico
						{
							doit = true;
						}
					}
					// A shot needs RFS (ready to fire), at least one round in the magazine count
					// quant, and idle arms. RFS is cleared below after the shot.
					if(doit && handitem.GetComponent<sc_gunscript>().RFS && quant[itemselected] > 0 && armstate == 0)//atira e tem ammo e estado == barata
					{
						if(zooming)
						{
							chest.GetComponent<Animation>().Rewind(handitem.GetComponent<sc_gunscript>().zoomshotanim);
							chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().zoomshotanim].speed = handitem.GetComponent<sc_gunscript>().zoomshotanimspeed;
							chest.GetComponent<Animation>().Play(handitem.GetComponent<sc_gunscript>().zoomshotanim);
							GetComponent<NetworkView>().RPC("playarmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().zoomshotanim,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().zoomshotanim].speed);
						}
						else
						{
							chest.GetComponent<Animation>().Rewind(handitem.GetComponent<sc_gunscript>().shotanim);
							chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().shotanim].speed = handitem.GetComponent<sc_gunscript>().shotanimspeed;
							chest.GetComponent<Animation>().Play(handitem.GetComponent<sc_gunscript>().shotanim);
							GetComponent<NetworkView>().RPC("playarmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().shotanim,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().shotanim].speed);
						}
						if(handitem.GetComponent<sc_gunscript>().flyerpos != null)
						{
							// The casing is spawned locally, not over the network. Its force is
							// divided by timeScale, so at timeScale 0.5 it is 600 instead of 300,
							// and a random spin is added.
							uau = (Transform)Instantiate(handitem.GetComponent<sc_gunscript>().flyngbullet_fab,handitem.GetComponent<sc_gunscript>().flyerpos.position,handitem.GetComponent<sc_gunscript>().flyerpos.rotation);
							uau.GetComponent<Rigidbody>().AddForce(handitem.GetComponent<sc_gunscript>().flyerpos.forward * 300 / Time.timeScale);
							uau.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-100,100),Random.Range(-100,100),0));
						}
						// One networked projectile per bullets count. Each gets a random roll
						// about its local x axis, then a tilt of up to plus or minus angle degrees
						// about its local z. angle is spread plus addspread when not zoomed, or
						// spread alone when zoomed, times spreadcoef: spread 2 and addspread 3
						// while crouched gives plus or minus 2.5.
						for(a = 0;a < handitem.GetComponent<sc_gunscript>().bullets;a++)
						{
							uau = (Transform)Network.Instantiate(handitem.GetComponent<sc_gunscript>().bulletprefab,handitem.GetComponent<sc_gunscript>().output.position,handitem.GetComponent<sc_gunscript>().output.rotation,1);
							uau.Rotate(Vector3.right * Random.Range(0,360));
							//spread
							if(!zooming)
							{
								angle = handitem.GetComponent<sc_gunscript>().spread + handitem.GetComponent<sc_gunscript>().addspread;
							}
							else
							{
								angle = handitem.GetComponent<sc_gunscript>().spread;
							}
							angle *= spreadcoef;
							uau.Rotate(Vector3.forward * Random.Range(-angle,angle));
							// Each projectile is set up as sc_shot or SC_MISSILE. Both get the
							// shooter's id and transform, and setcanmove starts the copies on
							// other peers.
							if(uau.GetComponent<sc_shot>() != null)
							{
								uau.GetComponent<sc_shot>().canmove = true;
								uau.GetComponent<sc_shot>().grav = handitem.GetComponent<sc_gunscript>().gravity;
								uau.GetComponent<sc_shot>().shooter = myid;//atualiza valores da bala
								uau.GetComponent<sc_shot>().shooterobj = transform;
								uau.GetComponent<NetworkView>().RPC("setcanmove",RPCMode.Others);//comeca a mover no network
								uau.GetComponent<sc_shot>().dano = handitem.GetComponent<sc_gunscript>().dano;//outros infos
								uau.GetComponent<sc_shot>().push = handitem.GetComponent<sc_gunscript>().pushforce;
								uau.GetComponent<sc_shot>().speed = handitem.GetComponent<sc_gunscript>().force;
							}
							if(uau.GetComponent<SC_MISSILE>() != null)
							{
								uau.GetComponent<SC_MISSILE>().canmove = true;
								uau.GetComponent<SC_MISSILE>().shooter = myid;//atualiza valores da bala
								uau.GetComponent<SC_MISSILE>().shooterobj = transform;
								uau.GetComponent<NetworkView>().RPC("setcanmove",RPCMode.Others);//comeca a mover no network
								uau.GetComponent<SC_MISSILE>().dano = handitem.GetComponent<sc_gunscript>().dano;//outros infos
								uau.GetComponent<SC_MISSILE>().exp_range = handitem.GetComponent<sc_gunscript>().rangeofexp;
								uau.GetComponent<SC_MISSILE>().push = handitem.GetComponent<sc_gunscript>().pushforce;
								uau.GetComponent<SC_MISSILE>().speed = handitem.GetComponent<sc_gunscript>().force;
							}
						}
						//noise
						barulho = handitem.GetComponent<sc_gunscript>().noisemaker * noisemultiplier;
						//efeitos
						if(handitem.GetComponent<sc_gunscript>().muzleprefab != null)
						{
							// Noise for this frame becomes noisemaker * noisemultiplier, replacing
							// the movement noise set earlier. The muzzle effect is spawned over
							// the network and parented to the player.
							uau = (Transform)Network.Instantiate(handitem.GetComponent<sc_gunscript>().muzleprefab,handitem.GetComponent<sc_gunscript>().output.position,handitem.GetComponent<sc_gunscript>().output.rotation,7);
							uau.parent = transform;
						}
						if(handitem.GetComponent<sc_gunscript>().doflash)
						{
							// flashconter 100 is drained at 5000 per second at the top of this
							// method.
							flash.GetComponent<Light>().enabled = true;
							flashconter = 100;
							GetComponent<NetworkView>().RPC("activelight",RPCMode.Others);
						}
						//desativa atirar de novo
						handitem.GetComponent<sc_gunscript>().RFS = false;
						// quant is the magazine count and ammo the reserve. When hidemagonoutammo
						// is set, the magazine mesh is hidden once the magazine runs empty.
						quant[itemselected]--;
						//esconde o pente
						if(handitem.GetComponent<sc_gunscript>().hidemagonoutammo && quant[itemselected] <= 0 && handitem.GetComponent<sc_gunscript>().magmesh != null)
						{
							handitem.GetComponent<sc_gunscript>().magmesh.GetComponent<Renderer>().enabled = false;
						}
						//recoiled
						handitem.GetComponent<sc_gunscript>().conter = 0;//recoil normal
						// Recoil kicks pitch by V_rec and yaw by a random amount within plus or
						// minus H_rec, after conter on the gun script is reset.
						headang = headang + handitem.GetComponent<sc_gunscript>().V_rec;
						transform.Rotate(Vector3.up * Random.Range(-handitem.GetComponent<sc_gunscript>().H_rec,handitem.GetComponent<sc_gunscript>().H_rec));
						// The string "null" marks a gun with no shot animation on its animated
						// mesh; the reload animations use the same marker.
						if(handitem.GetComponent<sc_gunscript>().animatedmesh != null && handitem.GetComponent<sc_gunscript>().gunshotanim != "null")//animated weapon
						{
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>().Rewind(handitem.GetComponent<sc_gunscript>().gunshotanim);
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().gunshotanim].speed = handitem.GetComponent<sc_gunscript>().gunshotanimspeed;
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>().Play(handitem.GetComponent<sc_gunscript>().gunshotanim);
						}
						if(handitem.GetComponent<AudioSource>() != null)
						{
							handitem.GetComponent<AudioSource>().Play();
						}
						GetComponent<NetworkView>().RPC("playitemsound",RPCMode.Others);
					}
					// A reload starts when Reload is held, the magazine is below maxammo and there
					// is reserve ammo. The reload flags are cleared so that each one-time step of
					// states 4 and 5 runs again.
					if(quant[itemselected] < handitem.GetComponent<sc_gunscript>().maxammo && ammo[itemselected] > 0 && Input.GetButton("Reload") && controled)//pediu pra recarregar
					{
						armstate = 4;
						animationcont = 0;//recarrega
						reloadact1 = false;
						reloadact2 = false;
						reloadact3 = false;
						reloadact4 = false;
						reloadact5 = false;
						chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadgrabanim,0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().reloadgrabanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadgrabanim].speed);
						if(handitem.GetComponent<sc_gunscript>().animatedmesh != null && handitem.GetComponent<sc_gunscript>().reloadanimST != "null")//animated weapon
						{
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadanimST].speed = handitem.GetComponent<sc_gunscript>().reloadanimSTspeed;
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadanimST,0.05f);
						}
					}
					// With autoreload, holding Shoot on an empty magazine starts the same reload.
					if(Input.GetButton("Shoot") && quant[itemselected] <= 0 && autoreload && ammo[itemselected] > 0)//reload pq atirou e ficou sem balas
					{
						armstate = 4;
						animationcont = 0;//recarrega
						reloadact1 = false;
						reloadact2 = false;
						reloadact3 = false;
						reloadact4 = false;
						reloadact5 = false;
						chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadgrabanim,0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().reloadgrabanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadgrabanim].speed);
						if(handitem.GetComponent<sc_gunscript>().animatedmesh != null && handitem.GetComponent<sc_gunscript>().reloadanimST != "null")//animated weapon
						{
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadanimST].speed = handitem.GetComponent<sc_gunscript>().reloadanimSTspeed;
							handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadanimST,0.05f);
						}
					}
				}
			}
			else//sem gun
			{
				// Empty hands: Aim blocks (state 19). A Shoot press throws a random boxing move
				// from boxe_move, costing 10 from the sprint bar, clamped at 0.
				if(Input.GetButton("Aim"))
				{
					armstate = 19;
					animationcont = 0;
					chest.GetComponent<Animation>().CrossFade("boxe_block",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"boxe_block",0.2f,chest.GetComponent<Animation>()["boxe_block"].speed);
				}
				if(Input.GetButtonDown("Shoot"))
				{
					boxenow = Random.Range(0,boxe_move.Length);
					sprintbar -= 10;
					if(sprintbar < 0){sprintbar = 0;}
					reloadact1 = false;
					armstate = 18;
					animationcont = 0;
					chest.GetComponent<Animation>().Rewind(boxe_move[boxenow]);
					chest.GetComponent<Animation>().CrossFade(boxe_move[boxenow],0.1f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,boxe_move[boxenow],0.1f,chest.GetComponent<Animation>()[boxe_move[boxenow]].speed);
				}
			}
			// A slot change plays the lower and raise animation when either the old or the new
			// slot holds an item. Between two empty slots the selection switches at once.
			if(itemtoselect != itemselected)//troca item
			{
				if(item[itemtoselect] >= 0 || item[itemselected] >= 0)
				{
					animationcont = 0;
					armstate = 2;
					chest.GetComponent<Animation>().CrossFade("changeitem",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"changeitem",0.2f,chest.GetComponent<Animation>()["changeitem"].speed);
				}
				else if(item[itemtoselect] == -1 || item[itemselected] == -1)
				{
					itemselected = itemtoselect;
				}
			}
		}
		//---------------Fim Funçoes relacionadas a armstate------
		if(armstate == 19)//block
		{
			// A block holds for at least 0.3 s, then ends on the first frame Aim is not held.
			if(animationcont < 0.3f)
			{
				animationcont += Time.deltaTime;
			}
			else
			{
				if(!Input.GetButton("Aim"))
				{
					animationcont = 0;
					armstate = 0;
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		if(armstate == 18)//boxe
		{
			// Boxing, with animationcont running at 10 per second. The hit is checked once at
			// boxe_end * boxe_hittime, and the move ends at boxe_end; boxe_end 5 and hittime 0.4
			// check at 0.2 s and end at 0.5 s. reloadact1 is set whether or not the ray hit, so
			// each punch tests only once.
			animationcont += 10 * Time.deltaTime;
			if(!reloadact1 && animationcont > boxe_end[boxenow] * boxe_hittime[boxenow])
			{
				mask = 2098432;//dor + wall2 + dropped item
				if(Physics.Raycast(cam.position,cam.forward,out hit,1.5f,mask))
				{
					if(hit.collider.gameObject.layer == 8)//wall soon
					{
						soundsources[2].clip = sounds[6];
						soundsources[2].Play();
					}
					// Only a damage taker whose owner has sc_zumbi takes damage. The killer id is
					// set on all peers, damage is applied locally and through hurtme on the
					// others, and pushme applies the move's effect.
					if(hit.collider.gameObject.GetComponent<sc_dmgtaker>() != null)//dano no zumbi
					{
						if(hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>() != null)
						{
							//aplica dano
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("setkillerid",RPCMode.All,myid);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().hurtme(boxe_atk[boxenow]);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,boxe_atk[boxenow]);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("pushme",RPCMode.All,boxe_efect[boxenow]);
						}
						soundsources[2].clip = sounds[4];
						soundsources[2].Play();
					}
					//fim dano no zumbi
				}
				reloadact1 = true;
			}
			if(animationcont > boxe_end[boxenow])
			{
				armstate = 0;
				chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
			}
		}
		// Any non-idle arm state cancels zoom: the field of view, scope, eye height and hidden gun
		// and hand renderers are restored every frame.
		if(armstate != 0)//desativa controles de gun
		{
			zooming = false;
			cam.GetComponent<sc_camcript>().to_fov = def_fov;//desliga tela de mira
			showscope = false;
			eyey = start_eyey;
			if(item[itemselected] >= 0 && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0 &&
				handitem.GetComponent<sc_gunscript>().hidemesh)
			{
				for(a = 0;a < handitem.GetComponent<sc_gunscript>().meshtohide.Length;a++)
				{
					handitem.GetComponent<sc_gunscript>().meshtohide[a].enabled = true;
				}
				for(a = 0;a < handtohide.Length;a++)
				{
					handtohide[a].enabled = true;
				}
			}
		}
		if(armstate == 14)//push
		{
			// Push, with animationcont running at 100 * pushspeed per second. From 30 on, the ray
			// is cast every frame until it hits a player within pushrange, because reloadact1 is
			// set only on a hit. At 60 the push ends into the 250 ms wait state.
			animationcont += 100 * pushspeed * Time.deltaTime;
			if(!reloadact1 && animationcont > 30f)
			{
				mask = 2048;//player
				if(Physics.Raycast(cam.position,cam.forward,out hit,pushrange,mask))
				{
					soundsources[2].clip = sounds[4];
					soundsources[2].Play();
					hit.collider.gameObject.GetComponent<NetworkView>().RPC("pushme",RPCMode.All,0);
					reloadact1 = true;
				}
			}
			if(animationcont > 60f)
			{
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		if(armstate == 13)//consume
		{
			animationcont += 100 * Time.deltaTime;
			// Consume, running at 100 per second until consumetime. handitem is destroyed here but
			// its sc_consumable is still read below, which works because Destroy takes effect
			// after the current frame.
			if(animationcont > handitem.GetComponent<sc_consumable>().consumetime)
			{
				armrottype = 0;
				GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
				Destroy(handitem.gameObject);
				GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
				if(handitem.GetComponent<sc_consumable>().stopbleeding)
				{
					bleeding = 0;
					GetComponent<NetworkView>().RPC("setbleeding",RPCMode.AllBuffered,false);
				}
				// The message shows the healed amount truncated to int, such as +25. A supply item
				// replaces it with S.O.S and asks the spawner for supplies. Health and sec_life
				// both grow by the life value and are capped at 100.
				in1 = (int)handitem.GetComponent<sc_consumable>().life;
				if(handitem.GetComponent<sc_consumable>().life > 0)
				{
					the_message = "+" + in1;
				}
				if(handitem.GetComponent<sc_consumable>().callsuply)
				{
					the_message = "S.O.S";
					if(Network.isClient)
					{
						myspawner.GetComponent<NetworkView>().RPC("asksuplly",RPCMode.Server);
					}
					else
					{
						myspawner.GetComponent<sc_spawner>().asksuplly();
					}
				}
				message_a = 1;
				message_col = Color.red;
				GetComponent<sc_life>().quantia += handitem.GetComponent<sc_consumable>().life;
				if(GetComponent<sc_life>().quantia > 100){GetComponent<sc_life>().quantia = 100;}
				sec_life += handitem.GetComponent<sc_consumable>().life;
				if(sec_life > 100){sec_life = 100;}
				// One unit is used. With more left, the change-item states bring up the next one;
				// otherwise the slot clears.
				ammo[itemselected]--;
				if(ammo[itemselected] > 0)
				{
					animationcont = 0;
					armstate = 2;
					chest.GetComponent<Animation>().CrossFade("changeitem",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"changeitem",0.2f,chest.GetComponent<Animation>()["changeitem"].speed);
				}
				else
				{
					armstate = 0;
					item[itemselected] = -1;
					quant[itemselected] = 0;
					ammo[itemselected] = 0;
					Destroy(handitem.gameObject);
					GetComponent<NetworkView>().RPC("changeitem",RPCMode.Others,item[itemselected]);
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		if(armstate == 12)//handsback
		{
			mask = 2099456;//wall + wall2 + bloodjet
			// Hands back: the wall ray is cast again every frame from the last muzzle position.
			// Interact still works. Shoot or Aim pushes only when the blocking collider has
			// sc_zumbi, using a gun bash for guns marked basher. Slot selection here runs without
			// the controled check.
			doit = Physics.Raycast(backpos.position,outpos.position-backpos.position,out hit,Vector3.Distance(outpos.position,backpos.position) * 1.1f,mask);
			if(Input.GetButtonDown("Interact"))//mao
			{
				reloadact1 = false;
				armstate = 6;
				animationcont = 0;
				chest.GetComponent<Animation>().CrossFade("interact",0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"interact",0.4f,chest.GetComponent<Animation>()["interact"].speed);
			}
			if(Input.GetButtonDown("Shoot") || Input.GetButtonDown("Aim"))//push
			{
				if(doit && hit.collider.gameObject.GetComponent<sc_zumbi>() != null)
				{
					reloadact1 = false;
					armstate = 14;
					animationcont = 0;
					in1 = 0;
					if(item[itemselected] >= 0 && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0 &&
					handitem.GetComponent<sc_gunscript>().basher)//gunbash
					{
						in1 = 1;
					}
					if(in1 != 1)
					{
						chest.GetComponent<Animation>().CrossFade("push",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"push",0.2f,chest.GetComponent<Animation>()["push"].speed);
					}
					else
					{
						chest.GetComponent<Animation>().CrossFade("gunbash",0.2f);
						GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"gunbash",0.2f,chest.GetComponent<Animation>()["gunbash"].speed);
					}
				}
			}
			itemtoselect -= (int)Input.GetAxis("MouseWheel");
			if(itemtoselect < 0){itemtoselect = 9;}
			if(itemtoselect > 9){itemtoselect = 0;}
			//picked a number
			if(Input.GetKey("1")){itemtoselect = 0;}
			if(Input.GetKey("2")){itemtoselect = 1;}
			if(Input.GetKey("3")){itemtoselect = 2;}
			if(Input.GetKey("4")){itemtoselect = 3;}
			if(Input.GetKey("5")){itemtoselect = 4;}
			if(Input.GetKey("6")){itemtoselect = 5;}
			if(Input.GetKey("7")){itemtoselect = 6;}
			if(Input.GetKey("8")){itemtoselect = 7;}
			if(Input.GetKey("9")){itemtoselect = 8;}
			if(Input.GetKey("0")){itemtoselect = 9;}
			if(itemtoselect != itemselected)//troca item
			{
				if(item[itemtoselect] >= 0 || item[itemselected] >= 0)
				{
					animationcont = 0;
					armstate = 2;
					chest.GetComponent<Animation>().CrossFade("changeitem",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"changeitem",0.2f,chest.GetComponent<Animation>()["changeitem"].speed);
				}
				else if(item[itemtoselect] == -1 || item[itemselected] == -1)
				{
					itemselected = itemtoselect;
				}
			}
			// Once the way is clear, the arms go through the 250 ms wait and back to idle.
			if(!doit)
			{
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		// Melee, running at 100 per second. From endtime[r] * hittime[r] on, the ray is cast every
		// frame until it hits, because reloadact1 is set only on a hit. At endtime[r] the swing
		// ends into hold state 9.
		if(armstate == 8)//meelegun
		{
			animationcont += 100 * Time.deltaTime;
			if(!reloadact1 && animationcont > (handitem.GetComponent<sc_meelegun>().endtime[r] * handitem.GetComponent<sc_meelegun>().hittime[r]))
			{
				mask = 2098432;//dor + wall2 + dropped item
				doit = Physics.Raycast(cam.position,cam.forward,out hit,handitem.GetComponent<sc_meelegun>().range,mask);
				if(doit)
				{
					reloadact1 = true;
					if(hit.collider.gameObject.layer == 8)//wall soon
					{
						soundsources[2].clip = sounds[6];
						soundsources[2].Play();
					}
					if(hit.collider.gameObject.GetComponent<sc_dmgtaker>() != null)//dano no zumbi
					{
						if(hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>() != null)
						{
							// A zombie in state -1 takes no damage and plays no hit sound, but the
							// particle below still spawns.
							if(hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_zumbi>().state != -1)
							{
								if(handitem.GetComponent<sc_meelegun>().blunt)//blunt
								{
									soundsources[2].clip = sounds[4];
									soundsources[2].Play();
								}
								else//cut
								{
									soundsources[2].clip = sounds[5];
									soundsources[2].Play();
								}
								// Damage is dmg plus a random int in [0, dmgrnd), so dmg 20 with
								// dmgrnd 10 gives 20 to 29. The forcar push rolls its own random
								// value, which can differ from the damage dealt.
								in1 = handitem.GetComponent<sc_meelegun>().dmg + Random.Range(0,handitem.GetComponent<sc_meelegun>().dmgrnd);
								//aplica dano
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("setkillerid",RPCMode.All,myid);
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().hurtme(in1);
								if(handitem.GetComponent<sc_meelegun>().blunt)//blunt
								{
									hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("pushme",RPCMode.All,handitem.GetComponent<sc_meelegun>().blunt_efect);
								}
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,(float)in1);
								hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("forcar",RPCMode.All,transform.TransformDirection(movimento) * 5 * (handitem.GetComponent<sc_meelegun>().dmg + Random.Range(0,handitem.GetComponent<sc_meelegun>().dmgrnd)));
							}
						}
						else
						{
							// A damage taker that is not a zombie gets the damage locally and on
							// other peers, without a killer id or a push.
							in1 = handitem.GetComponent<sc_meelegun>().dmg + Random.Range(0,handitem.GetComponent<sc_meelegun>().dmgrnd);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<NetworkView>().RPC("hurtme",RPCMode.Others,(float)in1);
							hit.collider.gameObject.GetComponent<sc_dmgtaker>().owner.GetComponent<sc_life>().hurtme(in1);
						}
					}
					//particula
					if(hit.collider.gameObject.GetComponent<sc_particula>() != null)
					{
						// When the hit surface has sc_particula, its own particle is used, with an
						// extra sound for the prefab named spark; otherwise std_particle is used.
						// Either one spawns over the network, facing along the hit normal.
						Network.Instantiate(hit.collider.gameObject.GetComponent<sc_particula>().prefab,hit.point,Quaternion.LookRotation(hit.normal),3);
						if(hit.collider.gameObject.GetComponent<sc_particula>().prefab.name == "spark")
						{
							soundsources[2].clip = sounds[7];
							soundsources[2].Play();
						}
						//fim da particula
					}
					else
					{
						Network.Instantiate(std_particle,hit.point,Quaternion.LookRotation(hit.normal),3);
					}
				}
			}
			if(animationcont > handitem.GetComponent<sc_meelegun>().endtime[r])
			{
				armstate = 9;
				animationcont = 0;
				chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_meelegun>().holdanim,0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_meelegun>().holdanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_meelegun>().holdanim].speed);
			}
		}
		if(armstate == 9)//meleholdtime
		{
			// Melee hold: 1000 per second counts milliseconds, so the arms are idle again after
			// 210 ms.
			animationcont += 1000 * Time.deltaTime;
			if(animationcont > 210f)
			{
				armstate = 0;
				animationcont = 0;
			}
		}
		// Generic wait: counts milliseconds up to waitingtime, then switches to futurearmstate.
		// Every entry into this state in this method sets 250 ms and state 0.
		if(armstate == 11)//crouch
		{
			animationcont += 1000 * Time.deltaTime;
			if(animationcont > waitingtime)
			{
				armstate = futurearmstate;
				animationcont = 0;
			}
		}
		if(armstate == 10)
		{
			// Revive: rpcbar decays 150 per second and each Shoot press adds 45, so more than 3.3
			// presses per second are needed to make progress. At 5 presses per second it grows 75
			// per second and passes 500 in about 6.7 s. Success sends revive to the body and 50
			// money to all peers.
			rpcbar -= 150 * Time.deltaTime;
			if(Input.GetButtonDown("Shoot"))
			{
				rpcbar += 45;
			}
			if(rpcbar < 0){rpcbar = 0;}
			doit = false;
			if(rpcbar > 500)
			{
				rpcconter = 0;
				rpcbar = 500;
				revivetarget.gameObject.GetComponent<NetworkView>().RPC("revive",RPCMode.Others);
				myspawner.GetComponent<NetworkView>().RPC("addmoney",RPCMode.All,50);
				doit = true;
			}
			// The revive ends on success, on Interact, or when the target is gone. Only a cancel
			// with a target still present clears its reviving flag. The player stands up and the
			// arms wait 250 ms.
			if(Input.GetButtonDown("Interact") || doit || revivetarget == null)
			{
				if(!doit && revivetarget != null)
				{
					revivetarget.gameObject.GetComponent<NetworkView>().RPC("setreviving",RPCMode.Others,false);
				}
				legstate = 1;
				legs.GetComponent<Animation>().CrossFade("standing",0.2f);
				GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"standing",0.2f,legs.GetComponent<Animation>()["standing"].speed);
				armstate = 11;
				animationcont = 0;
				futurearmstate = 0;
				waitingtime = 250;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
				armrottype = 0;
				GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
				canspin = true;
			}
		}
		if(armstate == 6)//interact hand
		{
			animationcont += 1000 * Time.deltaTime;
			// Hand interaction counts milliseconds. From 300 ms on, the use ray is cast each frame
			// until an action sets reloadact1. The state ends at 500 ms, followed by a 200 ms
			// cooldown in state 7.
			if(animationcont > 300 && !reloadact1)
			{
				mask = 149979392;//mask = loot + Dead Body + Fix + ammobins + lootbag + ladder
				doit = Physics.Raycast(cam.position,cam.forward,out hit,userange,mask);
				if(doit)
				{
					if(hit.collider.gameObject.layer == 23)//lootbag
					{
						hit.collider.gameObject.GetComponent<NetworkView>().RPC("openbag",RPCMode.All);
						reloadact1 = true;
					}
					// Mounting a ladder uses the same side and height tests as the interact probe.
					// From the front the player may move at once. From the top, canmoveinladder
					// starts false, so the hold state first slides the player down below the top.
					if(hit.collider.gameObject.layer == 27)//ladder
					{
						newpos = hit.collider.gameObject.transform.InverseTransformPoint(transform.position);
						if(newpos.z < 0)//frente da escada
						{
							if(hit.distance < userange/2)
							{
								if(transform.position.y > hit.collider.gameObject.transform.position.y - (hit.collider.bounds.size.y/2) + 0.7f)
								{
									if(transform.position.y <  hit.collider.gameObject.transform.position.y + (hit.collider.bounds.size.y/2) - 1f)
									{
										interact_obj = hit.collider.gameObject;//vai mexer na escada
										legstate = 8;
										canmoveinladder = true;
										legs.GetComponent<Animation>().CrossFade("hold_ladder",0.3f);
										GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"hold_ladder",0.3f,legs.GetComponent<Animation>()["hold_ladder"].speed);
										armstate = 17;
										chest.GetComponent<Animation>().CrossFade("hold_ladder",0.3f);
										GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"hold_ladder",0.3f,chest.GetComponent<Animation>()["hold_ladder"].speed);
										armrottype = 1;
										GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
										canspin = false;
									}
								}
							}
						}
						else//cima da escada
						{
							if(transform.position.y >  hit.collider.gameObject.transform.position.y + (hit.collider.bounds.size.y/2))
							{
								interact_obj = hit.collider.gameObject;//vai mexer na escada
								legstate = 8;
								canmoveinladder = false;
								legs.GetComponent<Animation>().CrossFade("hold_ladder",0.3f);
								GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"hold_ladder",0.3f,legs.GetComponent<Animation>()["hold_ladder"].speed);
								armstate = 17;
								chest.GetComponent<Animation>().CrossFade("hold_ladder",0.3f);
								GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"hold_ladder",0.3f,chest.GetComponent<Animation>()["hold_ladder"].speed);
								armrottype = 1;
								GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
								canspin = false;
							}
						}
					}
					// Ammo crate: ammo goes to the selected slot if it holds a gun, otherwise to
					// the first slot that holds one. itemtoload records that slot before the grant
					// is requested. With no gun, nothing is taken. Setting a to item.Length ends
					// the search loop.
					if(hit.collider.gameObject.layer == 22)//pegou ammo
					{
						if(item[itemselected] >= 0)//item batido
						{
							if(gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[itemselected]].tipo == 0)//gun
							{
								itemtoload = itemselected;
								if(Network.isClient)
								{
									hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabammocrate",RPCMode.Server,myid);
								}
								else
								{
									hit.collider.gameObject.GetComponent<sc_ammocrate>().grabammocrate(myid);
								}
								reloadact1 = true;
								soundsources[0].clip = sounds[1];
								soundsources[0].Play();
								GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
							}
							else//autoselect
							{
								itemtoload = -1;
								for(a = 0;a < item.Length;a++)//achar uma arma
								{
									if(item[a] >= 0 && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[a]].tipo == 0)//gun
									{
										itemtoload = a;
										a = item.Length;//break
									}
								}
								if(itemtoload >= 0)//achou
								{
									if(Network.isClient)
									{
										hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabammocrate",RPCMode.Server,myid);
									}
									else
									{
										hit.collider.gameObject.GetComponent<sc_ammocrate>().grabammocrate(myid);
									}
									reloadact1 = true;
									soundsources[0].clip = sounds[1];
									soundsources[0].Play();
									GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
								}
							}
						}
						else//item da mao nao batido
						{
							itemtoload = -1;
							for(a = 0;a < item.Length;a++)//achar uma arma
							{
								if(item[a] >= 0 && gamecontrol.GetComponent<sc_gamecontrol>().itemlist[item[a]].tipo == 0)//gun
								{
									itemtoload = a;
									a = item.Length;//break
								}
							}
							if(itemtoload >= 0)//achou
							{
								if(Network.isClient)
								{
									hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabammocrate",RPCMode.Server,myid);
								}
								else
								{
									hit.collider.gameObject.GetComponent<sc_ammocrate>().grabammocrate(myid);
								}
								reloadact1 = true;
								soundsources[0].clip = sounds[1];
								soundsources[0].Play();
								GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
							}
						}
					}
					// A revive starts only if nobody is already reviving that body. The legs and
					// arms take the CPR poses, yaw is locked and the bar starts at 0.
					if(hit.collider.gameObject.layer == 20 && !hit.collider.gameObject.GetComponent<sc_deadbodyparts>().owner.GetComponent<sc_deadplayer>().died)//revive
					{
						revivetarget = hit.collider.gameObject.GetComponent<sc_deadbodyparts>().owner;
						if(!revivetarget.gameObject.GetComponent<sc_deadplayer>().reviving)
						{
							revivetarget.gameObject.GetComponent<NetworkView>().RPC("setreviving",RPCMode.Others,true);
							legstate = 7;
							legs.GetComponent<Animation>().CrossFade("cprleg",0.3f);
							GetComponent<NetworkView>().RPC("fadeleganim",RPCMode.Others,"cprleg",0.3f,legs.GetComponent<Animation>()["cprleg"].speed);
							armstate = 10;
							chest.GetComponent<Animation>().CrossFade("cprhand",0.3f);
							GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"cprhand",0.3f,chest.GetComponent<Animation>()["cprhand"].speed);
							armrottype = 1;
							GetComponent<NetworkView>().RPC("setrot",RPCMode.Others,armrottype);
							canspin = false;
							reloadact1 = true;
							rpcbar = 0;
							rpcconter = 0;
						}
					}
					// Loot. A plain item needs a free slot, meaning a value below 0. Ammo is taken
					// as ammo if some slot holds its gunid; otherwise it is taken as an item when
					// a slot is free. reloadact1 is set after any loot hit, even if nothing was
					// taken.
					if(hit.collider.gameObject.layer == 15)//pegou item ou municao
					{
						if(hit.collider.gameObject.GetComponent<sc_ammo>() == null)//item
						{
							doit = false;
							for(a = 0;a < item.Length;a++)//pega item
							{
								if(item[a] < 0)
								{
									doit = true;
									a = item.Length;
								}
							}
							if(doit)
							{
								if(Network.isClient)
								{
									hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabitem",RPCMode.Server,myid);
								}
								else
								{
									hit.collider.gameObject.GetComponent<sc_canbetaken>().grabitem(myid);
								}
								soundsources[0].clip = sounds[1];
								soundsources[0].Play();
								GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
							}
						}
						else//ammo
						{
							doit = false;
							for(a = 0;a < item.Length;a++)//pega ammo
							{
								if(item[a] == hit.collider.gameObject.GetComponent<sc_ammo>().gunid)
								{
									doit = true;
									a = item.Length;
								}
							}
							if(doit)
							{
								if(Network.isClient)
								{
									hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabammo",RPCMode.Server,myid);
								}
								else
								{
									hit.collider.gameObject.GetComponent<sc_ammo>().grabammo(myid);
								}
								soundsources[0].clip = sounds[1];
								soundsources[0].Play();
								GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
							}
							else//nao pegou ammo
							{
								hasfreeslot = false;
								for(a = 0;a < item.Length;a++)//pega item
								{
									if(item[a] < 0)
									{
										hasfreeslot = true;
										a = item.Length;
									}
								}
								if(hasfreeslot)
								{
									if(Network.isClient)
									{
										hit.collider.gameObject.GetComponent<NetworkView>().RPC("grabitem",RPCMode.Server,myid);
									}
									else
									{
										hit.collider.gameObject.GetComponent<sc_canbetaken>().grabitem(myid);
									}
									soundsources[0].clip = sounds[1];
									soundsources[0].Play();
									GetComponent<NetworkView>().RPC("playasound",RPCMode.Others,1,0);
								}
							}
						}
						reloadact1 = true;
					}
				}
			}
			if(animationcont > 500f)
			{
				armstate = 7;
				animationcont = 0;
				if(item[itemselected] >= 0)
				{
					animateinoptions();
				}
				else
				{
					chest.GetComponent<Animation>().CrossFade("nogunidle",0.2f);
					GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,"nogunidle",0.2f,chest.GetComponent<Animation>()["nogunidle"].speed);//damn you don't have a gun
				}
			}
		}
		if(armstate == 7)//interact hand afther
		{
			animationcont += 1000 * Time.deltaTime;
			if(animationcont > 200f)
			{
				armstate = 0;
				animationcont = 0;
			}
		}
		// Reload grab phase at 100 per second. Past releasemoment the magazine mesh is hidden and
		// the clip-out sound spawns once. Past grabmoment a magazine copy is attached to the left
		// hand once. The second grab block gives guns without magmesh the hand magazine too; with
		// magmesh, reloadact2 is already set. At grabtime the put phase starts.
		if(armstate == 4)//reload
		{
			animationcont += 100 * Time.deltaTime;
			if(handitem.GetComponent<sc_gunscript>().magmesh != null)
			{
				if(!reloadact1 && animationcont > handitem.GetComponent<sc_gunscript>().releasemoment)
				{
					handitem.GetComponent<sc_gunscript>().magmesh.GetComponent<Renderer>().enabled = false;
				}
				if(!reloadact4 && animationcont > handitem.GetComponent<sc_gunscript>().releasemoment)
				{
					if(handitem.GetComponent<sc_gunscript>().clipoutsound != null)
					{
						Network.Instantiate(handitem.GetComponent<sc_gunscript>().clipoutsound,handitem.position,handitem.rotation,6);
					}
					reloadact4 = true;
				}
				if(!reloadact2 && animationcont > handitem.GetComponent<sc_gunscript>().grabmoment)
				{
					if(handitem.GetComponent<sc_gunscript>().magprefab != null)
					{
						lhandmag = (Transform)Instantiate(handitem.GetComponent<sc_gunscript>().magprefab);
						lhandmag.parent = lhandpos;
						lhandmag.localPosition = Vector3.zero;
						lhandmag.localEulerAngles = Vector3.zero;
					}
					reloadact2 = true;
				}
			}
			if(handitem.GetComponent<sc_gunscript>().magprefab != null && !reloadact2 && animationcont > handitem.GetComponent<sc_gunscript>().grabmoment)
			{
				if(handitem.GetComponent<sc_gunscript>().magprefab != null)
				{
					lhandmag = (Transform)Instantiate(handitem.GetComponent<sc_gunscript>().magprefab);
					lhandmag.parent = lhandpos;
					lhandmag.localPosition = Vector3.zero;
					lhandmag.localEulerAngles = Vector3.zero;
				}
				reloadact2 = true;
			}
			if(animationcont > handitem.GetComponent<sc_gunscript>().grabtime)
			{
				reloadact1 = false;
				reloadact2 = false;
				armstate = 5;
				animationcont = 0;
				chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadputanim,0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().reloadputanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadputanim].speed);
			}
		}
		if(armstate == 5)//putreload
		{
			animationcont += 100 * Time.deltaTime;
			// Put phase: the magazine mesh stays hidden until putmoment. Then the hand magazine is
			// removed, the mesh is shown and the clip-in sound spawns, once. Past reloadendtime
			// the gun's end animation plays once.
			if(handitem.GetComponent<sc_gunscript>().magmesh != null && animationcont < handitem.GetComponent<sc_gunscript>().putmoment)
			{
				handitem.GetComponent<sc_gunscript>().magmesh.GetComponent<Renderer>().enabled = false;
			}
			if(!reloadact1 && animationcont > handitem.GetComponent<sc_gunscript>().putmoment)
			{
				if(lhandmag != null)//desliga a mag da mao
				{
					Destroy(lhandmag.gameObject);
				}
				if(handitem.GetComponent<sc_gunscript>().magmesh != null)
				{
					handitem.GetComponent<sc_gunscript>().magmesh.GetComponent<Renderer>().enabled = true;
				}
				if(handitem.GetComponent<sc_gunscript>().clipinsound != null)//som de insert
				{
					Network.Instantiate(handitem.GetComponent<sc_gunscript>().clipinsound,handitem.position,handitem.rotation,6);
				}
				reloadact1 = true;
			}
			if(!reloadact3 && animationcont > handitem.GetComponent<sc_gunscript>().reloadendtime)
			{
				if(handitem.GetComponent<sc_gunscript>().animatedmesh != null && handitem.GetComponent<sc_gunscript>().reloadanimEND != "null")//animated weapon
				{
					handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().reloadanimEND].speed = handitem.GetComponent<sc_gunscript>().reloadanimENDspeed;
					handitem.GetComponent<sc_gunscript>().animatedmesh.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().reloadanimEND,0.05f);
				}
				reloadact3 = true;
			}
			if(animationcont > handitem.GetComponent<sc_gunscript>().puttime)
			{
				reloadact1 = false;
				reloadact2 = false;
				armstate = 0;
				animationcont = 0;
				chest.GetComponent<Animation>().CrossFade(handitem.GetComponent<sc_gunscript>().idleanim,0.2f);
				GetComponent<NetworkView>().RPC("fadearmanim",RPCMode.Others,handitem.GetComponent<sc_gunscript>().idleanim,0.2f,chest.GetComponent<Animation>()[handitem.GetComponent<sc_gunscript>().idleanim].speed);
				// At puttime, up to reloadamount moves from reserve to magazine, and any excess
				// over maxammo goes back. Example: maxammo 30, quant 25, reloadamount 30 and ammo
				// 40 give ammo 10 and quant 55, then the excess of 25 returns, ending at quant 30
				// and ammo 35.
				if(ammo[itemselected] >= handitem.GetComponent<sc_gunscript>().reloadamount)//converte de ammo pra quant
				{
					ammo[itemselected] -= handitem.GetComponent<sc_gunscript>().reloadamount;
					quant[itemselected] += handitem.GetComponent<sc_gunscript>().reloadamount;
				}
				else
				{
					quant[itemselected] += ammo[itemselected];
					ammo[itemselected] = 0;
				}
				if(quant[itemselected] > handitem.GetComponent<sc_gunscript>().maxammo)
				{
					ammo[itemselected] += quant[itemselected] - handitem.GetComponent<sc_gunscript>().maxammo;
					quant[itemselected] = handitem.GetComponent<sc_gunscript>().maxammo;
				}
			}
		}
		if(armstate == 2)
		{
			// Lowering: after the first frame the selection can still change. At 220 ms the new
			// slot becomes current, the old hand model is destroyed and generatehanditem builds
			// the new one.
			if(animationcont > 0)//desce
			{
				itemtoselect -= (int)Input.GetAxis("MouseWheel");
				if(itemtoselect < 0){itemtoselect = 9;}
				if(itemtoselect > 9){itemtoselect = 0;}
				//picked a number
				if(Input.GetKey("1")){itemtoselect = 0;}
				if(Input.GetKey("2")){itemtoselect = 1;}
				if(Input.GetKey("3")){itemtoselect = 2;}
				if(Input.GetKey("4")){itemtoselect = 3;}
				if(Input.GetKey("5")){itemtoselect = 4;}
				if(Input.GetKey("6")){itemtoselect = 5;}
				if(Input.GetKey("7")){itemtoselect = 6;}
				if(Input.GetKey("8")){itemtoselect = 7;}
				if(Input.GetKey("9")){itemtoselect = 8;}
				if(Input.GetKey("0")){itemtoselect = 9;}
			}
			animationcont += 1000 * Time.deltaTime;
			if(animationcont > 220f)
			{
				armstate = 3;
				animationcont = 0;
				itemselected = itemtoselect;
				if(handitem != null)
				{
					Destroy(handitem.gameObject);
				}
				generatehanditem();
			}
		}
		// Raising takes 220 ms more before the arms are idle. A selection changed here is applied
		// by the idle state, which starts another change.
		if(armstate == 3)
		{
			if(animationcont > 0)//desce
			{
				itemtoselect -= (int)Input.GetAxis("MouseWheel");
				if(itemtoselect < 0){itemtoselect = 9;}
				if(itemtoselect > 9){itemtoselect = 0;}
				//picked a number
				if(Input.GetKey("1")){itemtoselect = 0;}
				if(Input.GetKey("2")){itemtoselect = 1;}
				if(Input.GetKey("3")){itemtoselect = 2;}
				if(Input.GetKey("4")){itemtoselect = 3;}
				if(Input.GetKey("5")){itemtoselect = 4;}
				if(Input.GetKey("6")){itemtoselect = 5;}
				if(Input.GetKey("7")){itemtoselect = 6;}
				if(Input.GetKey("8")){itemtoselect = 7;}
				if(Input.GetKey("9")){itemtoselect = 8;}
				if(Input.GetKey("0")){itemtoselect = 9;}
			}
			animationcont += 1000 * Time.deltaTime;
			if(animationcont > 220f)
			{
				armstate = 0;
			}
		}
		//fim  dos movimentos
		if(controled)
		{
			// Camera sway: mouse motion shifts the camera's local x and y, at 40 percent while
			// zoomed, within plus or minus camxmax and camymax. The y shift uses twice camymax per
			// unit of input.
			if(zooming)
			{
				newpos = cam.localPosition;
				newpos.x = cam.localPosition.x + (Input.GetAxis("Mouse X") * Time.deltaTime * camxmax * 0.4f);//cam x
				cam.localPosition = newpos;
			}
			else
			{
				newpos = cam.localPosition;
				newpos.x = cam.localPosition.x + (Input.GetAxis("Mouse X") * Time.deltaTime * camxmax);//cam x
				cam.localPosition = newpos;
			}
			if(cam.localPosition.x > camxmax)
			{
				newpos = cam.localPosition;
				newpos.x = camxmax;
				cam.localPosition = newpos;
			}
			if(cam.localPosition.x < -camxmax)
			{
				newpos = cam.localPosition;
				newpos.x = -camxmax;
				cam.localPosition = newpos;
			}
			if(zooming)
			{
				newpos = cam.localPosition;
				newpos.y = cam.localPosition.y + (Input.GetAxis("Mouse Y") * Time.deltaTime * camymax * 2 * 0.4f);//cam y
				cam.localPosition = newpos;
			}
			else
			{
				newpos = cam.localPosition;
				newpos.y = cam.localPosition.y + (Input.GetAxis("Mouse Y") * Time.deltaTime * camymax * 2);//cam y
				cam.localPosition = newpos;
			}
			if(cam.localPosition.y > camymax)
			{
				newpos = cam.localPosition;
				newpos.y = camymax;
				cam.localPosition = newpos;
			}
			if(cam.localPosition.y < -camymax)
			{
				newpos = cam.localPosition;
				newpos.y = -camymax;
				cam.localPosition = newpos;
			}
		}
		// The offset then returns toward 0 at camxmax or camymax per second, snapping to 0 when it
		// would overshoot. This runs even without control.
		if(cam.localPosition.x > 0)
		{
			newpos = cam.localPosition;
			newpos.x -= Time.deltaTime * camxmax;
			cam.localPosition = newpos;
			if(cam.localPosition.x < 0)
			{
				newpos = cam.localPosition;
				newpos.x = 0;
				cam.localPosition = newpos;
			}
		}
		if(cam.localPosition.x < 0)
		{
			newpos = cam.localPosition;
			newpos.x += Time.deltaTime * camxmax;
			cam.localPosition = newpos;
			if(cam.localPosition.x > 0)
			{
				newpos = cam.localPosition;
				newpos.x = 0;
				cam.localPosition = newpos;
			}
		}
		if(cam.localPosition.y > 0)
		{
			newpos = cam.localPosition;
			newpos.y -= Time.deltaTime * camymax;
			cam.localPosition = newpos;
			if(cam.localPosition.y < 0)
			{
				newpos = cam.localPosition;
				newpos.y = 0;
				cam.localPosition = newpos;
			}
		}
		if(cam.localPosition.y < 0)
		{
			newpos = cam.localPosition;
			newpos.y += Time.deltaTime * camymax;
			cam.localPosition = newpos;
			if(cam.localPosition.y > 0)
			{
				newpos = cam.localPosition;
				newpos.y = 0;
				cam.localPosition = newpos;
			}
		}
		// Diagonal input is scaled by 0.707, about 1 over the square root of 2, so x = z = 4
		// becomes about 2.83 each, a combined speed of 4 again.
		movimento.y = vy;
		if(movimento.x != 0 && movimento.z != 0)//movimento na diagonal
		{
			movimento.z *= 0.707f;
			movimento.x *= 0.707f;
		}
		// TransformDirection maps the body-relative vector into world space.
		movimento = transform.TransformDirection(movimento);//global pra local
		if(legstate != 0)//nao ta no ar
		{
			// On the ground, vertical speed is dropped, except during the roll, which keeps its
			// own gravity. When the ground is within 1.35 but farther than 1.16, a downward speed
			// of 1.16 minus the distance pulls the pivot back to 1.16 above it; at 1.3 that speed
			// is -0.14.
			if(legstate != 11)
			{
				movimento.y = 0;//so pular (sem queda)
			}
			//cola no chao
			if(Physics.Raycast(transform.position,-Vector3.up,out hit,1.35f,mask) && 1.16 - hit.distance < 0)//hit chao
			{
				movimento.y = 1.16f - hit.distance;
			}
		}
		// Slope push while grounded and moving. angle is the cosine between the horizontal part of
		// the ground normal and the move direction, clamped at 0, so it is positive only when
		// moving downhill. On slopes where 1 - normal.y is below 0.5 (under 60 degrees), downward
		// speed grows with steepness and speed: normal.y 0.9 at speed 4, straight downhill, gives
		// -4.
		if(isgrounded && legstate != 1 && legstate != 0)//no chao
		{
			v2.x = movimento.x;
			v2.y = movimento.z;
			angle = Vector2.Dot(new Vector2(step_normal.x,step_normal.z).normalized,v2.normalized);
			if(angle < 0)
			{
				angle = 0;
			}
			if(1f - step_normal.y < 0.5f)
			{
				movimento.y -= (1f - step_normal.y) * v2.magnitude * 10f * angle;//desliza na rampa dependendo do quanto ela e inclinada
			}
		}
		// The Rigidbody velocity is replaced outright every frame, not added to.
		GetComponent<Rigidbody>().velocity = movimento;
		//rot e pos
		if(senddata)
		{
			// Position broadcast at about sendrate per second. dataconter gains 1000 * sendrate
			// per second and resets to 0 past 1000, so there is at most one send per frame, and
			// sendrate 10 sends about 10 per second. Yaw and pitch are truncated to int.
			dataconter += 1000 * sendrate * Time.deltaTime;
			if(dataconter > 1000)
			{
				in1 = (int)transform.eulerAngles.y;
				in2 = (int)headang;
				GetComponent<NetworkView>().RPC("setposstuff",RPCMode.Others,in1,in2,transform.position,exposi,exposiback,bending);
				dataconter = 0;
			}
		}
		//----------------------------------morre e verificações aqui-----------
		if(GetComponent<sc_life>().quantia <= 0)
		{
			// Death. Health is clamped at 0. In gamestate 3, before the match has started, nothing
			// else happens and the player stays alive at 0.
			GetComponent<sc_life>().quantia = 0;
			doit = true;
			if(gamecontrol.GetComponent<sc_gamecontrol>().gamestate == 3 && !gamecontrol.GetComponent<sc_gamecontrol>().matchcontroller.GetComponent<sc_matchcontroller>().gamestarted)
			{
				doit = false;
			}
			if(doit)
			{
				cam.GetComponent<sc_camcript>().to_fov = def_fov;//cam
				// Any revive in progress is cancelled. A networked dead body then takes over the
				// appearance, the ten inventory slots, the name and the spawner's playerobj, with
				// one life fewer.
				if(revivetarget != null)//deu forgive no cpr
				{
					revivetarget.gameObject.GetComponent<NetworkView>().RPC("setreviving",RPCMode.Others,false);
				}
				//-- ao morrer -------
				uau = (Transform)Network.Instantiate(deadbody,transform.position,transform.rotation,0);
				uau.GetComponent<sc_deadplayer>().beardnum = beardnum;
				uau.GetComponent<sc_deadplayer>().beardcolor = beardcolor;
				uau.GetComponent<sc_deadplayer>().shirtcolor = shirtcolor;
				uau.GetComponent<sc_deadplayer>().myskin = myskin;
				uau.GetComponent<sc_deadplayer>().dead_sync_aparence(-1,myskin,beardcolor,shirtcolor);
				if(Network.isClient)
				{
					myspawner.GetComponent<NetworkView>().RPC("sendchat",RPCMode.Server,playername + " is dying!",2);
				}
				else
				{
					myspawner.GetComponent<sc_spawner>().sendchat(playername + " is dying!",2);
				}
				//
				for(a = 0;a < 10;a++)
				{
					uau.GetComponent<sc_deadplayer>().invent[a] = item[a];
					uau.GetComponent<sc_deadplayer>().quant[a] = quant[a];
					uau.GetComponent<sc_deadplayer>().ammo[a] = ammo[a];
				}
				uau.gameObject.GetComponent<NetworkView>().RPC("senddeadname",RPCMode.Others,playername);
				uau.GetComponent<sc_onlinedeadplayer>().enabled = false;
				myspawner.GetComponent<sc_spawner>().playerobj = uau;
				uau.GetComponent<sc_deadplayer>().myspawner = myspawner;
				uau.GetComponent<sc_deadplayer>().lifes = lifes - 1;
				// Out of lives, the body is marked died for all peers, including later joiners.
				// Every one of the ten slots is dropped around the spot, within plus or minus 1
				// horizontally and 0.5 vertically.
				if(lifes <= 0)//ocupando lugar pra sempre
				{
					uau.GetComponent<sc_deadplayer>().state = 1;
					uau.GetComponent<sc_deadplayer>().died = true;
					uau.GetComponent<NetworkView>().RPC("setdied",RPCMode.AllBuffered);
					//drop inventory
					for(a = 0;a < 10;a ++)
					{
						newpos = transform.position;
						newpos.x += Random.Range(-1f,1f);
						newpos.z += Random.Range(-1f,1f);
						newpos.y += Random.Range(-0.5f,0.5f);
						if(Network.isClient)
						{
							myspawner.GetComponent<NetworkView>().RPC("dropitem",RPCMode.Server,item[a],newpos,transform.rotation,quant[a],ammo[a]);
						}
						else
						{
							myspawner.GetComponent<sc_spawner>().dropitem(item[a],newpos,transform.rotation,quant[a],ammo[a]);
						}
					}
				}
				//--
				uau.GetComponent<sc_deadplayer>().gamecontrol = gamecontrol;//passa os valores pro corpo
				uau.GetComponent<sc_deadplayer>().cam = cam;
				uau.GetComponent<sc_deadplayer>().playername = playername;
				uau.GetComponent<sc_deadplayer>().mouse_sense = mouse_sense;
				uau.GetComponent<sc_deadplayer>().myid = myid;
				uau.GetComponent<sc_deadplayer>().autoreload = autoreload;
				// The body's head mesh is removed because the camera moves inside that head. Out of
				// lives the body is removed after dietime, so the camera goes to the observer instead.
				Destroy(uau.GetComponent<sc_deadplayer>().headmesh.gameObject);
				cam.parent = lifes <= 0 ? gamecontrol.GetComponent<sc_gamecontrol>().scenecontroller.GetComponent<sc_scenecontroller>().observator : uau.GetComponent<sc_deadplayer>().head;
				cam.localPosition = Vector3.zero;
				cam.localEulerAngles = Vector3.zero;
				// canspawn is switched off on the spawner. killmebuffered is buffered, so later
				// joiners also receive it.
				myspawner.GetComponent<sc_spawner>().canspawn = false;
				GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.AllBuffered);
			}
		}
		// Noise alerts zombies within barulho / 4, so a jump's 80 reaches 20 units. A rise over
		// last frame's noise alerts them at once. Otherwise fakebarulho eases down, and each
		// second a fresh alert goes out at the current level. The server calls hearnoise directly,
		// and a client sends it to the server.
		if(barulho > lastbarulho)
		{
			fakebarulho = barulho;
			zbs = GameObject.FindGameObjectsWithTag("zumbi");
			for(a = 0;a < zbs.Length;a++)
			{
				if(Vector3.Distance(zbs[a].transform.position,transform.position) < barulho/4)
				{
					if(Network.isServer)
					{
						zbs[a].GetComponent<sc_zumbi>().hearnoise(myid);
					}
					else
					{
						zbs[a].GetComponent<NetworkView>().RPC("hearnoise",RPCMode.Server,myid);
					}
				}
			}
		}
		else
		{
			fakebarulho = Mathf.Lerp(fakebarulho,barulho,4 * Time.deltaTime);
			soundwarningcont += 1 * Time.deltaTime;
			if(soundwarningcont > 1)//envia um som ainda mais forte pra algum zumbi que mudou o game control, delay de 1s
			{
				zbs = GameObject.FindGameObjectsWithTag("zumbi");
				for(a = 0;a < zbs.Length;a++)
				{
					if(Vector3.Distance(zbs[a].transform.position,transform.position) < barulho/4)
					{
						if(Network.isServer)
						{
							zbs[a].GetComponent<sc_zumbi>().hearnoise(myid);
						}
						else
						{
							zbs[a].GetComponent<NetworkView>().RPC("hearnoise",RPCMode.Server,myid);
						}
					}
				}
				soundwarningcont = 0;
			}
		}
		// Exposure scales with the time coefficient: 0 halves it and 1 leaves it unchanged. A
		// light on the belt forces full exposure.
		exposi = exposi * (0.5f + timecontroler.timecoef/2);//nao e considerado no envio da pos mas e considerado na AI
		exposiback = exposiback * (0.5f + timecontroler.timecoef/2);
		//
		if(cintoitem != null)
		{
			if(cintoitem.GetComponent<sc_throwable>().islight)
			{
				exposi = 1;
				exposiback = 1;
			}
		}
		//
		lastbarulho = barulho;
		// lastbarulho, stored just above, is used by the next frame's rise test. currentlife eases
		// toward health at rate 10 and snaps to it within 0.5.
		fake_exposi = Mathf.Lerp(fake_exposi,exposi,4 * Time.deltaTime);
		currentlife = Mathf.Lerp(currentlife,GetComponent<sc_life>().quantia,10 * Time.deltaTime);
		if(currentlife > GetComponent<sc_life>().quantia - 0.5f && currentlife < GetComponent<sc_life>().quantia + 0.5f)
		{
			currentlife = GetComponent<sc_life>().quantia;
		}
		//
		if(bleeding <= 0)
		{
			// Health regenerates 0.4 per second when not bleeding, but never above sec_life.
			// sec_life therefore caps health, and pulls it down when it is lower: 80 health with
			// sec_life 70 becomes 70 here.
			GetComponent<sc_life>().quantia += 0.4f * Time.deltaTime;
			if(GetComponent<sc_life>().quantia > sec_life)
			{
				GetComponent<sc_life>().quantia = sec_life;
			}
		}
	}
}
