// The player in a match, spawned by the host's sc_spawner in play's map (a quick game
// from the menu), driven by play's keys, axes and buttons. The map's tryouts stand north of the
// spawn (play/PlayerTryouts.cs): the climb wall's face at z 12.5, the low wall at x 6, z 12.8, the
// ladder at x -6, z 13, and on the ground at z 9 a grenade (x -4), a medkit (-2), pistol ammo (0),
// an ammo crate (2) and a loot bag (4).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Harness {
	static sc_player Me { get { return GameObject.FindGameObjectsWithTag("Player").Select(g => g.GetComponent<sc_player>()).FirstOrDefault(p => p.GetComponent<NetworkView>().isMine); } }
	static float Life (Component c) { return c.GetComponent<sc_life>().quantia; }
	static string F (float f) { return f.ToString(CultureInfo.InvariantCulture); }
	static Rect HudBox (float y) { return GUI.lastFrame.Last(c => c.kind == "Box" && c.rect.y == y).rect; }

	/// <summary>Hosts a quick game from the menu; Return starts the match (wave 1 rises far away).
	/// Every test draws the same random numbers (spread, the zombies' turns), whatever ran before.</summary>
	sc_player Host (bool match = false) {
		UnityEngine.Random.rng = new System.Random(1);
		Start("start");
		Do("frames 2", "click Multiplayer", "click Quick game", "frames 3");
		if (match) Do("press Return", "frames 1");
		return Me;
	}

	/// <summary>Stands the player on the ground at x, z, facing the yaw, looking level.</summary>
	static void Place (sc_player p, float x, float z, float yaw = 0) {
		p.transform.position = new Vector3(x, 1.16f, z);
		p.transform.eulerAngles = new Vector3(0, yaw, 0);
		p.headang = 0;
	}

	void Until (Func<bool> done, int frames) {
		for (int i = 0; i < frames && !done(); i++) Frames(1);
		Assert.True(done());
	}

	/// <summary>A zombie of wave 1, risen, brought in front of the player (the others stay far away).</summary>
	sc_zumbi Zombie (sc_player p, float ahead) {
		sc_zumbi z = GameObject.FindGameObjectsWithTag("zumbi")[0].GetComponent<sc_zumbi>();
		Do("frames 1");
		Until(() => z.state != -1, 200);
		z.transform.position = p.transform.position + p.transform.forward * ahead + Vector3.up * 0.12f;
		return z;
	}

	/// <summary>Turns the look (Mouse Y) until the gun's muzzle points at the target, as a player corrects his aim.</summary>
	void AimAt (sc_player p, Transform target) {
		for (int i = 0; i < 3; i++) {
			Transform o = p.handitem.GetComponent<sc_gunscript>().output;
			Vector3 d = target.position - o.position;
			float pitch = Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
			Do("axis Mouse Y " + F((pitch - p.headang) / (p.zooming ? 0.4f : 1)), "frames 1", "axis Mouse Y 0");
		}
	}

	[Fact]
	public void WalkStrafeBackCrouchSprintJumpLeanAndLook () {
		sc_player p = Host();
		Place(p, 0, 0);
		Do("axis Vertical 1", "frames 25", "axis Vertical 0", "frames 1");
		Assert.InRange(p.transform.position.z, 1.3f, 1.6f);
		Do("axis Horizontal -1", "frames 25", "axis Horizontal 0", "frames 1");
		Assert.InRange(p.transform.position.x, -1.6f, -1.3f);
		Do("axis Vertical -1", "frames 25", "axis Vertical 0", "frames 1");
		Assert.InRange(p.transform.position.z, 0.4f, 0.7f);
		Do("hold LeftControl", "frames 2");
		Assert.True(p.crouching && Shown("<icon_crouching>"));
		Do("release LeftControl", "frames 20");
		Assert.True(Shown("<icon_standing>"));

		// The sprint bar (HUD, 2 px a point) drains 10 a second and comes back at rest.
		Do("axis Sprint 1", "frames 50");
		Assert.Equal(6, p.legstate);
		Assert.InRange(HudBox(680).width, 188, 192);
		Do("axis Sprint 0", "frames 50");
		Assert.InRange(HudBox(680).width, 205, 210);

		Do("press Jump");
		Assert.True(p.legstate == 0 && p.vy == p.jumpspeed);
		Until(() => p.legstate == 1, 60);
		Assert.True(p.transform.position.y < 1.4f);

		Do("hold Z", "frames 40");
		Assert.True(p.bending > 15);
		Do("release Z", "hold X", "frames 80", "release X");
		Assert.True(p.bending < -15);
		Do("axis Mouse X 30", "axis Mouse Y 20", "frames 1", "axis Mouse X 0", "axis Mouse Y 0", "frames 1");
		Assert.Equal(30, p.transform.eulerAngles.y, 0);
		Assert.Equal(Mathf.Sin(20 * Mathf.Deg2Rad), p.cam.forward.y, 1);
	}

	[Fact]
	public void FallDamageAboveFourPointSixAndTheRollHalvesIt () {
		sc_player p = Host();
		float Fall (float height, bool roll) {
			Place(p, 20, 0);
			p.transform.position = new Vector3(20, height, 0);
			p.GetComponent<sc_life>().quantia = p.sec_life = 100;
			if (roll) Do("hold LeftControl");
			Do("frames 2");
			Until(() => p.legstate != 0, 100);
			float drop = p.startjump - p.transform.position.y, lost = 100 - Life(p);
			if (roll) {
				Assert.Equal(11, p.legstate);
				Assert.Equal((drop - 4.6f) * 5, lost, 1);
				Do("frames 70");
				Assert.True(p.legstate == 1 && p.crouching);
				Do("release LeftControl");
			} else {
				Assert.Equal(Math.Max(0, drop - 4.6f) * 10, lost, 1);
			}
			return lost;
		}
		Assert.Equal(0, Fall(4, false), 1);
		Assert.InRange(Fall(10, false), 40, 45);
		Assert.InRange(Fall(10, true), 20, 23);
	}

	[Fact]
	public void GrabAndClimbAWallVaultALowOneAndTakeTheLadder () {
		sc_player p = Host();
		Place(p, 0, 11.9f);
		Do("press Jump", "hold Interact", "frames 10", "release Interact");
		Assert.Equal(13, p.legstate);
		Do("axis Vertical 1", "frames 5", "axis Vertical 0");
		Assert.Equal(14, p.legstate);
		Do("frames 60");
		Assert.Equal(1, p.legstate);
		Assert.True(p.transform.position.y > 2.5f && p.transform.position.z > 12.6f);

		Place(p, 6, 11);
		Do("frames 2", "axis Sprint 1", "frames 3", "hold Interact");
		Until(() => p.legstate == 15, 30);
		Do("release Interact", "axis Sprint 0");
		Do("frames 60");
		Assert.True(p.legstate == 1 && p.transform.position.z > 13.5f);

		Place(p, -6, 12.2f);
		Do("frames 2");
		Assert.True(p.interacttype == 4 && Shown("<sign_ladder>"));
		Do("press Interact", "frames 20");
		Assert.Equal(8, p.legstate);
		Do("axis Vertical 1");
		Until(() => p.legstate == 10, 100);
		Do("axis Vertical 0", "frames 80");
		Assert.True(p.legstate == 1 && p.transform.position.y > 4);
	}

	[Fact]
	public void AimShootAZombieAndItsHeadRecoilReloadAndRockets () {
		sc_player p = Host(true);
		Place(p, 0, 0);
		sc_zumbi z = Zombie(p, 6);
		Do("press Aim", "frames 20");
		Assert.True(p.zooming);
		Assert.Equal(55, p.cam.GetComponent<sc_camcript>().to_fov);
		Assert.InRange(p.cam.GetComponent<Camera>().fieldOfView, 55, 60);
		z.transform.position = new Vector3(0, 1.28f, 6);
		Do("press Shoot", "frames 2");
		Assert.Equal(70, Life(z));
		Assert.Equal(1.5f, p.headang, 1);
		Assert.True(Shown("11") && Shown("/ 24"));
		Do("press Aim", "frames 2");
		Assert.False(p.zooming);
		Do("press Reload", "frames 140");
		Assert.True(p.quant[0] == 12 && p.ammo[0] == 23 && Shown("/ 23"));

		// Crouched and aimed the spread is small enough to pick the head.
		Place(p, 0, 0);
		z.transform.position = new Vector3(0, 1.28f, 4);
		Do("hold LeftControl", "press Aim", "frames 25");
		z.transform.position = new Vector3(0, 1.28f, 4);
		AimAt(p, z.head);
		Do("press Shoot", "frames 2", "release LeftControl", "press Aim");
		Assert.Equal(30, z.headlife);

		// A rocket explodes where it hits (sc_explosao): 400 at the centre, nothing past 12; the
		// zombie walks into its path.
		p.receiveitem(6, 1, 3);
		Place(p, 0, 0, 180);
		Do("press 3", "frames 30", "press Aim", "frames 25");
		Do("press Shoot", "frames 8");
		SC_MISSILE m = UnityEngine.Object.FindObjectsOfType<SC_MISSILE>().Single();
		z.transform.position = new Vector3(m.transform.position.x, 1.28f, -13);
		Do("frames 6");
		Assert.True(z == null || Life(z) <= 0);
		Assert.Equal(0, p.quant[2]);

		p.autoreload = true;
		Do("press Shoot");
		Assert.Equal(4, p.armstate);
	}

	[Fact]
	public void AHeldTriggerFiresAtTheGunsRate () {
		// sc_gunscript makes the SMG (rate 110) ready again 10/110 s after each shot: 11 a second.
		sc_player p = Host();
		Place(p, 0, 0);
		p.receiveitem(3, 30, 60);
		Do("press 3", "frames 30", "hold Shoot", "frames 50", "release Shoot");
		Assert.InRange(30 - p.quant[2], 10, 12);
	}

	[Fact]
	public void ReloadMovesRoundsFromTheReserveAndReturnsWhatOverflows () {
		sc_player p = Host();
		Place(p, 0, 0);
		void Reload (int quant, int ammo, int quantAfter, int ammoAfter) {
			p.quant[0] = quant;
			p.ammo[0] = ammo;
			Do("press Reload", "frames 140");
			Assert.Equal(new[] { quantAfter, ammoAfter }, new[] { p.quant[0], p.ammo[0] });
		}
		// The pistol takes 12 at a time into a 12-round magazine.
		Reload(0, 30, 12, 18);
		Reload(3, 30, 12, 21);
		Reload(0, 5, 5, 0);
		p.quant[0] = 12;
		Do("press Reload", "frames 2");
		Assert.Equal(0, p.armstate);
	}

	[Fact]
	public void MeleePunchBlockAndPush () {
		sc_player p = Host(true);
		Place(p, 0, 0);
		sc_zumbi z = Zombie(p, 1);
		Do("press 2", "frames 25");
		Assert.Equal("Knife(Clone)", p.handitem.name);
		Do("press Shoot", "frames 30");
		Assert.InRange(Life(z), 65, 75);

		// Bare hands: a punch costs 10 sprint and hurts by the move's boxe_atk; Aim blocks.
		Do("press 3", "frames 25");
		Place(p, 0, 0);
		z.transform.position = new Vector3(0, 1.28f, 1);
		float before = Life(z);
		Do("press Shoot");
		Assert.True(p.armstate == 18 && p.sprintbar <= 90);
		Do("frames 40");
		Assert.Equal(before - p.boxe_atk[p.boxenow], Life(z), 1);
		Do("hold Aim", "frames 5");
		Assert.Equal(19, p.armstate);
		float life = Life(p);
		p.GetComponent<NetworkView>().RPC("hurtbyzombie", RPCMode.All, 10f);
		Assert.Equal(life - 3, Life(p), 1);
		Do("release Aim", "frames 20");

		// With a weapon in hand Aim pushes: the ray (layer 11) stuns what it meets.
		Do("press 2", "frames 25");
		z.transform.position = new Vector3(0, 1.28f, 1);
		Do("press Aim", "frames 30");
		Assert.True(z.needtopush || z.state == 4);
	}

	[Fact]
	public void ChargeAndThrowAGrenadeThatBlowsUpAndTheBeltLight () {
		sc_player p = Host(true);
		p.receiveitem(17, 0, 2);
		p.receiveitem(16, 0, 1);
		Place(p, 0, 0);
		sc_zumbi z = Zombie(p, 20);
		Do("press 3", "frames 25", "hold Shoot", "frames 70");
		Assert.True(p.armstate == 15 && p.throw_charge > 0.9f && HudBox(675).width > 80);
		Do("release Shoot", "frames 15");
		sc_granada g = UnityEngine.Object.FindObjectsOfType<sc_granada>().Single();
		Assert.True(g.shooterobj == p.transform && g.shooter == p.myid && p.ammo[2] == 1);
		// Throw and run (the blast reaches 10); the zombie comes by the grenade as it goes off.
		Do("axis Mouse X 180", "frames 1", "axis Mouse X 0", "axis Sprint 1");
		Until(() => g.conter > g.fuse - 0.05f, 200);
		Do("axis Sprint 0");
		z.transform.position = g.transform.position + Vector3.right;
		float life = Life(p);
		Do("frames 5");
		Assert.True(g == null && (z == null || Life(z) < 100));
		Assert.True(Life(p) >= life);

		Do("frames 20", "press 4", "frames 25", "hold Mouse2", "frames 1", "release Mouse2", "frames 30");
		Assert.Equal("Flare(Clone)", p.cintoitem.name);
		Assert.False(p.luminassao.GetComponent<Light>().enabled);
	}

	[Fact]
	public void SwitchSlotsPickUpItemsAmmoAndACrateOpenABagDrop () {
		sc_player p = Host();
		Place(p, -4, 8.3f);
		Do("axis MouseWheel -1", "frames 1", "axis MouseWheel 0", "frames 30");
		Assert.Equal("Knife(Clone)", p.handitem.name);
		Do("press 1", "frames 30");
		Assert.True(p.itemselected == 0 && Shown("Pistol"));

		// Looking down at the ground items, Interact takes them.
		Do("axis Mouse Y -60", "frames 1", "axis Mouse Y 0", "frames 1");
		Assert.True(p.interacttype == 0 && Shown("<sign_loot>"));
		Do("press Interact", "frames 40");
		Assert.Equal(17, p.item[2]);
		Place(p, 0, 8.3f);
		p.headang = -60;
		Do("press Interact", "frames 40");
		Assert.Equal(48, p.ammo[0]);
		Place(p, 2, 8.3f);
		p.headang = -60;
		p.ammo[0] = 0;
		Do("frames 2");
		Assert.Equal(2, p.interacttype);
		Do("press Interact", "frames 40");
		Assert.True(p.ammo[0] > 0 && GameObject.Find("ammobox(Clone)") == null);
		Place(p, 4, 8.3f);
		p.headang = -60;
		int loose = GameObject.FindGameObjectsWithTag("grounditem").Length;
		Do("press Interact", "frames 40");
		Assert.Null(GameObject.Find("bag(Clone)"));
		Assert.Equal(loose + 7, GameObject.FindGameObjectsWithTag("grounditem").Length);

		// Alt drops one grenade, Drop the whole slot.
		loose = GameObject.FindGameObjectsWithTag("grounditem").Length;
		p.ammo[2] = 2;
		Do("press 3", "frames 30", "hold LeftAlt", "press Drop", "release LeftAlt");
		Assert.True(p.item[2] == 17 && p.ammo[2] == 1);
		Do("press Drop", "frames 2");
		Assert.True(p.item[2] == -1 && p.handitem == null);
		Assert.Equal(loose + 2, GameObject.FindGameObjectsWithTag("grounditem").Length);
	}

	[Fact]
	public void ConsumeToHealStopBleedingAndCallASupplyDropAndBuildATrap () {
		sc_player p = Host();
		Place(p, 0, 0);
		p.GetComponent<sc_life>().quantia = p.sec_life = 30;
		p.addbleed();
		foreach (int id in new[] { 14, 15, 18 }) p.receiveitem(id, 0, 1);
		Do("press 3", "frames 25", "press Shoot", "frames 330");
		Assert.True(Life(p) > 80 && p.bleeding == 0 && p.vasamento.emissionRate == 0);
		Assert.Equal(-1, p.item[2]);

		Do("press 4", "frames 25", "press Shoot", "frames 210");
		Assert.NotNull(GameObject.Find("supply(Clone)"));

		// The trap's ghost follows the look; Shoot places it once the ghost is clear.
		Do("press 5", "frames 30");
		Assert.True(p.placer != null && p.placer.GetComponent<sc_canplace>().can);
		Do("press Shoot", "frames 10");
		Assert.Single(UnityEngine.Object.FindObjectsOfType<sc_beartrap>());
		Assert.Equal(-1, p.item[4]);
	}

	[Fact]
	public void TheWheelAndTheNumberKeysWrapAroundTheTenSlots () {
		sc_player p = Host();
		Array.Copy(new[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, p.item, 10);
		p.itemselected = p.itemtoselect = 0;
		Do("axis MouseWheel 1", "frames 1", "axis MouseWheel 0", "frames 1");
		Assert.Equal(9, p.itemselected);
		Do("axis MouseWheel -1", "frames 1", "axis MouseWheel 0", "frames 1");
		Assert.Equal(0, p.itemselected);
		Do("press 0", "frames 1");
		Assert.Equal(9, p.itemselected);
		Do("press 5", "frames 1");
		Assert.Equal(4, p.itemselected);
	}

	[Fact]
	public void ReceiveItemFillsTheFirstFreeSlotAndNothingWhenFull () {
		sc_player p = Host();
		p.itemselected = p.itemtoselect = 3;
		Array.Copy(new[] { 0, 8, 12, -1, 13, -1, -1, -1, -1, -1 }, p.item, 10);
		p.receiveitem(2, 6, 12);
		Assert.True(p.item[3] == 2 && p.quant[3] == 6 && p.ammo[3] == 12);
		Assert.Equal("Shotgun(Clone)", p.handitem.name);
		p.receiveitem(17, 0, 1);
		Assert.Equal(17, p.item[5]);
		Array.Copy(Enumerable.Repeat(13, 10).ToArray(), p.item, 10);
		p.receiveitem(17, 0, 1);
		Assert.DoesNotContain(17, p.item);
	}

	[Fact]
	public void TheCallsOthersSendPlayTheAskedSoundAndFillFromTheCrate () {
		sc_player p = Host();
		// A client's sounds and crate grabs arrive as RPCs (playasound; grabammocrate to the server).
		p.GetComponent<NetworkView>().RPC("playasound", RPCMode.All, 4, 2);
		Assert.Equal("hit_blunt", p.soundsources[2].played.Last());
		Assert.Empty(p.soundsources[0].played);
		p.ammo[0] = 0;
		p.itemtoload = 0;
		GameObject.Find("ammobox(Clone)").GetComponent<NetworkView>().RPC("grabammocrate", RPCMode.Server, p.myid);
		Do("frames 1");
		Assert.True(p.ammo[0] > 0 && GameObject.Find("ammobox(Clone)") == null);
	}

	[Fact]
	public void ZombieHitsBleedingRegenerationDeathAndCpr () {
		sc_player p = Host(true);
		Place(p, 0, 0);
		NetworkView v = p.GetComponent<NetworkView>();
		v.RPC("hurtbyzombie", RPCMode.All, 20f);
		v.RPC("addbleed", RPCMode.All);
		Do("frames 1");
		Assert.True(Life(p) < 80 && p.sec_life == 90 && p.bleeding == 1 && p.vasamento.emissionRate == 100 && Shown("<whitecube>"));
		Do("frames 100");
		Assert.Equal(78, Life(p), 0);
		p.bleedingconter = 0.01f;
		Do("frames 250");
		Assert.True(p.bleeding == 0 && p.vasamento.emissionRate == 0);
		Assert.Equal(80, Life(p), 0);

		// A rescuer's CPR: Interact at another player's body, then Shoot fast enough to fill the bar.
		Transform body = (Transform)Network.Instantiate(p.deadbody, new Vector3(0, 1.16f, 1.2f), Quaternion.identity, 0);
		body.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		body.GetComponent<sc_deadplayer>().playername = "Zed";
		p.headang = -60;
		Do("frames 1", "press Interact", "frames 20");
		Assert.True(p.armstate == 10 && Shown("Reviving Zed"));
		for (int i = 0; i < 40 && p.armstate == 10; i++) Do("press Shoot", "frames 4");
		Assert.Equal(50, Find("spawner(Clone)").GetComponent<sc_spawner>().money);

		p.GetComponent<sc_life>().quantia = 0;
		Do("frames 2");
		Assert.Null(Me);
		sc_deadplayer d = UnityEngine.Object.FindObjectsOfType<sc_deadplayer>().Single(x => x.GetComponent<NetworkView>().isMine);
		Assert.True(Shown("Time left to be revived: 15") && Shown("player is dying!"));
		Assert.Equal(d.head, Find("Main Camera").transform.parent);
		Assert.Equal(new[] { 2, 0, 8 }, new[] { d.lifes, d.invent[0], d.invent[1] });
	}

	[Fact]
	public void ABodyIsRevivedOnlyWithinItsTimeAndOutOfLivesItDropsAll () {
		sc_player p = Host(true);
		// Another peer's player keeps the match going.
		((Transform)Network.Instantiate(Find("gamecontroler").GetComponent<sc_gamecontrol>().playerprefab, new Vector3(30, 1.16f, 0), Quaternion.identity, 0))
			.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		sc_deadplayer Die (sc_player who) {
			sc_deadplayer[] before = UnityEngine.Object.FindObjectsOfType<sc_deadplayer>();
			who.GetComponent<sc_life>().quantia = 0;
			Do("frames 2");
			return UnityEngine.Object.FindObjectsOfType<sc_deadplayer>().Single(x => !before.Contains(x));
		}
		sc_deadplayer d = Die(p);
		d.conter = d.lifetime - 100;
		Do("frames 40");
		d.revive();
		Do("frames 2");
		p = Me;
		Assert.True(p != null && p.lifes == 2 && p.item[1] == 8 && d == null);

		d = Die(p);
		d.conter = d.lifetime - 10;
		int loose = GameObject.FindGameObjectsWithTag("grounditem").Length;
		Do("frames 10");
		d.revive();
		Do("frames 2");
		Assert.True(Me == null && d.died && d.state == 1);
		Assert.Equal("observator", Find("Main Camera").transform.parent.name);
		Assert.Equal(loose + 2, GameObject.FindGameObjectsWithTag("grounditem").Length);

		// Out of lives: no countdown, the slots drop at once and the camera goes to the observer.
		Find("spawner(Clone)").GetComponent<sc_spawner>().canspawn = true;
		Do("frames 3");
		p = Me;
		p.lifes = 0;
		loose = GameObject.FindGameObjectsWithTag("grounditem").Length;
		d = Die(p);
		Assert.True(d.died && d.state == 1);
		Assert.Equal("observator", Find("Main Camera").transform.parent.name);
		Assert.Equal(loose + 2, GameObject.FindGameObjectsWithTag("grounditem").Length);
	}
}
