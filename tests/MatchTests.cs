// The multiplayer game, from the menus of the "start" scene into the "map", through
// sc_gamecontrol, sc_spawner, sc_matchcontroller and sc_matchdata on the stand-in's one-process
// network. A client of this host is stood for by a spawner that another peer owns.
// Screen points: the menu column is centred on x 725 (a 500-wide logo on 1280x720).
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : Harness {
	/// <summary>
	/// The host registers under this game type, and the host list is requested with it.
	/// </summary>
	const string GameType = "Zumbiblocks alpha 0.1.0";

	/// <summary>
	/// This fixes a 1280x720 window, the layout that the screen points in these tests are measured
	/// on.
	/// </summary>
	public MatchTests () { Screen.width = 1280; Screen.height = 720; Screen.fullScreen = false; }

	/// <summary>
	/// These accessors look the objects up again on each use, because loading the map or the menu
	/// replaces them.
	/// </summary>
	static sc_gamecontrol Gc { get { return Find("gamecontroler").GetComponent<sc_gamecontrol>(); } }
	static sc_matchcontroller Mc { get { return Gc.matchcontroller.GetComponent<sc_matchcontroller>(); } }
	static sc_matchdata Md { get { return Gc.matchdata.GetComponent<sc_matchdata>(); } }
	static sc_spawner Mine { get { return Gc.instedspawner.GetComponent<sc_spawner>(); } }
	static Transform Observer { get { return Gc.scenecontroller.GetComponent<sc_scenecontroller>().observator; } }
	/// <summary>
	/// Only the first Md.messages entries of themessage count as chat lines.
	/// </summary>
	static bool InChat (string line) { return Md.themessage.Take(Md.messages).Contains(line); }

	void Boot () { Start("start"); Frames(2); }
	/// <summary>
	/// Quick game hosts at once and loads the map within the two frames.
	/// </summary>
	void QuickHost () { Boot(); Do("click Multiplayer", "click Quick game", "frames 2"); }

	/// <summary>A client's spawner as the host sees it: owned by another peer, asking for permission with its name.</summary>
	static sc_spawner Remote (string name, int peer) {
		// The spawner is created on the host, handed to the given peer, and then asks the server
		// for a slot under its name. The host must already be the server for this RPC to arrive.
		var s = (Transform)Network.Instantiate(Gc.spawnerprefab, Vector3.zero, Quaternion.identity, 0);
		s.GetComponent<NetworkView>().owner = new NetworkPlayer(peer);
		s.GetComponent<NetworkView>().RPC("askpermission", RPCMode.Server, name);
		return s.GetComponent<sc_spawner>();
	}

	[Fact]
	public void CreateServerWarnsOnAShortNameThenHostsTheMatchListed () {
		Boot();
		// The two-letter name is refused: the game stays on screen 25 with a warning and starts no
		// server.
		Do("click Multiplayer", "click Create server", "type 730 175 ab", "click Start server", "frames 1");
		Assert.Equal(25, Gc.gamestate);
		Assert.True(Shown("The server name needs at least 4 characters"));
		Assert.False(Network.isServer);

		// The fields at y 175, 225 and 270 take the name, port and password. With a valid name the
		// host moves to state 3 in the map on port 26000.
		Do("type 730 175 Zed place", "type 730 225 26000", "type 730 270 pw", "click Start server");
		Assert.Equal(3, Gc.gamestate);
		Assert.Equal("map", Application.loadedLevelName);
		Assert.True(Network.isServer);
		Assert.Equal(26000, Network.port);
		Assert.Same(Observer, Gc.cam.parent);
		// The host's own spawner is the first and only one registered, and the match data is set
		// to send.
		Assert.Same(Gc.instedspawner.gameObject, Mc.everybodyspawners[0]);
		Assert.Same(Gc.instedspawner, Mc.myspawner);
		Assert.Same(Gc.matchdata, Mc.matchdata);
		Assert.True(Md.senddata);
		Assert.Equal(1, Mc.spawners);

		// The master server lists the host under its name and port, flagged as password-protected.
		MasterServer.RequestHostList(GameType);
		HostData h = Assert.Single(MasterServer.PollHostList());
		Assert.Equal("Zed place", h.gameName);
		Assert.Equal(26000, h.port);
		Assert.True(h.passwordProtected);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ServerListRefreshesFiltersByNameAndAsksThePassword () {
		Boot();
		Do("click Multiplayer", "click Server list", "frames 1");
		Assert.Equal(26, Gc.gamestate);
		Assert.False(Shown("Locked room"));
		// Another play on this machine starts a server with a password: registered, then this process is no longer it.
		Network.incomingPassword = "pw";
		Network.InitializeServer(16, 25500, false);
		MasterServer.RegisterHost(GameType, "Locked room", "Standart game");
		Network.peerType = NetworkPeerType.Disconnected;
		Network.incomingPassword = "";

		// The click at 880,505 refreshes the list. The filter at 600,505 ignores case, so LOCK
		// finds Locked room and zzz hides it.
		Do("mouse 880 505", "press Mouse0", "frames 1");
		Assert.True(Shown("Locked room"));
		Assert.Contains(GUI.lastFrame, c => c.text == "<lockicon>");
		Do("type 600 505 zzz", "frames 1");
		Assert.False(Shown("Locked room"));
		Do("type 600 505 LOCK", "frames 1");
		Assert.True(Shown("Locked room"));

		// Listed with two addresses: the first fails, and the join stays in the map to try the second.
		Gc.hostData[0].ip = new[] { "10.1.2.3", "127.0.0.1" };
		// A protected entry opens password screen 28 instead of joining.
		Do("click Locked room", "click Join", "frames 1");
		Assert.Equal(28, Gc.gamestate);
		Assert.True(Shown("This server needs a password"));
		// Within 110 frames the first address fails and the second connects. The result is state
		// 6, a client in the map, with the port and password kept.
		Do("type 800 325 pw", "click Join", "frames 110");
		Assert.Empty(Engine.errors);
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal(6, Gc.gamestate);
		Assert.True(Network.isClient);
		Assert.Equal(25500, Gc.porttoconec);
		Assert.Equal("pw", Gc.the_password);
	}

	[Fact]
	public void JoinByIpConnectsHereFailsElsewhereAndCancels () {
		Boot();
		Gc.playernick = "Zed";
		Gc.mousesense = 1.7f;
		Gc.autoaim = true;
		Gc.my_shirtcolor = 2;
		// An address with no server shows Connecting on screen 5. After 110 frames it falls back
		// to screen 27 in the menu with a generic error.
		Do("click Multiplayer", "click Join by IP", "type 800 270 10.1.2.3", "click Join", "frames 1");
		Assert.Equal(5, Gc.gamestate);
		Assert.True(Shown("Connecting..."));
		Do("frames 110");
		Assert.Equal(27, Gc.gamestate);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(Shown("Internal problem"));

		// Cancelling a second attempt after 5 frames leaves the peer disconnected and the menu in
		// place.
		Do("click Join", "frames 5", "click Cancel", "frames 120");
		Assert.Equal(27, Gc.gamestate);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);

		// Another play on this machine hosts on port 25500 with a password.
		Network.incomingPassword = "pw";
		Network.InitializeServer(16, 25500, false);
		Network.peerType = NetworkPeerType.Disconnected;
		// A wrong password is reported as such, and the right password on a wrong port gives the
		// generic error. Only the right pair joins.
		Do("type 800 270 127.0.0.1", "type 800 320 25500", "type 800 370 no", "click Join", "frames 1");
		Assert.True(Shown("Wrong password"));
		Do("type 800 320 25501", "type 800 370 pw", "click Join", "frames 1");
		Assert.Equal(27, Gc.gamestate);
		Assert.True(Shown("Internal problem"));
		Do("type 800 320 25500", "click Join", "frames 1");
		Assert.Equal(6, Gc.gamestate);
		Assert.Same(Observer, Gc.cam.parent);
		// The client's spawner belongs to this peer and takes the nick, sensitivity, auto-aim,
		// shirt colour and inventory from the profile. Its state is 0, where the host's own
		// spawner reads 1.
		sc_spawner s = Mine;
		Assert.True(s.GetComponent<NetworkView>().isMine);
		Assert.Equal("Zed", s.playername);
		Assert.Equal(1.7f, s.mousesense);
		Assert.True(s.autoaim);
		Assert.Equal(2, s.my_shirtcolor);
		Assert.Equal(Gc.invent, s.inve);
		Assert.Equal(0, s.state);
	}

	[Fact]
	public void TheRosterGivesPermissionSpawnsThePlayerAndRemovesALeaverOnce () {
		QuickHost();
		Assert.Equal(3, Gc.gamestate);
		// Quick game hosts on port 50123, and the host is id 0 and already permitted.
		Assert.Equal(50123, Network.port);
		sc_spawner host = Mine;
		Assert.Equal(0, host.myid);
		Assert.Equal(1, host.state);
		Frames(2);
		sc_player p = host.playerobj.GetComponent<sc_player>();
		Assert.Equal("player", p.playername);
		Assert.Equal(Gc.invent, p.item);
		Assert.True(p.controled);
		Vector3 at = p.transform.position;
		// The player spawns within 8 units of the origin on x and z, under the default nick,
		// holding the profile inventory and controlled here.
		Assert.True(Mathf.Abs(at.x) <= 8 && Mathf.Abs(at.z) <= 8);

		sc_spawner a = Remote("Ann", 1), b = Remote("Bob", 2);
		Assert.Equal(3, Mc.spawners);
		// Remote spawners get the next ids in order, their names enter the roster, and each
		// arrival is announced in chat.
		Assert.Equal(new[] { 1, 2 }, new[] { a.myid, b.myid });
		Assert.Equal("Bob", Md.playernames[2]);
		Assert.Equal(3, Md.playersingame);
		Assert.True(InChat("Ann connected.") && InChat("Bob connected."));
		Frames(1);
		// The host spawns no player for a remote spawner.
		Assert.Null(a.playerobj);

		// Ann's peer leaves: the host drops her objects, the roster closes the gap once.
		Find("gamecontroler").SendMessage("OnPlayerDisconnected", new NetworkPlayer(1));
		Frames(60);
		Assert.Equal(2, Mc.spawners);
		Assert.Equal(1, b.myid);
		Assert.Equal(new[] { "player", "Bob" }, Md.playernames.Take(Md.playersingame));
		Assert.Equal(2, Mc.everybodyspawners.Count(g => g != null));
	}

	[Fact]
	public void ChatServerMessagesAndTheAdminCalls () {
		QuickHost();
		Mine.sendchat("hello all", 0);
		Frames(1);
		Assert.True(Shown("player connected.") && Shown("hello all"));
		Mc.server_say("Admin here");
		Frames(1);
		// Server messages are drawn at x 340, apart from player chat.
		Assert.Contains(GUI.lastFrame, c => c.text == "Admin here" && c.rect.x == 340);

		// Kicking or banning id 0, which is the host itself, is refused with a chat line and
		// closes no connection.
		Mc.kick_player(0);
		Mc.ban_player_ip(0);
		Assert.True(InChat("Cant kick yourself!") && InChat("Cant ban yourself!"));
		Assert.Empty(Network.closed);

		Remote("Ann", 1);
		Mc.kick_player(1);
		Assert.True(InChat("Admin kicked Ann"));
		Assert.Contains(new NetworkPlayer(1), Network.closed);
		Mc.ban_player_ip(1);
		Assert.True(InChat("Admin banned Ann"));
		Assert.Equal(1, Mc.bannedips);
		Network.closed.Clear();
		Mc.OnPlayerConnected(new NetworkPlayer(3));
		Assert.Contains(new NetworkPlayer(3), Network.closed);
		Mc.disban_player_ip(0);
		Assert.True(InChat("Ubanned: 127.0.0.1"));
		Network.closed.Clear();
		Mc.OnPlayerConnected(new NetworkPlayer(4));
		Assert.Empty(Network.closed);

		// The oldest line fades out and goes after 10 s.
		string first = Md.themessage[0];
		// After 520 frames the oldest chat line has faded away, while the latest is still shown.
		Frames(520);
		Assert.False(Shown(first));
		Assert.True(Shown("Ubanned: 127.0.0.1"));
	}

	[Fact]
	public void ScoreboardClockWaveAndCredit () {
		QuickHost();
		// Return starts the match.
		Do("frames 2", "press Return");
		Assert.True(Mc.gamestarted);
		NetworkView me = Gc.instedspawner.GetComponent<NetworkView>();
		me.RPC("addkill", RPCMode.All);
		me.RPC("addkill", RPCMode.All);
		me.RPC("addmoney", RPCMode.All, 30);
		Md.addzombiedeath();
		// After 160 frames the clock reads 3 seconds and the first wave has begun. Kills and money
		// are stored under the host's id 0.
		Frames(160);
		Assert.Equal(3, Md.seconds);
		Assert.True(Shown("0:03"));
		Assert.True(Md.isstarted);
		Assert.Equal(1, Md.wave);
		Assert.True(InChat("Wave 1 started!"));
		Assert.Equal(2, Md.playerkills[0]);
		Assert.Equal(30, Md.playermoneys[0]);
		Assert.Equal(1, Md.zombieskilled);
		// The scoreboard is drawn only while Tab is held.
		Assert.False(Shown("Kills:"));
		Do("hold Tab", "frames 1");
		Assert.True(Shown("Wave 1"));
		Assert.True(Shown(Mine.playername + "   Kills: 2   Money: " + Md.playermoneys[0] + "$"));
	}

	[Fact]
	public void WhenAllAreDeadTheMatchEndsOnTheScoreScreenAndSavesTheMoney () {
		QuickHost();
		Do("frames 2", "press Return");
		int before = Gc.money;
		Gc.instedspawner.GetComponent<NetworkView>().RPC("addmoney", RPCMode.All, 120);
		Md.addzombiedeath();
		Frames(100);
		// With no lives left and zero health, the match ends within 260 frames. The game shows
		// score screen 12 in the menu, stops the server, and adds the 120 earned to the saved
		// money.
		Mine.playerobj.GetComponent<sc_player>().lifes = 0;
		Mine.playerobj.GetComponent<sc_life>().quantia = 0;
		Frames(260);
		Assert.Equal(12, Gc.gamestate);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(Network.isServer);
		Assert.Equal(before + 120, Gc.money);
		Assert.Equal(before + 120, PlayerPrefs.GetInt("ZB_v001_money"));
		// Shown matches a substring, so Time survived: 0:0 accepts any time from 0:00 to 0:09.
		Assert.True(Shown("You killed 1 zombies") && Shown("Time survived: 0:0") && Shown("Money earned: 120$"));
		Do("click Back", "frames 1");
		Assert.Equal(0, Gc.gamestate);
	}

	[Fact]
	public void ALostConnectionShowsScreen8WithoutTheEarnings () {
		Boot();
		// A server started on the default join port and then left as Disconnected lets the join to
		// localhost succeed.
		Network.InitializeServer(16, Gc.porttoconec, false);
		Network.peerType = NetworkPeerType.Disconnected;
		Do("click Multiplayer", "click Join by IP", "type 800 270 localhost", "click Join", "frames 1");
		Assert.Equal(6, Gc.gamestate);
		// Losing the connection moves to screen 8, detaches the camera and reports 0 earnings.
		Network.Disconnect();
		Frames(1);
		Assert.Equal(8, Gc.gamestate);
		Assert.Null(Gc.cam.parent);
		Assert.True(Shown("Disconnected from the server") && Shown("Money earned:  0 $"));
		Assert.Equal("Either you lost connection or the server shuted down", Gc.errormsg);
	}
}
