// The world in a match: waves, zombie AI, loot, traps and explosions, day and night,
// remote copies and vehicles, through the map as a hosted quick game joins them.
using System.Linq;
using System.Reflection;
using Play;
using UnityEngine;
using Xunit;

/// <summary>
/// Every fact hosts a fresh quick game through Host, then moves zombies, spawns prefabs or sends
/// RPCs by hand and advances frames. Harness gives each fact its own engine and PlayerPrefs, so
/// nothing carries over between them. The frame counts assume 50 frames a second: 250 frames move
/// the clock from 65 to 66 at 0.2 a second.
/// </summary>
public class WorldTests : Harness {
	/// <summary>Every whole-number roll gives its lowest value (the 5% bleed of a bite always comes).</summary>
	class LowRolls : System.Random { public override int Next (int min, int max) { return min; } }

	/// <summary>Hosts a quick game from the menu and starts the match (Return), with a first wave of that many zombies.</summary>
	sc_matchcontroller Host (int firstwave) {
		// A fixed seed makes every random draw repeat, so counts, spawn spots and rolls come out
		// the same whichever fact ran before.
		Random.rng = new System.Random(5);
		Start("start");
		// Five frames let the menu come up before the clicks. The twenty after Quick game let the
		// host create matchcontroller(Clone), which the next line looks up.
		Do("frames 5", "click Multiplayer", "click Quick game", "frames 20");
		sc_matchcontroller m = Find("matchcontroller(Clone)").GetComponent<sc_matchcontroller>();
		// This is set before Return starts the match, so wave 1 has this many zombies; Host(15)
		// yields exactly 15.
		m.zminforwave = firstwave;
		Do("press Return", "frames 1");
		return m;
	}

	static GameObject[] Zombies () { return GameObject.FindGameObjectsWithTag("zumbi"); }
	static GameObject Player () { return GameObject.FindGameObjectWithTag("Player"); }
	static sc_spawner Spawner () { return Find("spawner(Clone)").GetComponent<sc_spawner>(); }
	/// <summary>
	/// Names must match exactly, so the "(Clone)" suffix that Instantiate adds has to be included,
	/// as in "terra(Clone)".
	/// </summary>
	static GameObject[] Named (string name) { return Engine.Roots().Where(g => g.name == name).ToArray(); }
	/// <summary>How many coroutines run on a script (the stand-in keeps them in one list).</summary>
	static int Coroutines (MonoBehaviour mb) {
		// This reads the private static field coroutines of Engine by reflection. If either field
		// name changes, GetField returns null and the call throws, failing the fact.
		var all = (System.Collections.IEnumerable)typeof(Engine).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		// Each entry's private owner field is compared by reference with the script, so only
		// coroutines started by that one component are counted.
		return all.Cast<Coroutine>().Count(c => (MonoBehaviour)typeof(Coroutine).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c) == mb);
	}

	/// <summary>Puts a zombie on the ground at a point (its pivot 1.28 up, where the match puts it), facing a direction,
	/// with no target yet (from their spawn points zombies see a standing player across the map).</summary>
	static sc_zumbi Place (GameObject z, Vector3 at, Vector3 facing) {
		// The height is always 1.28 whatever at.y is, so callers can pass ground points with y 0.
		z.transform.position = new Vector3(at.x, 1.28f, at.z);
		// Facing is flattened to the ground plane, so the zombie stays upright even if the
		// direction given tilts.
		z.transform.rotation = Quaternion.LookRotation(new Vector3(facing.x, 0, facing.z));
		sc_zumbi ai = z.GetComponent<sc_zumbi>();
		// With no target, the zombie has to find the player again from its new spot within the
		// frames the caller allows.
		ai.target = null;
		return ai;
	}

	/// <summary>A bullet as a gun fires it (sc_shot), flying from a point at a target.</summary>
	static void Shoot (Vector3 from, Vector3 at, float dano, int shooter) {
		// FromToRotation turns the prefab's x axis onto the line from the start to the target. The
		// last argument is the network group.
		var b = (GameObject)Network.Instantiate(Scenes.WorldPrefab("bullet"), from, Quaternion.FromToRotation(Vector3.right, at - from), 1);
		sc_shot s = b.GetComponent<sc_shot>();
		// At 50 frames a second, speed 300 covers 6 m a frame, so a bullet fired 3 m away arrives
		// on its first move. The shooter value becomes the zombie's killerid (0 here).
		s.canmove = true; s.dano = dano; s.shooter = shooter; s.speed = 300;
	}

	[Fact]
	public void WavesRiseAtTheSpawnPointsAndComeStrongerWhenThreeAreLeft () {
		sc_matchcontroller m = Host(15);
		GameObject[] first = Zombies();
		GameObject[] points = GameObject.FindGameObjectsWithTag("zombiespawn");
		Assert.Equal(15, first.Length);
		Assert.Equal(1, Find("matchdata(Clone)").GetComponent<sc_matchdata>().wave);
		Assert.True(Shown("Wave 1"));
		// Every zombie must lie inside some zombiespawn's footprint, whose width and depth are
		// taken from that object's x and z scale; height is not checked.
		Assert.All(first, z => Assert.Contains(points, p => Mathf.Abs(z.transform.position.x - p.transform.position.x) <= p.transform.localScale.x / 2
			&& Mathf.Abs(z.transform.position.z - p.transform.position.z) <= p.transform.localScale.z / 2));
		// One ground effect a zombie (the host used to make two), gone once it has risen.
		Assert.Equal(15, Named("terra(Clone)").Length);
		// Two frames in, all are still rising (state -1); 240 frames (4.8 s) later, every one has
		// risen.
		Frames(2);
		Assert.All(first, z => Assert.Equal(-1, z.GetComponent<sc_zumbi>().state));
		Frames(240);
		Assert.All(first, z => Assert.NotEqual(-1, z.GetComponent<sc_zumbi>().state));
		Assert.Empty(Named("terra(Clone)"));

		// Killing all but the first three starts wave 2. The survivors are removed from the count
		// with Except.
		foreach (GameObject z in first.Skip(3)) z.GetComponent<sc_life>().quantia = 0;
		Frames(2);
		GameObject[] second = Zombies().Except(first).ToArray();
		// 19 is 15 + 4, the first wave's size grown by four.
		Assert.Equal(15 + 4, second.Length);
		Assert.Equal(2, m.wave);
		Assert.True(Shown("Wave 2"));
		sc_zumbi s = second[0].GetComponent<sc_zumbi>();
		// These values match the rule the next fact checks: life = 100 + 10 × (wave − 1), which
		// gives 110 at wave 2.
		Assert.Equal(110, second[0].GetComponent<sc_life>().quantia);
		Assert.Equal(64, s.headlife);
		Assert.Equal(3.06f, s.speed, 3);
		Assert.Equal(5.6f, s.dmgmin, 3);
	}

	[Fact]
	public void WaveScalingCapsTheSpeedAtSixAndTheCrowdAtItsMaximum () {
		sc_matchcontroller m = Host(4);
		// Jumping to wave 60 and clearing the field makes the next wave 61, high enough to hit
		// both caps named in the fact.
		m.wave = 60;
		foreach (GameObject z in Zombies()) z.GetComponent<sc_life>().quantia = 0;
		Frames(3);
		GameObject[] zs = Zombies();
		Assert.Equal(61, m.wave);
		Assert.Equal(m.zsmax, zs.Length);
		Assert.All(zs, z => Assert.Equal(6, z.GetComponent<sc_zumbi>().speed));
		// With wave 61, life = 100 + 10 × 60 = 700 and dmgmax = 10 + 0.6 × 60 = 46.
		Assert.Equal(100 + 10 * 60, zs[0].GetComponent<sc_life>().quantia);
		Assert.Equal(10 + 0.6f * 60, zs[0].GetComponent<sc_zumbi>().dmgmax, 3);
	}

	[Fact]
	public void AZombieSeesThePlayerChasesBitesAndIsStunnedByAPush () {
		Host(4);
		Frames(240);
		GameObject player = Player();
		Vector3 ahead = player.transform.forward;
		// The zombie is put 8 m ahead of the player, facing him, and must pick him as target and
		// be chasing him (state 2) within 10 frames.
		sc_zumbi ai = Place(Zombies()[0], player.transform.position + ahead * 8, -ahead);
		Frames(10);
		Assert.Same(player.transform, ai.target);
		Assert.True(ai.havepath);
		Assert.Equal(2, ai.state);
		float before = Vector3.Distance(ai.transform.position, player.transform.position);
		Frames(25);
		Assert.True(Vector3.Distance(ai.transform.position, player.transform.position) < before - 1);

		Random.rng = new LowRolls();
		// The loop waits up to 500 frames for the first bleed, then the zombie must be attacking
		// (state 3).
		for (int i = 0; i < 100 && player.GetComponent<sc_player>().bleeding == 0; i++) Frames(5);
		Assert.Equal(3, ai.state);
		// Seeing its target again each second, it still runs one path search.
		Assert.Equal(1, Coroutines(ai));
		Assert.True(player.GetComponent<sc_life>().quantia < 100);
		Assert.Equal(1, player.GetComponent<sc_player>().bleeding);
		Frames(20);
		Assert.DoesNotContain(GUI.lastFrame, c => c.text == "100%");

		// The push reaches the zombie's body (layer 11) along the player's look.
		Transform cam = player.GetComponent<sc_player>().cam;
		RaycastHit hit;
		// The mask 2048 is 1 << 11, which selects layer 11 only; range 3 keeps the ray within push
		// reach.
		Assert.True(Physics.Raycast(cam.position, ai.transform.position - cam.position, out hit, 3, 2048));
		// The RPC goes to the NetworkView on the hit collider's object, so the collider the ray
		// meets must carry one.
		hit.collider.GetComponent<NetworkView>().RPC("pushme", RPCMode.All, 0);
		Frames(1);
		// The stun is state 4 with the stepback animation; after 60 frames (1.2 s) it has ended.
		Assert.Equal(4, ai.state);
		Assert.Equal("stepback", ai.cur_anim);
		Frames(60);
		Assert.NotEqual(4, ai.state);
	}

	[Fact]
	public void AZombieShotDeadCreditsTheShooterAndLeavesARagdoll () {
		Host(4);
		Frames(240);
		GameObject player = Player();
		Vector3 ahead = player.transform.forward;
		GameObject[] zs = Zombies();
		sc_zumbi ai = Place(zs[0], player.transform.position + ahead * 6, -ahead);
		// There are up to 8 shots, 15 frames apart. Unity's null check on a destroyed object ends
		// the loop once the zombie is gone.
		for (int i = 0; i < 8 && ai != null; i++) Do("press Shoot", "frames 15");
		Assert.True(ai == null);
		Assert.Equal(1, Spawner().kills);
		// The first kill pays 15 × 1.11^1 = 16.65, which the int cast cuts to 16.
		Assert.Equal((int)(15 * Mathf.Pow(1.11f, 1)), Spawner().money);
		Assert.Equal(1, Find("matchdata(Clone)").GetComponent<sc_matchdata>().zombieskilled);
		GameObject body = GameObject.FindGameObjectWithTag("bode");
		Assert.True(Vector3.Distance(body.transform.position, player.transform.position + ahead * 6) < 3);

		// A headshot (part 1) blows the head off, and a zombie that carried a backpack drops an item.
		sc_zumbi other = Place(zs[1], player.transform.position - ahead * 6, ahead);
		other.carryitem = true;
		Transform head = other.transform.Find("model/head");
		// The shot starts 3 m from the head on the player's side and carries 150 damage for
		// shooter 0.
		Shoot(head.position + ahead * 3, head.position, 150, 0);
		Frames(3);
		Assert.True(other == null);
		Assert.Equal(2, Spawner().kills);
		Assert.Single(Named("headblow(Clone)"));
		// Excluding the first kill's ragdoll leaves the new one; Single fails unless exactly one
		// is left.
		sc_ragdoll rag = GameObject.FindGameObjectsWithTag("bode").Select(b => b.GetComponent<sc_ragdoll>()).Single(r => r != body.GetComponent<sc_ragdoll>());
		Assert.False(rag.headmesh[0].GetComponent<Renderer>().enabled);
		Assert.Equal(500, rag.bloodfont.emissionRate);
		// The drop is the decaying item within 1 m of the ragdoll; Single fails if there are none
		// or several.
		sc_canbetaken drop = Object.FindObjectsOfType<sc_canbetaken>().Single(c => c.decay && Vector3.Distance(c.transform.position, rag.transform.position) < 1);
		Assert.True(drop.decaytime > 29000);

		// The knock-back a hit leaves fades instead of growing.
		sc_zumbi third = zs[2].GetComponent<sc_zumbi>();
		// A push of 100 must fade to under 1 within 12 frames (0.24 s).
		third.forcar(Vector3.forward * 100);
		Frames(12);
		Assert.True(third.lastforce.magnitude < 1);

		// One with a backpack but no game control to pick its item from still dies.
		sc_zumbi lost = zs[3].GetComponent<sc_zumbi>();
		lost.carryitem = true;
		// With carryitem true and gamecontrol null, the zombie must still be destroyed within two
		// frames of its life reaching 0.
		lost.gamecontrol = null;
		zs[3].GetComponent<sc_life>().quantia = 0;
		Frames(2);
		Assert.True(lost == null);
	}

	[Fact]
	public void LootAppearsUpToItsCapAndASupplyDropFallsIntoABagThatSpills () {
		sc_matchcontroller m = Host(4);
		// A high rate fills the ground up to ismax within 40 frames.
		m.itemspawnrate = 50;
		Frames(40);
		GameObject[] loot = GameObject.FindGameObjectsWithTag("grounditem");
		Assert.Equal(m.ismax, loot.Length);
		Assert.Contains(loot, g => g.GetComponent<sc_ammocrate>() != null);
		Assert.Contains(loot, g => g.GetComponent<sc_canbetaken>() != null);
		// Only items with sc_sendpositionupdate enabled are held to the 1.28 height; the rest are
		// skipped.
		Assert.All(loot.Where(g => g.GetComponent<sc_sendpositionupdate>().enabled), g => Assert.Equal(1.28f, g.transform.position.y, 3));

		m.spawnsuplly();
		GameObject drop = Named("supply(Clone)").Single();
		Vector3 at = drop.transform.position;
		// The drop falls more than 1.5 m in 100 frames and is gone by frame 220, leaving a bag 4 m
		// below where it appeared.
		Frames(100);
		Assert.True(drop.transform.position.y < at.y - 1.5f);
		Frames(120);
		Assert.True(drop == null);
		// The nearest bag is chosen because the map already has others.
		sc_thebag bag = Object.FindObjectsOfType<sc_thebag>().OrderBy(b => Vector3.Distance(b.transform.position, at)).First();
		Assert.Equal(at.y - 4, bag.transform.position.y, 1);
		int items = Object.FindObjectsOfType<sc_canbetaken>().Length;
		bag.GetComponent<NetworkView>().RPC("openbag", RPCMode.All);
		Frames(1);
		Assert.True(bag == null);
		// Opening the bag destroys it and spills seven items.
		Assert.Equal(items + 7, Object.FindObjectsOfType<sc_canbetaken>().Length);
	}

	[Fact]
	public void ABearTrapKillsAZombieForItsBuilderAndBarbedWireBreaksAfterItsHits () {
		sc_matchcontroller m = Host(4);
		Frames(240);
		GameObject player = Player();
		Vector3 ahead = player.transform.forward, p = player.transform.position;
		GameObject[] zs = Zombies();
		sc_zumbi ai = Place(zs[0], p + ahead * 9, -ahead);
		// Type 0 is the bear trap, set on the ground 5 m ahead, between the player and the zombie
		// 9 m ahead.
		m.generate_bulding(0, 0, new Vector3(p.x, 0.1f, p.z) + ahead * 5, player.transform.rotation);
		sc_beartrap trap = Object.FindObjectOfType<sc_beartrap>();
		// The loop waits up to 200 frames for the trap to kill; the kill is credited to the
		// spawner.
		for (int i = 0; i < 40 && ai != null; i++) Frames(5);
		Assert.True(ai == null);
		Assert.True(trap.activated);
		Assert.True(trap.GetComponent<Animation>().IsPlaying("chop"));
		Assert.Equal(1, Spawner().kills);

		// Barbed wire (built behind the player) hurts and pushes back whoever walks in, one hit a 0.25 s.
		m.generate_bulding(1, 0, new Vector3(p.x, 0.5f, p.z) - ahead * 4, player.transform.rotation);
		sc_barbwire wire = Object.FindObjectOfType<sc_barbwire>();
		Assert.Equal(25, wire.lifetime);
		sc_zumbi tough = Place(zs[1], p - ahead * 9, ahead);
		tough.GetComponent<sc_life>().quantia = 1000;
		// lifetime counts the hits the wire has left, 25 when built. The first hit takes it to 24
		// and costs the 1000-life zombie 25, so it reads 975.
		for (int i = 0; i < 60 && wire.lifetime == 25; i++) Frames(5);
		Assert.Equal(24, wire.lifetime);
		Assert.Equal(975, tough.GetComponent<sc_life>().quantia);
		Frames(1);
		Assert.Equal(4, tough.state);
		// With one hit left, the wire breaks and is removed, having taken 25 more: 1000 − 2 × 25 =
		// 950.
		wire.lifetime = 1;
		for (int i = 0; i < 60 && wire != null; i++) Frames(5);
		Assert.True(wire == null);
		Assert.Empty(Named("barbwire(Clone)"));
		Assert.Equal(950, tough.GetComponent<sc_life>().quantia);
	}

	[Fact]
	public void AnExplosiveThingsBlastFallsOffWithDistanceAndStopsAtCover () {
		sc_matchcontroller m = Host(4);
		Frames(240);
		// Type 2 is the explosivething, which is put at (0, 0.6, 40).
		m.generate_bulding(2, 0, new Vector3(0, 0.6f, 40), Quaternion.identity);
		GameObject[] zs = Zombies();
		// Two zombies stand within range, 2 m and 4 m to the sides. One stands 6 m away with the
		// wall at z 37 in between, and one stands 10 m away, beyond the range of 8.
		Vector3[] at = { new Vector3(2, 0, 40), new Vector3(-4, 0, 40), new Vector3(0, 0, 34), new Vector3(0, 0, 50) };
		// With 1000 life, each zombie survives the blast, so its damage can be read.
		for (int i = 0; i < 4; i++) { Place(zs[i], at[i], Vector3.forward); zs[i].GetComponent<sc_life>().quantia = 1000; }
		GameObject wall = Scenes.Obj("wall", null, new Vector3(0, 1, 37));
		wall.layer = 8;
		// The wall is 4 by 4 by 0.5 on layer 8, standing across the line from the barrel to zs[2].
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
		Frames(1);
		// A shot makes it blow: full damage 500 at the centre, none at its range of 8.
		GameObject barrel = Named("explosivething(Clone)").Single();
		// Distances are taken before the shot to compute the expected damage.
		float[] d = zs.Take(2).Select(z => Vector3.Distance(z.transform.position, barrel.transform.position)).ToArray();
		Shoot(barrel.transform.position + Vector3.forward * 3, barrel.transform.position, 30, 0);
		Frames(3);
		Assert.True(barrel == null);
		Assert.Single(Named("explosion(Clone)"));
		// Damage falls linearly: 500 × (8 − d) / 8. The first zombie is about 2.11 m away, so it
		// loses about 368.
		Assert.Equal(1000 - 500 * (8 - d[0]) / 8, zs[0].GetComponent<sc_life>().quantia, 1);
		Assert.Equal(1000 - 500 * (8 - d[1]) / 8, zs[1].GetComponent<sc_life>().quantia, 1);
		Assert.Equal(1000, zs[2].GetComponent<sc_life>().quantia);
		Assert.Equal(1000, zs[3].GetComponent<sc_life>().quantia);
		// killerid is 0 because Shoot was called with shooter 0.
		Assert.Equal(0, zs[0].GetComponent<sc_zumbi>().killerid);
	}

	[Fact]
	public void DayAndNightCycleTheLightsAmbientAndSky () {
		Host(4);
		sc_gamecontrol gc = Find("gamecontroler").GetComponent<sc_gamecontrol>();
		sc_timecontrol tc = Find("timecontrol").GetComponent<sc_timecontrol>();
		Terrain terrain = Find("scenecontrol").GetComponent<sc_scenecontroller>().terrain_obj;
		Assert.Equal(gc.pretend_terrain_text, terrain.basemapDistance);
		Assert.Equal(gc.pretend_terrain_quality, terrain.heightmapPixelError);
		Frames(1);
		// Before any clock arrives, sol45 stays at its floor of 0.02 and the ambient is the night
		// colour.
		Assert.Equal(0.02f, tc.sol45.intensity, 3);
		Assert.Equal(tc.ALnight, RenderSettings.ambientLight);
		// The server sends its clock: 65 is morning, light at 0.35.
		tc.GetComponent<NetworkView>().RPC("set_realtime", RPCMode.All, 65f);
		Frames(1);
		Assert.Equal(0.35f, tc.timecoef, 2);
		Assert.Equal(0.02f + 0.45f * 0.35f, tc.sol45.intensity, 2);
		Assert.Equal(0.15f * 0.35f, tc.solalt.intensity, 2);
		Assert.Equal(Color.Lerp(tc.ALnight, tc.ALday, tc.timecoef), RenderSettings.ambientLight);
		Assert.Equal(tc.timecoef, tc.skymaterial.GetFloat("_Blend"), 3);
		// The menu's sky reset leaves the sky (one skybox for both) alone in a match.
		Frames(1);
		Assert.Equal(tc.timecoef, gc.skymaterial.GetFloat("_Blend"), 3);
		// The clock runs at 0.2 a second: the light rises, then falls in the evening.
		Frames(50 * 5);
		Assert.Equal(66, tc.timeconter, 1);
		Assert.Equal(0.02f + 0.45f * 16 / 30 * 0.7f, tc.sol45.intensity, 2);
		tc.GetComponent<NetworkView>().RPC("set_realtime", RPCMode.All, 195f);
		Frames(1);
		// At 195 the coefficient is 0.5, on the falling side.
		Assert.Equal(0.5f, tc.timecoef, 2);
	}

	[Fact]
	public void RemoteCopiesFollowWhatTheirOwnersSend () {
		Host(4);
		Frames(10);
		Transform me = Player().transform;
		Vector3 ahead = me.forward;
		// Another peer's player, appearing 8 m ahead of the camera.
		var other = (GameObject)Network.Instantiate(Find("gamecontroler").GetComponent<sc_gamecontrol>().playerprefab.gameObject, me.position + ahead * 8, Quaternion.identity, 0);
		NetworkView view = other.GetComponent<NetworkView>();
		// Owner NetworkPlayer(1) makes the object another peer's, and after a frame its
		// sc_onlinecontroller is on.
		view.owner = new NetworkPlayer(1);
		Frames(1);
		Assert.True(other.GetComponent<sc_onlinecontroller>().enabled);
		view.RPC("setmyname", RPCMode.All, "Bob");
		Vector3 to = me.position + ahead * 8 + Vector3.Cross(ahead, Vector3.up) * 2;
		// The arguments end as the checks below read them: yaw 90, headang 30, the position to,
		// exposiback 0.5 and bending 10. The 1 is not checked.
		view.RPC("setposstuff", RPCMode.All, 90, 30, to, 1f, 0.5f, 10f);
		view.RPC("setrot", RPCMode.All, 1);
		Frames(50);
		Assert.True(Vector3.Distance(to, other.transform.position) < 0.05f);
		Assert.Equal(90, other.transform.eulerAngles.y, 0);
		sc_player copy = other.GetComponent<sc_player>();
		Assert.Equal(30, copy.headang, 0);
		Assert.Equal(10, copy.bending, 0);
		Assert.Equal(0.5f, copy.exposiback);
		Assert.Equal(1, other.GetComponent<sc_onlinecontroller>().armrottype);
		Assert.True(Shown("Bob"));

		// A zombie run by the server.
		GameObject z = Zombies()[0];
		z.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		z.GetComponent<sc_zumbi>().enabled = false;
		// This is a client's copy: the AI is off and the online controller on, so the copy follows
		// only setzumbistuff.
		z.GetComponent<sc_zumbionlinecontroller>().enabled = true;
		z.GetComponent<NetworkView>().RPC("setzumbistuff", RPCMode.All, 180, new Vector3(10, 1.28f, 10));
		// Each frame the controller moves by posmulti × 0.02 = 0.2 of the gap, so 50 frames leave
		// 0.8^50 ≈ 0.00001 of it. The yaw eases at 0.4 a frame.
		Frames(50);
		Assert.True(Vector3.Distance(new Vector3(10, 1.28f, 10), z.transform.position) < 0.05f);
		Assert.Equal(180, z.transform.eulerAngles.y, 0);
		// A copy whose owner's buffered skin (no backpack) came before its Start keeps that skin.
		var copyz = (Transform)Network.Instantiate(Find("matchcontroller(Clone)").GetComponent<sc_matchcontroller>().zumbifab, new Vector3(20, 1.28f, 20), Quaternion.identity, 5);
		copyz.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		copyz.GetComponent<sc_zumbi>().enabled = true;
		// setskin arrives before the copy has run a frame. After that frame, no error is logged,
		// the AI is off and skin 1 remains.
		copyz.GetComponent<NetworkView>().RPC("setskin", RPCMode.All, 1, 1, false);
		Frames(1);
		Assert.Empty(Engine.errors);
		Assert.False(copyz.GetComponent<sc_zumbi>().enabled);
		Assert.Equal(1, copyz.GetComponent<sc_zumbi>().skinnum);

		// Another peer's dead body, named by its owner.
		var dead = (GameObject)Network.Instantiate(copy.deadbody.gameObject, me.position - ahead * 100, Quaternion.identity, 0);
		dead.transform.position = me.position + ahead * 6;
		dead.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		// senddeadname gives the body its owner's name, which must appear on screen.
		dead.GetComponent<NetworkView>().RPC("senddeadname", RPCMode.All, "Zed");
		Frames(1);
		Assert.True(Shown("Zed"));
	}

	[Fact]
	public void TheVehicleDrivesAndThePlaneFliesAndFires () {
		Host(4);
		GameObject car = Find("vehicle");
		sc_vehicle v = car.GetComponent<sc_vehicle>();
		Frames(2);
		// Two frames after the start, every wheel's sc_roda reports touching.
		Assert.All(v.wheels, w => Assert.True(w.GetComponent<sc_wheel>().thewheel.GetComponent<sc_roda>().touching));
		Vector3 start = car.transform.position;
		Do("axis Vertical 1");
		// One second of full throttle moves the car over 3 m along x, while z stays the same to
		// one decimal.
		Frames(50);
		Assert.True(car.transform.position.x - start.x > 3);
		Assert.Equal(start.z, car.transform.position.z, 1);
		Do("axis Horizontal 1");
		Frames(20);
		// Full steer turns wheels[0] to 45 degrees and turns the car's yaw.
		Assert.Equal(45, v.wheels[0].localEulerAngles.y, 1);
		Assert.NotEqual(0, car.transform.eulerAngles.y, 0);
		Do("axis Vertical 0", "axis Horizontal 0");

		GameObject plane = Find("plane");
		Rigidbody body = plane.GetComponent<Rigidbody>();
		// The plane starts at 50 along z and keeps its height to the nearest unit for 50 frames.
		Assert.Equal(50, body.velocity.z, 0);
		float height = plane.transform.position.y;
		Frames(50);
		Assert.Equal(height, plane.transform.position.y, 0);
		// With axis Jump at 1, the speed passes 60 within a second.
		Do("axis Jump 1");
		Frames(50);
		Assert.True(body.velocity.magnitude > 60);
		// The ailerons roll it.
		Do("axis Jump 0", "axis PlaneRot 1");
		Frames(5);
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(0, plane.transform.eulerAngles.z)) > 1);
		// Each Fire1 press makes one missile. They fly forward over 5 m in 5 frames, one on each
		// side of the plane along x, and are gone within 200 more frames.
		Do("axis PlaneRot 0", "press Fire1", "press Fire1");
		GameObject[] missiles = Named("missile(Clone)");
		Assert.Equal(2, missiles.Length);
		Vector3 m0 = missiles[0].transform.position;
		Frames(5);
		Assert.True(Vector3.Dot(missiles[0].transform.position - m0, plane.transform.forward) > 5);
		Assert.True(missiles[0].transform.position.x < plane.transform.position.x && missiles[1].transform.position.x > plane.transform.position.x);
		Frames(200);
		Assert.Empty(Named("missile(Clone)"));
	}

	[Fact]
	public void RagdollsAreCappedAtTheirBodyCountAndGoAway () {
		Host(4);
		GameObject fab = Scenes.WorldPrefab("ragdoll");
		int cap = fab.GetComponent<sc_ragdoll>().bodycount;
		GameObject last = null;
		// The last one comes when the others are over five seconds old and keep the cap every frame.
		for (int i = 0; i <= cap; i++) { if (i == cap) Frames(260); last = (GameObject)Object.Instantiate(fab, new Vector3(i, 1, 30), Quaternion.identity); Frames(1); }
		Assert.Equal(cap, GameObject.FindGameObjectsWithTag("bode").Length);
		Assert.True(last != null);
		// After ten more seconds, no ragdoll remains.
		Frames(50 * 10);
		Assert.Empty(GameObject.FindGameObjectsWithTag("bode"));
	}

	[Fact]
	public void LootIsPickedByItsWeights () {
		sc_matchcontroller m = Host(4);
		// Only entry 9 keeps a weight (5), so every spawned item must be item 9; ammo crates are
		// let through by the check.
		m.itensprob = m.itensprob.Select((w, i) => i == 9 ? 5 : 0).ToArray();
		m.itemspawnrate = 50;
		Frames(10);
		GameObject[] spawned = GameObject.FindGameObjectsWithTag("grounditem").Where(g => g.GetComponent<sc_sendpositionupdate>().enabled).ToArray();
		Assert.NotEmpty(spawned);
		Assert.All(spawned, g => Assert.True(g.GetComponent<sc_ammocrate>() != null || g.GetComponent<sc_canbetaken>().itemid == 9));

		// The bag: a shop item 1 roll in 8, else its own list by weight (none for a weight of 0).
		var bag = (GameObject)Network.Instantiate(Scenes.WorldPrefab("bag"), new Vector3(0, 1, 30), Quaternion.identity, 1);
		sc_thebag b = bag.GetComponent<sc_thebag>();
		b.myprobmin = 0;
		// Only entries 2 and 8 keep a weight, so each spilled item must be one of the two prefabs
		// named below.
		b.myitensprob = b.myitensprob.Select((w, i) => i == 2 || i == 8 ? 1 : 0).ToArray();
		b.openbag();
		Frames(1);
		// Only items with z above 29, near the bag at z 30, are counted, which keeps the map's
		// other loot out.
		sc_canbetaken[] spilled = Object.FindObjectsOfType<sc_canbetaken>().Where(c => c.transform.position.z > 29).ToArray();
		Assert.Equal(7, spilled.Length);
		Assert.All(spilled, c => Assert.Contains(c.gameObject.name, new[] { "ammo_2(Clone)", "ground_13(Clone)" }));
	}
}
