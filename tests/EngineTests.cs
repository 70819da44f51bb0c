// The engine stand-in's behaviours that the game leans on hardest, through play's scenes and the
// game's own scripts.
using Play;
using UnityEngine;
using Xunit;

public class EngineTests : Harness {
	[Fact]
	public void InstantiatePointsTheCopysReferencesAtItsOwnTree () {
		Start("demo");
		GameObject outside = Find("StepBar");
		// Scenes.Prefab builds the lamp outside the scene, so Find("Lamp") stays null and only the
		// clone is placed.
		GameObject lamp = Scenes.Prefab("Lamp", g => {
			g.AddComponent<AudioSource>();
			Flashlight f = g.AddComponent<Flashlight>();
			f.flashLight = Scenes.Obj("Bulb", g.transform).AddComponent<Light>();
			f.OnOffAudio = Scenes.Clip("click");
			g.AddComponent<Load_nature>().prefab = outside;
		});
		// Instantiate adds a (Clone) suffix and points references inside the prefab's tree at the
		// copy's own parts. The clone's Flashlight targets its own Bulb light, while the clip
		// asset and the outside StepBar stay shared.
		GameObject copy = (GameObject)Object.Instantiate(lamp, new Vector3(1, 2, 3), Quaternion.identity);
		Flashlight mine = copy.GetComponent<Flashlight>();
		Assert.Equal("Lamp(Clone)", copy.name);
		Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
		Assert.Same(copy.transform.Find("Bulb").GetComponent<Light>(), mine.flashLight);
		Assert.Same(lamp.GetComponent<Flashlight>().OnOffAudio, mine.OnOffAudio);
		Assert.Same(outside, copy.GetComponent<Load_nature>().prefab);
		Assert.Null(Find("Lamp"));

		// Only the clone runs scripts. After one frame its Flashlight has turned its light off and
		// its Load_nature has deactivated StepBar, while the prefab's light stays on.
		Frames(1);
		Assert.False(mine.flashLight.enabled);
		Assert.True(lamp.GetComponent<Flashlight>().flashLight.enabled);
		Assert.False(outside.activeSelf);
	}

	[Fact]
	public void DestroyWaitsForTheFrameEndThenTheObjectIsAFakeNull () {
		Start("demo");
		Frames(1);
		GameObject bar = Find("StepBar");
		SpaceD_StepBar step = bar.GetComponent<SpaceD_StepBar>();
		Object.Destroy(Find("Tip").GetComponent<UILabel>());
		// Destroy waits for the end of the frame, so the bar still tests true and can be found
		// until Frames(1) runs.
		Object.Destroy(bar);
		Assert.True(bar);
		Assert.NotNull(Find("StepBar"));
		Frames(1);
		// Afterwards the object and its components compare equal to null and test false, yet the
		// C# reference itself is not null. Destroying only the label component leaves the Tip
		// object in place.
		Assert.False(bar);
		Assert.True(bar == null);
		Assert.True(step == null);
		Assert.False(ReferenceEquals(bar, null));
		Assert.Null(Find("StepBar"));
		Assert.NotNull(Find("Tip"));
		Assert.Null(Find("Tip").GetComponent<UILabel>());
		// Destroyed scripts no longer run or draw, so the step stays 5 after 30 frames.
		Frames(30);
		Assert.Equal(5, step.step);
		Assert.False(Shown("StepBar"));
	}

	[Fact]
	public void RpcsReachThisPeerByMode () {
		Start("demo");
		GameObject g = Scenes.Obj("target");
		NetworkView view = g.AddComponent<NetworkView>();
		sc_life life = g.AddComponent<sc_life>();
		// The life script is disabled so that only the RPCs change quantia, each hurtme of 1
		// taking 1 off.
		life.enabled = false;
		// All, AllBuffered and this player's own address reach the local peer, so three hits leave
		// 97.
		view.RPC("hurtme", RPCMode.All, 1f);
		view.RPC("hurtme", RPCMode.AllBuffered, 1f);
		view.RPC("hurtme", Network.player, 1f);
		Assert.Equal(97f, life.quantia);
		// Others, OthersBuffered, another peer, and Server while this peer is not a server do not
		// reach it. After InitializeServer, Server mode does reach it, giving 96.
		view.RPC("hurtme", RPCMode.Others, 1f);
		view.RPC("hurtme", RPCMode.OthersBuffered, 1f);
		view.RPC("hurtme", RPCMode.Server, 1f);
		view.RPC("hurtme", new NetworkPlayer(1), 1f);
		Assert.Equal(97f, life.quantia);
		Network.InitializeServer(8, 25000, false);
		view.RPC("hurtme", RPCMode.Server, 1f);
		Assert.Equal(96f, life.quantia);
	}

	[Fact]
	public void LoadLevelKeepsDontDestroyOnLoadObjects () {
		Start("demo");
		Frames(1);
		GameObject kept = Scenes.Obj("kept");
		// Keeping the child also keeps its parent, kept, through the load.
		Object.DontDestroyOnLoad(Scenes.Obj("child", kept.transform));
		GameObject oldBar = Find("StepBar");
		// Both loads wait for the end of the frame, so the old bar survives the calls. On the next
		// frame the bad index logs an error and the demo load replaces the scene.
		Application.LoadLevel(99);
		Application.LoadLevel("demo");
		Assert.True(oldBar);
		Frames(1);
		Assert.Contains("[error] ArgumentException: Level 99 is not in the build", log.ToString());
		Assert.False(oldBar);
		Assert.True(kept);
		Assert.NotNull(Find("kept/child"));
		Assert.NotNull(Find("StepBar"));
		Assert.Equal("demo", Application.loadedLevelName);
		Frames(1);
		// Scripts of the new scene first draw on the frame after the load.
		Assert.True(Shown("SpaceD_StepBar StepBar: step 5"));
	}

	[Fact]
	public void PlayerPrefsSurviveARestart () {
		Start("demo");
		PlayerPrefs.SetInt("money", 150);
		PlayerPrefs.SetFloat("volume", 0.35f);
		PlayerPrefs.SetString("nick", "C:\\new\ttab\r\nx");
		PlayerPrefs.SetInt("gone", 1);
		PlayerPrefs.DeleteKey("gone");
		// A second Start keeps the stored prefs, and reassigning path reloads them from the file.
		// The nick's backslash, tab and CRLF come back unchanged.
		Start("demo");
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(150, PlayerPrefs.GetInt("money"));
		Assert.Equal(0.35f, PlayerPrefs.GetFloat("volume"));
		Assert.Equal("C:\\new\ttab\r\nx", PlayerPrefs.GetString("nick"));
		// GetInt on a key stored as a float returns the given default, 7.
		Assert.Equal(7, PlayerPrefs.GetInt("volume", 7));
		Assert.False(PlayerPrefs.HasKey("gone"));
	}
}
