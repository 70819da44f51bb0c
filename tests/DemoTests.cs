// The small scripts and UI demos, as play's "demo" scene joins them.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DemoTests : Harness {
	[Fact]
	public void SpellListGetsByPositionAndFlagsCombine () {
		// Get takes a position, not an ID. Get(1) returns the second entry, Ice, and Get(3) throws
		// even though a spell with ID 3 exists, because the array holds only two entries.
		var list = new SpaceD_Spells { spells = new[] { new SpellInfo { ID = 7, Name = "Fire" }, new SpellInfo { ID = 3, Name = "Ice" } } };
		Assert.Equal("Ice", list.Get(1).Name);
		Assert.Throws<IndexOutOfRangeException>(() => list.Get(3));

		SpellInfo_Flags f = SpellInfo_Flags.Passive;
		// Add returns the combined value and leaves f as it was. The flags are an enum value, so f
		// stays Passive.
		SpellInfo_Flags both = f.Add(SpellInfo_Flags.RequiresTarget);
		Assert.Equal(SpellInfo_Flags.Passive, f);
		Assert.True(both.Has(SpellInfo_Flags.Passive));
		// Has requires every bit of its argument. Passive|InstantCast fails because InstantCast is
		// absent, while None has no bits and so passes on any value.
		Assert.False(both.Has(SpellInfo_Flags.Passive | SpellInfo_Flags.InstantCast));
		Assert.True(both.Has(SpellInfo_Flags.None));
		// Is compares the whole value, so Passive alone fails against Passive|RequiresTarget until
		// RequiresTarget is removed. Removing a flag that is absent returns the value unchanged.
		Assert.False(both.Is(SpellInfo_Flags.Passive));
		Assert.True(both.Remove(SpellInfo_Flags.RequiresTarget).Is(SpellInfo_Flags.Passive));
		Assert.Equal(both, both.Remove(SpellInfo_Flags.InstantCast));
	}

	[Fact]
	public void StepBarCountsDownAndUpAndArrowsMoveTheWeaponFocus () {
		Start("demo");
		SpaceD_StepBar bar = Find("StepBar").GetComponent<SpaceD_StepBar>();
		var steps = new List<int>();
		var at = new List<int>();
		// Each change of step is logged once, with the loop index where it was first seen, so a
		// value held across many frames makes a single entry.
		for (int i = 0; i < 260; i++) {
			Frames(1);
			if (steps.Count == 0 || steps[steps.Count - 1] != bar.step) { steps.Add(bar.step); at.Add(i); }
		}
		Assert.Equal(new[] { 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5 }, steps);
		// The step moves every 25 frames: down from 5 to 0 by index 125, then back up to 5 by
		// index 250.
		Assert.Equal(new[] { 0, 25, 50, 75, 100, 125, 150, 175, 200, 225, 250 }, at);
		Assert.True(Shown("SpaceD_StepBar StepBar: step 5"));
		// The radar cone's z angle matches the 260 frames run, to one decimal place.
		Assert.Equal(260f, Find("RadarCone").transform.eulerAngles.z, 1);

		Assert.True(Shown("WeaponSwitch: Pistol (0/2)"));
		// The label shows index/last index of three weapons, and the arrows wrap. Two more right
		// presses go Rifle, Shotgun, Pistol, and left from Pistol goes to Shotgun.
		Do("press RightArrow");
		Assert.True(Shown("WeaponSwitch: Rifle (1/2)"));
		Do("press RightArrow", "press RightArrow");
		Assert.True(Shown("WeaponSwitch: Pistol (0/2)"));
		Do("press LeftArrow");
		Assert.True(Shown("WeaponSwitch: Shotgun (2/2)"));
	}

	[Fact]
	public void TipFadesInSlowlyWhileTheBarIsHiddenAndOutFast () {
		Start("demo");
		UILabel tip = Find("Tip").GetComponent<UILabel>();
		Frames(1);
		// The tip gains 0.08 in its first frame and is full after 200 more. One frame after a
		// weapon switch it has already lost 0.2 and reads 0.8, faster than it rose.
		Assert.Equal(0.08f, tip.alpha, 3);
		Frames(200);
		Assert.Equal(1f, tip.alpha, 3);
		Do("press RightArrow", "frames 1");
		Assert.Equal(0.8f, tip.alpha, 3);
		// The switch shows the weapon panel at alpha 1. After 200 frames with no input, the panel
		// is back at 0 and the tip at 1.
		Assert.True(Shown("UIPanel WeaponSwitch (alpha 1)"));
		Frames(200);
		Assert.True(Shown("UIPanel WeaponSwitch (alpha 0)"));
		Assert.True(Shown("UILabel Tip: Press the left or right arrow to switch weapons (alpha 1)"));
	}

	[Fact]
	public void DemoScriptsWithoutTheirWidgetStandDown () {
		Start("demo");
		// StepBarTest on an object without a step bar disables itself, and AddExampleWeapons on an
		// empty object logs no error. The scene's own weapon switch still answers the arrow.
		StepBarTest lone = Play.Scenes.Obj("lone").AddComponent<StepBarTest>();
		Play.Scenes.Obj("empty").AddComponent<AddExampleWeapons>();
		Do("press RightArrow");
		Assert.False(lone.enabled);
		Assert.Empty(Engine.errors);
		Assert.True(Shown("WeaponSwitch: Rifle (1/2)"));
	}

	[Fact]
	public void MicrophoneTestListsItsDeviceRecordsTenSecondsAndPlaysItBack () {
		Start("demo");
		AudioSource source = Find("voice").GetComponent<AudioSource>();
		// At frame 495 the device name and the 16000 Hz rate are listed and nothing has played. By
		// frame 505 the clip has played once, and the next 100 frames do not play it again.
		Frames(495);
		Assert.True(Shown(Microphone.device));
		Assert.True(Shown("16000"));
		Assert.Empty(source.played);
		Frames(10);
		Assert.Equal(new[] { "Microphone" }, source.played);
		Assert.Equal(16000, source.clip.frequency);
		Assert.False(Shown("16000"));
		Assert.True(Shown("AudioSource voice: playing Microphone"));
		Frames(100);
		Assert.Single(source.played);
	}

	[Fact]
	public void NatureComesBackTimedObjectsGoAndTheButtonReloads () {
		Start("demo");
		GameObject nature = Find("nature");
		// After 100 frames the cursor is locked and hidden, nature is still inactive and both
		// timed objects exist. The very next frame turns nature on and removes both.
		Frames(100);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.False(Cursor.visible);
		Assert.False(nature.activeSelf);
		Assert.NotNull(Find("WaitForDestroy"));
		Assert.NotNull(Find("terra"));
		Frames(1);
		Assert.True(nature.activeSelf);
		Assert.Null(Find("WaitForDestroy"));
		Assert.Null(Find("terra"));

		// Splitting on the load line gives three parts, so two loads are logged: the start and
		// this reload. The old nature object is destroyed, the new scene's Load_nature target
		// starts inactive again, and terra is back.
		Do("send DemoLoadScene LoadScene", "frames 1");
		Assert.Equal(3, log.ToString().Split("[scene] loaded 5").Length);
		Assert.False(nature);
		Assert.False(Find("Load_nature").GetComponent<Load_nature>().prefab.activeSelf);
		Assert.NotNull(Find("terra"));
	}

	[Fact]
	public void TimedScriptsFollowTheirOwnRules () {
		Start("demo");
		GameObject terra = Find("terra");
		terra.GetComponent<sc_timedkillme>().lifetime = 10;
		// With an empty sceneName, LoadScene loads nothing; the log keeps the single scene line
		// from the start.
		Find("DemoLoadScene").GetComponent<DemoLoadScene>().sceneName = "";
		Find("DemoLoadScene").GetComponent<DemoLoadScene>().LoadScene();
		Frames(1);
		Assert.Equal(0.8f, terra.GetComponent<Animation>()["rise2"].speed);
		Cursor.lockState = CursorLockMode.None;
		// Losing focus leaves the cursor unlocked as set by hand, and regaining focus locks it
		// again.
		Engine.SendAll("OnApplicationFocus", false);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Engine.SendAll("OnApplicationFocus", true);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// With lifetime 10, terra is still alive 223 frames after the start and gone by frame 228.
		Frames(222);
		Assert.True(terra);
		Frames(5);
		Assert.False(terra);
		Assert.Equal(2, log.ToString().Split("[scene]").Length);
	}

	[Fact]
	public void ARemoteCopyIsNotKilledByItsOwnTimers () {
		Start("demo");
		GameObject terra = Find("terra");
		// When terra is owned by peer 1 instead of this peer, its timed kill and animation scripts
		// switch off and it outlives the 300 frames.
		terra.GetComponent<NetworkView>().owner = new NetworkPlayer(1);
		Frames(300);
		Assert.True(terra);
		Assert.False(terra.GetComponent<sc_timedkillme>().enabled);
		Assert.False(terra.GetComponent<sc_terraanim>().enabled);
	}
}
