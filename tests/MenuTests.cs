// The boot scene "start" with sc_gamecontrol, driven as a player types into play.
// Screen points: the menu column is centred on x 725 (a 500-wide logo on 1280x720).
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Harness {
	public MenuTests () { Screen.width = 1280; Screen.height = 720; Screen.fullScreen = false; }

	static sc_gamecontrol Gc { get { return Find("gamecontroler").GetComponent<sc_gamecontrol>(); } }
	/// <summary>
	/// Every profile key carries the ZB_v001_ prefix.
	/// </summary>
	static string Pref (string key) { return "ZB_v001_" + key; }

	void Boot () { Start("start"); Frames(2); }
	/// <summary>A new run of play: PlayerPrefs read again from their file, the scene built anew.</summary>
	void Restart () { PlayerPrefs.path = PlayerPrefs.path; Boot(); }
	/// <summary>
	/// Returns the text of the first slider drawn at exactly that y, such as 328 for the
	/// sensitivity slider on the controls page.
	/// </summary>
	static string Slider (float y) { return GUI.lastFrame.First(c => c.kind.EndsWith("Slider") && c.rect.y == y).text; }

	[Fact]
	public void BootSavesDefaultsOnFirstRunThenLoadsTheProfile () {
		Boot();
		// A first boot writes the defaults: start flag 1, 100 money, slot 0 the pistol (0), slot 1
		// the knife (8) and slot 2 empty (-1). It also caps the frame rate at 90.
		Assert.Equal(1, PlayerPrefs.GetInt(Pref("start")));
		Assert.Equal(100, PlayerPrefs.GetInt(Pref("money")));
		Assert.Equal(0, PlayerPrefs.GetInt(Pref("invent0")));
		Assert.Equal(8, PlayerPrefs.GetInt(Pref("invent1")));
		Assert.Equal(-1, PlayerPrefs.GetInt(Pref("invent2")));
		Assert.Equal(90, Application.targetFrameRate);
		Assert.True(Shown("Multiplayer") && Shown("player") && Shown("100 $") && Shown("alpha 0.1.0"));
		Assert.True(Gc.elmanequim.gameObject.activeSelf);
		Assert.Empty(Engine.errors);

		// Values changed in the file are read on the next run and shown.
		PlayerPrefs.SetInt(Pref("money"), 750);
		PlayerPrefs.SetString(Pref("prefname"), "Zed");
		Restart();
		Assert.True(Shown("750 $") && Shown("Zed"));
	}

	[Fact]
	public void MenuNavigationAndQuit () {
		Boot();
		// The screens are 24 for multiplayer, 19 for shop and inventory, 9 for options and 0 for
		// the main menu.
		Do("click Multiplayer", "frames 1");
		Assert.Equal(24, Gc.gamestate);
		Assert.True(Shown("Quick game") && Shown("Server list") && Shown("Join by IP"));
		Do("click Back", "click Shop and inventory", "frames 1");
		Assert.Equal(19, Gc.gamestate);
		Assert.True(Shown("Character") && Shown("RESET"));
		Do("click Back", "click Options", "frames 1");
		Assert.Equal(9, Gc.gamestate);
		Do("click Back", "frames 1");
		Assert.Equal(0, Gc.gamestate);
		// Quit both ends the engine and makes the external window.close() call.
		Do("click Quit");
		Assert.True(Engine.quit);
		Assert.Contains("window.close()", Application.externalCalls);
	}

	[Fact]
	public void ControlsAndSoundAreSavedOnLeavingOptionsAndReloaded () {
		Boot();
		// Leaving Controls saves the sensitivity, so it is already 1.5 when Sound is open.
		Do("click Options", "click Controls", "set 700 335 1.5", "click Auto reload", "click Key bindings", "frames 1");
		Assert.True(Shown("W A S D - move"));
		Do("click Back", "click Back", "click Sound", "set 700 335 0.4", "frames 1");
		// The volume applies at once but is saved only on leaving Options. It is still 1 after the
		// first Back and 0.4 after the second.
		Assert.Equal(0.4f, AudioListener.volume, 3);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat(Pref("sense")), 3);
		Do("click Back", "frames 1");
		Assert.Equal(1f, PlayerPrefs.GetFloat(Pref("sound")));
		Do("click Back");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat(Pref("sound")), 3);

		Restart();
		Do("click Options", "click Controls", "frames 1");
		// After a restart the slider shows the saved 1.5 with its 0.2..3 range, and auto reload is
		// on.
		Assert.Equal("1.5 (0.2..3)", Slider(328));
		Assert.True(Shown("<enabledsign>"));
		Do("click Back", "click Sound", "frames 1");
		Assert.True(Shown("Volume = 0.40"));
	}

	[Fact]
	public void GraphicsApplySavesAndARestartReappliesThem () {
		Boot();
		Do("click Options", "click Graphics", "frames 1");
		Assert.True(Shown("Resolution 1280x720 60 Hz"));
		// Each button shows the current setting, and clicking changes it. V-Sync Off gives
		// vSyncCount 1, Anti-Alias Off gives 2, Texture quality = High gives texture limit 1,
		// Lighting: low saves light level 1, and Shadows: close fit gives StableFit.
		Do("click V-Sync Off", "click Anti-Alias Off", "click Texture quality = High", "click Lighting: low", "set 600 468 120", "click Page 2", "frames 1");
		// On page 2 the sliders at y 168 and 238 set shadow distance 80 and the 60 frame cap.
		// Apply keeps the options screen open.
		Do("click Shadows: close fit", "set 600 168 80", "set 600 238 60", "click Apply");
		Assert.Equal(9, Gc.gamestate);
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.Equal(2, QualitySettings.antiAliasing);
		Assert.Equal(1, QualitySettings.masterTextureLimit);
		Assert.Equal(ShadowProjection.StableFit, QualitySettings.shadowProjection);
		Assert.Equal(80, QualitySettings.shadowDistance);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1, PlayerPrefs.GetInt(Pref("light_qual")));
		Assert.Equal(120, PlayerPrefs.GetInt(Pref("terrain_text")));

		// The settings are scrambled by hand so that the restart must reapply them from the prefs.
		QualitySettings.vSyncCount = 0; QualitySettings.shadowProjection = ShadowProjection.CloseFit; Application.targetFrameRate = -1;
		Restart();
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.Equal(ShadowProjection.StableFit, QualitySettings.shadowProjection);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(120, Gc.pretend_terrain_text);
	}

	[Fact]
	public void FlagsSwitchTheLanguageAndTheFullscreenButtonToggles () {
		Boot();
		Assert.True(Shown("Options"));
		// Hovering the first flag shows its language name. Clicking it switches the labels to
		// Portuguese, and the second flag switches them back.
		Do("mouse 20 690");
		Assert.True(Shown("Português"));
		Do("click 20 690", "frames 1");
		Assert.True(Shown("Opções") && Shown("Loja e inventário") && !Shown("Options"));
		Do("click 60 690", "frames 1");
		Assert.True(Shown("Options"));

		Transform before = Gc.elmanequim;
		// The fullscreen button makes the screen 1920 wide, and within 6 frames the mannequin is
		// rebuilt and the old one destroyed.
		Do("click 170 690");
		Assert.True(Screen.fullScreen);
		Assert.Equal(1920, Screen.width);
		Frames(6);
		Assert.True(before == null && Gc.elmanequim != null);
		// The button moves with the screen size, so in fullscreen it is clicked at y 1050 instead
		// of 690.
		Do("click 170 1050");
		Assert.False(Screen.fullScreen);
		Assert.Equal(1280, Screen.width);
	}

	[Fact]
	public void LookEditorSetsNickAndLookDressesTheMannequinAndSaves () {
		Boot();
		sc_player look = Gc.playerprefab.GetComponent<sc_player>();
		// The nick field keeps 10 characters, so Survivor1234 becomes Survivor12. The click at
		// 540,330 steps the beard back from none to the last prefab, labelled Length+1 because #1
		// is none; the click at 890,280 moves the skin to #2, index 1.
		Do("click Shop and inventory", "click Character", "type 700 230 Survivor1234", "click 540 330", "click 890 280", "frames 1");
		Assert.Equal("Survivor12", Gc.playernick);
		Assert.True(Shown("Beard #" + (look.beardprefabs.Length + 1)) && Shown("Skin color #2"));
		sc_deadplayer mannequin = Gc.elmanequim.GetComponent<sc_deadplayer>();
		// The mannequin wears the beard in the first hair colour and the second skin material.
		Assert.NotNull(mannequin.beard);
		Assert.Same(look.skincolors[1], mannequin.skinpos[0].GetComponent<Renderer>().material);
		Assert.Same(look.haircolors[0], mannequin.beard.GetComponent<sc_reference>().refer.GetComponent<Renderer>().material);

		// Stepping forward from the last beard wraps to #1, no beard, which is saved as -1. Skin
		// #2 is saved as index 1.
		Do("click 890 330", "frames 1");
		Assert.True(Shown("Beard #1"));
		Assert.Null(Gc.elmanequim.GetComponent<sc_deadplayer>().beard);
		Do("click Back");
		Assert.Equal("Survivor12", PlayerPrefs.GetString(Pref("prefname")));
		Assert.Equal(1, PlayerPrefs.GetInt(Pref("my_skincolor")));
		Assert.Equal(-1, PlayerPrefs.GetInt(Pref("my_beard")));
	}

	[Fact]
	public void ShopBuysSellsAndRefusesWithoutMoney () {
		Boot();
		Do("click Shop and inventory", "click Shop", "frames 1");
		// The shop's item names sit in the column at x 350. The first is selected: a pistol
		// costing 80.
		string[] rows = GUI.lastFrame.Where(c => c.kind == "Label" && c.rect.x == 350).Select(c => c.text).ToArray();
		Assert.Equal(new[] { "Pistol", "Revolver", "Shotgun", "SMG", "Assault Rifle", "Sniper Rifle", "Rocket Launcher", "Flashlight", "Knife" }, rows.Take(9));
		Assert.True(Shown("-80 $") && Shown("DMG") && Shown("ACC"));

		// Buying takes 80 from 100 and puts the pistol, id 0, in the first empty slot, slot 2, and
		// saves both.
		Do("click Buy", "frames 1");
		Assert.Equal(20, Gc.money);
		Assert.Equal(0, Gc.invent[2]);
		Assert.Equal(0, PlayerPrefs.GetInt(Pref("invent2")));
		Assert.True(Shown("20 $"));

		// Selecting the owned pistol offers 40 back, half its price. Selling frees slot 2 and
		// saves 60 money.
		Do("mouse 520 605", "press Mouse0", "frames 1");
		Assert.True(Shown("+40 $"));
		Do("click Sell", "frames 1");
		Assert.Equal(60, Gc.money);
		Assert.Equal(-1, Gc.invent[2]);
		Assert.Equal(60, PlayerPrefs.GetInt(Pref("money")));

		Do("mouse 400 290", "press Mouse0", "frames 1");
		// The rocket launcher costs 3000 and is refused with only 60 money, so nothing changes.
		Assert.True(Shown("Rocket Launcher") && Shown("-3000 $") && Shown("RNG"));
		Do("click Buy");
		Assert.Equal(60, Gc.money);
		Assert.Equal(-1, Gc.invent[2]);
	}

	[Fact]
	public void ABuyWithEveryInventorySlotTakenChargesNothing () {
		Boot();
		Gc.money = 5000;
		// With all ten slots holding the knife, a buy finds no empty slot and charges nothing.
		for (int i = 0; i < 10; i++) Gc.invent[i] = 8;
		Do("click Shop and inventory", "click Shop", "click Buy");
		Assert.Equal(5000, Gc.money);
		Assert.DoesNotContain(0, Gc.invent);
	}

	[Fact]
	public void InventoryDragSwapsSlotsAndHoverShowsTheName () {
		Boot();
		Do("click Shop and inventory", "click Inventory", "mouse 660 255");
		Assert.True(Shown("Pistol"));
		// Dragging slot 0, at y 255, onto slot 1, at y 290, swaps them, and Back saves the new
		// order.
		Do("hold Mouse0", "frames 1", "mouse 660 290", "release Mouse0", "frames 1");
		Assert.Equal(new[] { 8, 0, -1 }, Gc.invent.Take(3));
		Do("mouse 660 255");
		Assert.True(Shown("Knife"));
		Do("click Back");
		Assert.Equal(8, PlayerPrefs.GetInt(Pref("invent0")));
		Assert.Equal(0, PlayerPrefs.GetInt(Pref("invent1")));
	}

	[Fact]
	public void ResetCancelKeepsTheProfileAndConfirmResetsIt () {
		Boot();
		Gc.money = 900;
		Gc.invent[5] = 17;
		// Back from the RESET prompt cancels it and stays on screen 19. Confirming returns to
		// screen 0 with the default inventory, 0 money rather than the first-run 100, beard -1 and
		// beard colour 2.
		Do("click Shop and inventory", "click RESET", "click Back");
		Assert.Equal(19, Gc.gamestate);
		Assert.Equal(900, Gc.money);
		Do("click RESET", "click Confirm: reset profile");
		Assert.Equal(0, Gc.gamestate);
		Assert.Equal(new[] { 0, 8, -1, -1, -1, -1, -1, -1, -1, -1 }, Gc.invent);
		Assert.Equal(0, PlayerPrefs.GetInt(Pref("money")));
		Assert.Equal(-1, PlayerPrefs.GetInt(Pref("my_beard")));
		Assert.Equal(2, PlayerPrefs.GetInt(Pref("my_beardcolor")));
		Assert.Equal(-1, PlayerPrefs.GetInt(Pref("invent5")));
	}
}
