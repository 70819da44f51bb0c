// The single-player game (level select, level rules, damage, bomb, weapons, pause
// menu, shop) as play's "menu", "SP" and "SP2" scenes join it. Where the player walks: see
// play/LevelScene.cs (0.1 a frame; stars ahead, "strela" right, bomb zone and "DeadTrigger" left,
// pickups behind).
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Start on a scene, and PlayerPrefs written before Start (or before Level)
/// decide what that scene unlocks or shows. The assertions read labels, active objects and stored
/// prefs rather than internal state.
/// </summary>
public class SinglePlayerTests : Harness {
	/// <summary>
	/// Searches every root's whole hierarchy, inactive objects included, so hidden screens such as
	/// levelEnd or timeUp can still be asserted on with activeSelf; First throws when no object has
	/// the name.
	/// </summary>
	static GameObject Any (string name) {
		return Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).First(g => g.name == name);
	}
	static string Text (string name) { return Any(name).GetComponent<UILabel>().text; }
	static PlayerDamageSolo Player { get { return Find("Player").GetComponent<PlayerDamageSolo>(); } }
	static WeaponManager Manager { get { return Find("Weapons").GetComponent<WeaponManager>(); } }

	/// <summary>Level n from its menu button, as a player starts it.</summary>
	void Level (int n) { Start("menu"); Do("send " + n + " a" + n, "frames 1"); }

	/// <summary>
	/// The axis is set back to 0 with no frame after it, so the release only takes effect in the
	/// next frames the caller runs.
	/// </summary>
	void Walk (string axis, int value, int frames) { Do("axis " + axis + " " + value, "frames " + frames, "axis " + axis + " 0"); }

	/// <summary>Walks ahead along the star places until the label counts n stars; gives the frames walked.</summary>
	int WalkToStars (int n) {
		// The loop is capped at 400 frames and does not fail on its own; the caller's assertions
		// catch a walk that never reached n stars.
		Do("axis Vertical 1");
		int i = 0;
		for (; i < 400 && Text("stars") != "STARS " + n + "/10"; i++) Frames(1);
		Do("axis Vertical 0");
		// The count is returned so a caller can walk back the same number of frames, as the hit
		// test does to return to its start line.
		return i;
	}

	/// <summary>Leaves one second on the countdown: the shortcut to a time-out.</summary>
	void TimeOut () {
		Frames(2);
		// The private countdown field is set by reflection after two frames of play, so the
		// scene's own setup runs before the value is replaced.
		typeof(PlayerDamageSolo).GetField("cass", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Player, 1f);
		Frames(60);
	}

	[Fact]
	public void LevelButtonsShowTheirSavedStarsAndLoadTheirScene () {
		// A stored 2 for level 4 should draw star4.1 and star4.2 only; star3.1 stays hidden
		// because level 3 has nothing saved.
		PlayerPrefs.SetInt("singleGame4", 2);
		Start("menu");
		Frames(2);
		Assert.True(Shown("UILabel star4.2: *"));
		Assert.False(Shown("star4.3"));
		Assert.False(Shown("star3.1"));
		Do("send 4 a4", "frames 1");
		// Level 4 is a kill level in the SP2 scene, and starting it stores "single" as 1.
		Assert.Equal("SP2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("single"));
		Assert.Equal("KILL 20 ENEMIES", Text("start"));
		Assert.Equal("KILLS 0/20", Text("stars"));
	}

	[Fact]
	public void TenStarsEndTheStarLevelWithThreeStarsAndTheMenuShowsThem () {
		Level(1);
		Assert.Equal("FIND ALL STARS", Text("start"));
		// The scene holds 15 stars, but the label and the three-star end count only 10.
		Assert.Equal(15, GameObject.FindGameObjectsWithTag("HVEZDA").Length);
		WalkToStars(10);
		Assert.Equal(3, PlayerPrefs.GetInt("singleGame1"));
		Assert.True(Any("levelEnd").activeSelf);
		Frames(205);
		Assert.Equal("menu", Application.loadedLevelName);
		Frames(1);
		Assert.True(Shown("star1.3"));
	}

	[Fact]
	public void CountdownAndStarHealShrinkByLevelBand () {
		// Each tuple is a level, the clock shown after 55 frames and what Lekarnicka adds from 0
		// HP. The pairs sit on both sides of each band edge, e.g. level 10 still gives 6:39 and
		// 40, while 11 gives 5:59 and 20.
		var bands = new[] { (5, "7:09", 60), (6, "6:39", 40), (10, "6:39", 40), (11, "5:59", 20), (14, "5:59", 20), (15, "4:59", 10), (18, "4:59", 10), (19, "4:39", 5) };
		foreach (var (level, time, heal) in bands) {
			// Set again on every pass because each Start reloads the scene.
			PlayerPrefs.SetInt("single", 1);
			PlayerPrefs.SetInt("jakejLevel", level);
			Start("SP");
			Frames(55);
			Assert.Equal(time, Text("time"));
			Player.currentHp = 0;
			Player.Lekarnicka();
			Assert.Equal(heal, Player.currentHp);
		}
		// Level 19 heals 5, so 198 + 5 = 203, and the label shows the 200 cap.
		Player.currentHp = 198;
		Player.Lekarnicka();
		Assert.Equal("200", Text("life"));
	}

	[Fact]
	public void TimeOutSavesARatingOnlyWhenItBeatsTheStoredOne () {
		// Four stars are worth 2: they raise a stored 1 and keep a stored 3.
		PlayerPrefs.SetInt("singleGame1", 1);
		Level(1);
		WalkToStars(4);
		TimeOut();
		Assert.True(Any("timeUp").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("singleGame1"));
		PlayerPrefs.SetInt("singleGame1", 3);
		Level(1);
		WalkToStars(4);
		TimeOut();
		Assert.Equal(3, PlayerPrefs.GetInt("singleGame1"));
		// Kills count only on kill levels; none writes nothing, 9 are worth 2, 20 end the level at once with 3.
		Player.ZmenKills();
		// After the time-out on the star level, a kill leaves the stars label as it was.
		Assert.Equal("STARS 4/10", Text("stars"));
		Level(2);
		TimeOut();
		Assert.False(PlayerPrefs.HasKey("singleGame2"));
		Level(2);
		for (int i = 0; i < 9; i++) Player.ZmenKills();
		Assert.Equal("KILLS 9/20", Text("stars"));
		TimeOut();
		Assert.Equal(2, PlayerPrefs.GetInt("singleGame2"));
		Level(2);
		for (int i = 0; i < 20; i++) Player.ZmenKills();
		// Twenty kills write 3 at once, with no TimeOut needed.
		Assert.Equal(3, PlayerPrefs.GetInt("singleGame2"));
		Assert.True(Any("levelEnd").activeSelf);
		Assert.False(Any("timeUp").activeSelf);
	}

	[Fact]
	public void HitsLowerLifeStarsHealAndDeathLaysThePlayerDownAndRestarts () {
		Level(1);
		// Walking right reaches "strela" and costs 5 life (100 to 95).
		Walk("Horizontal", 1, 40);
		Assert.Equal("95", Text("life"));
		Walk("Horizontal", -1, 40);
		// WalkToStars runs first, then the player walks back as many frames as it took. The first
		// star on level 1 heals 60, so 95 becomes 155.
		Walk("Vertical", -1, WalkToStars(1));
		Assert.Equal("155", Text("life"));
		Player.zasahStrely();
		Assert.True(Any("blood").activeSelf);
		Player.zasahBomba();
		Assert.Equal("41", Text("life"));
		// Walking left reaches DeadTrigger, which takes the remaining 41 life.
		Walk("Horizontal", -1, 120);
		Assert.Equal("0", Text("life"));
		Assert.Equal(270f, Find("Player").transform.eulerAngles.x, 1);
		Assert.True(Any("deadScreen").activeSelf);
		Assert.False(Any("fireButton").activeSelf);
		// A hit on the dead player handles no second death.
		Player.zasahStrely();
		// The log must hold exactly one DEAD line, proving the hit at 608 ran no second death.
		Assert.Single(log.ToString().Split('\n'), l => l.Trim() == "[log] DEAD");
		Vector3 lying = Find("Player").transform.position;
		Walk("Horizontal", 1, 20);
		Assert.Equal(lying, Find("Player").transform.position);
		// After 140 more frames the player respawns at the origin with 100 life.
		Frames(140);
		Assert.Equal("100", Text("life"));
		Assert.False(Any("deadScreen").activeSelf);
		Assert.Equal(Vector3.zero, Find("Player").transform.position);
	}

	[Fact]
	public void TheBombPaysTwelveSecondsAfterArmingUnlessDeathCancelsIt () {
		Level(1);
		Walk("Horizontal", -1, 35);
		Assert.True(Any("bombButton").activeSelf);
		Do("send Player aktivovatBombu");
		Assert.False(Any("bombButton").activeSelf);
		Assert.True(Find("bombZone").GetComponent<bomba>().aktivovana);
		// At 590 frames nothing is paid yet, and 15 frames later 150 money is stored, which
		// brackets the payout time.
		Frames(590);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Frames(15);
		Assert.Equal(150, PlayerPrefs.GetInt("money"));

		Level(1);
		Walk("Horizontal", -1, 35);
		Do("send Player aktivovatBombu");
		nguiskript ngui = Find("ngui").GetComponent<nguiskript>();
		// The payout waits on a pending Invoke of penizee; dying must cancel it, so no money
		// arrives.
		Assert.True(ngui.IsInvoking("penizee"));
		Walk("Horizontal", -1, 80);
		Assert.Equal("0", Text("life"));
		Assert.False(ngui.IsInvoking("penizee"));
	}

	[Fact]
	public void TheWheelSwitchesWeaponsAndTheOldOneIsPutAway () {
		PlayerPrefs.SetInt("zbran2", 1);
		Level(1);
		// No saved class: index 7, the Glock, is taken out first.
		Assert.True(Any("GLOCKGUN").activeSelf);
		// The Glock starts with 12 in the magazine and 36 in reserve. Holding fire for 120 frames
		// empties it, and the reload moves 12 from the reserve, giving 12/24.
		Assert.Equal("12/36", Text("ammo"));
		Do("send ngui shootStart", "frames 120");
		Assert.Equal("0/36", Text("ammo"));
		Do("send ngui shootEnd", "frames 80");
		Assert.Equal("12/24", Text("ammo"));
		Do("send ngui koleckoSeZbranema");
		Assert.True(Any("wheel").activeSelf);
		Do("send ngui gun5");
		Assert.False(Any("wheel").activeSelf);
		// Ten frames after choosing, the old gun is still out; by 30 frames it is put away, and
		// the Usp45 (index 0) shows full ammo.
		Frames(10);
		Assert.True(Any("GLOCKGUN").activeSelf);
		Frames(20);
		Assert.False(Any("GLOCKGUN").activeSelf);
		Assert.True(Any("Usp45").activeSelf);
		Assert.Equal(0, Manager.index);
		Assert.Equal("12/36", Text("ammo"));
	}

	[Fact]
	public void ALockedWheelSlotCantBeSent () {
		Level(1);
		Do("send ngui koleckoSeZbranema", "send ngui gun5", "frames 30");
		// Without zbran2 owned, gun5 stays locked: the click is refused and index 7 stays
		// selected.
		Assert.Contains("the button for gun5 can't be clicked", log.ToString());
		Assert.Equal(7, Manager.index);
		Assert.True(Any("GLOCKGUN").activeSelf);
	}

	[Fact]
	public void AimZoomsByTheGunAndTheSniperShowsItsScope () {
		PlayerPrefs.SetInt("zbran3", 1);
		Level(1);
		Camera[] cams = Manager.kamery;
		Do("send ngui aim", "frames 1");
		// Aiming moves both cameras from 60 and 50 to 25 and 15. The sniper (gun7, unlocked by
		// zbran3) zooms the first camera to 13 and swaps the crosshair for the scope.
		Assert.Equal(new[] { 25f, 15f }, cams.Select(c => c.fieldOfView));
		Do("send ngui aim", "frames 1");
		Assert.Equal(new[] { 60f, 50f }, cams.Select(c => c.fieldOfView));
		Do("send ngui koleckoSeZbranema", "send ngui gun7", "frames 30", "send ngui aim", "frames 1");
		Assert.Equal(13f, cams[0].fieldOfView);
		Assert.True(Any("scope").activeSelf);
		Assert.False(Any("crosshair").activeSelf);
		// No wheel while aiming.
		Do("send ngui koleckoSeZbranema");
		Assert.False(Any("wheel").activeSelf);
		Do("send ngui aim", "frames 1");
		Assert.Equal(60f, cams[0].fieldOfView);
		Assert.False(Any("scope").activeSelf);
		Assert.True(Any("crosshair").activeSelf);
		// Emptied, the sniper reloads: its blank clips (1 s, 1 s four times, 1 s) all play at 3 to last its 2 s.
		Do("send ngui shootStart", "frames 220", "send ngui shootEnd");
		Animation anim = Any("barret-50").GetComponent<Animation>();
		Assert.All(new[] { "Reload_1_3", "Reload_2_3", "Reload_3_3" }, c => Assert.Equal(3f, anim[c].speed, 3));
	}

	[Fact]
	public void PickupsGiveAWeaponByNameOnFAndAmmo () {
		Level(1);
		Walk("Vertical", -1, 40);
		// The first pickup behind the start stores melee 1 without a key press. The second needs F
		// and puts an m16 with 30/90 into slot 7, and the third sets slot 4's clips to 90.
		Assert.Equal(1, PlayerPrefs.GetInt("meele1"));
		Walk("Vertical", -1, 40);
		Do("press F", "frames 30");
		Assert.Equal("m16", Manager.allWeapons[7].weaponName);
		Assert.True(Manager.allWeapons[7].gameObject.activeSelf);
		Assert.Equal("30/90", Text("ammo"));
		Walk("Vertical", -1, 40);
		Assert.Equal(90, Manager.allWeapons[4].machineGun.clips);
	}

	[Fact]
	public void TheLauncherFiresARocketThatExplodesWhereItLands () {
		Level(1);
		Do("send ngui koleckoSeZbranema", "send ngui gun1", "frames 30");
		Do("send ngui shootStart", "frames 1", "send ngui shootEnd", "frames 60");
		// One shot leaves 2 rockets. The explosion lands 5 to 20 ahead and leaves the player at
		// full life.
		Assert.Equal("2", Text("ammo"));
		Assert.Contains("[log] ground", log.ToString());
		Assert.InRange(Find("explosion(Clone)").transform.position.z, 5f, 20f);
		Assert.Equal("100", Text("life"));
	}

	[Fact]
	public void EscapeStopsTimeAfterHalfASecondAndAQuickResumeKeepsItRunning () {
		PlayerPrefs.SetInt("zbran1", 1);
		PlayerPrefs.SetInt("pocet7", 2);
		Level(1);
		Frames(1);
		// The prefs set at 728 and 729 open slots 4 and 8; slot 2 stays locked, with its collider
		// off so it cannot be clicked.
		Assert.False(Any("lock4").activeSelf);
		Assert.True(Any("slot4").GetComponent<BoxCollider>().enabled);
		Assert.False(Any("lock8").activeSelf);
		Assert.True(Any("lock2").activeSelf);
		Assert.False(Any("slot2").GetComponent<BoxCollider>().enabled);
		int ads = AdService.requests;
		Do("press Escape");
		Assert.True(Any("pauseMenu").activeSelf);
		Assert.False(Any("fireButton").activeSelf);
		// Opening the pause menu asks AdService for one ad.
		Assert.Equal(ads + 1, AdService.requests);
		Frames(20);
		Assert.Equal(1f, Time.timeScale);
		Frames(10);
		// Time keeps running for the first 20 frames of the pause and is stopped by frame 30. A
		// resume within 10 frames must cancel that pending stop.
		Assert.Equal(0f, Time.timeScale);
		Do("press Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Any("pauseMenu").activeSelf);
		Assert.True(Any("fireButton").activeSelf);
		Do("press Escape", "frames 10", "press Escape", "frames 40");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HighQualityIsSavedAndTheMainMenuRunsAtNormalSpeed () {
		Level(1);
		Do("press Escape", "frames 30", "send ngui graphics");
		Assert.True(Any("graphicsPanel").activeSelf);
		Assert.False(Any("pauseButtons").activeSelf);
		Do("send ngui high");
		// Choosing high stores kvalita 3, sets quality level 3, and closes the pause menu with
		// time running again.
		Assert.Equal(3, PlayerPrefs.GetInt("kvalita"));
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.False(Any("pauseMenu").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Do("press Escape", "frames 30");
		Assert.Equal(0f, Time.timeScale);
		Do("send ngui toMainMenu");
		Assert.Equal("menu", Application.loadedLevelName);
		// Leaving for the main menu from a stopped pause restores time scale 1.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheShopRefusesShortMoneyBuysWeaponsAndAmmoAndMarksTheSelection () {
		Start("menu");
		Do("send shop samopal3");
		// With no money, the purchase is refused and only logged.
		Assert.Equal(0, PlayerPrefs.GetInt("sam3"));
		Assert.Contains("Not enough money for sam3", log.ToString());
		PlayerPrefs.SetInt("money", 2100);
		Do("send shop samopal3");
		// samopal3 costs 2000 (2100 down to 100) and is shown as OWNED.
		Assert.Equal(100, PlayerPrefs.GetInt("money"));
		Assert.Equal("OWNED", Text("sam3"));
		Assert.Equal("100", Text("money"));
		Do("send shop other2Ammo", "send shop other2Ammo", "send shop other2Ammo");
		// The three ammo sends together take the last 100 and store 6 rounds.
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal(6, PlayerPrefs.GetInt("other2Ammo"));
		Assert.Equal("6", Text("other2Ammo"));
		Do("send shop samopalCheckbox5");
		// Checkbox 5 stores the zero-based index 4 and moves the selection mark from sam1 to sam5.
		// The melee mark is left as it was.
		Assert.Equal(4, PlayerPrefs.GetInt("machineSelected"));
		Assert.True(Any("sam5Selected").activeSelf);
		Assert.False(Any("sam1Selected").activeSelf);
		Assert.True(Any("meele1Selected").activeSelf);
	}
}
