using System.Linq;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>Scene 0 "start": "gamecontroler" with sc_gamecontrol and its inspector data, and "Main Camera".</summary>
		static void BuildStart () {
			GameObject camera = Obj("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioListener>();
			camera.AddComponent<sc_camcript>();

			var gc = Obj("gamecontroler").AddComponent<sc_gamecontrol>();
			gc.cam = camera.transform;
			gc.guiskin = Skin("guiskin"); gc.guisking = Skin("guisking"); gc.guiskinerr = Skin("guiskinerr"); gc.guiSlist = Skin("guiSlist");
			gc.newgui_square = Skin("newgui_square"); gc.newgui_square2 = Skin("newgui_square2"); gc.newgui_square3 = Skin("newgui_square3");
			// Button backs, slider backs and half-width backs.
			gc.newhud = new Texture[] { Tex("newhud0", 410, 42), Tex("newhud1", 420, 30), Tex("newhud2", 205, 42) };
			gc.menulogo = Tex("menulogo", 500, 250);
			gc.fscreenbuton = Tex("fscreenbuton", 32, 32);
			gc.SL_line = Tex("SL_line", 4, 4);
			gc.backsprite = Tex("backsprite", 96, 33);
			gc.enabledsign = Tex("enabledsign", 32, 22);
			gc.disabledsign = Tex("disabledsign", 30, 25);
			gc.searchsign = Tex("searchsign", 64, 32);
			gc.ref_sign = Tex("ref_sign", 32, 32);
			gc.lockicon = Tex("lockicon", 13, 16);
			gc.skymaterial = RenderSettings.skybox = new Material { name = "sky" };

			gc.playerprefab = PlayerPrefab().transform;
			gc.spawnerprefab = SpawnerPrefab().transform;
			gc.matchcontrollerprefab = MatchControllerPrefab().transform;
			gc.matchdataprefab = MatchDataPrefab().transform;
			gc.manequimfab = ManequimPrefab().transform;
			gc.itempivofab = Prefab("itempivo").transform;

			gc.language = GameData.Languages();
			gc.itemlist = GameData.Items();
			// Every item is for sale; shoparray is the sorted view of itemtosell.
			gc.itemtosell = Enumerable.Range(0, gc.itemlist.Length).ToArray();
			gc.shoparray = new int[gc.itemlist.Length];
			// A new profile holds a pistol and a knife, as a reset gives.
			gc.invent = new[] { 0, 8, -1, -1, -1, -1, -1, -1, -1, -1 };
			// Where the on/off sign sits after the auto-reload and auto-aim texts, per language.
			gc.botaosizereload = new[] { 90, 65 };
			gc.botaosizeaim = new[] { 90, 65 };

			// The nick a new profile gets (load's default); other serialized strings and arrays as the engine gives them, empty.
			gc.playernick = "player";
			gc.porttostring = gc.the_password = gc.errormsg = gc.S_name = gc.searching_server = "";
			gc.ipstoconec = new[] { "" };
			gc.loadingobjects = new Transform[0];
			gc.hostData = new HostData[0];
			gc.bytearray = new byte[0];
			gc.quadribyte = new byte[4];
			gc.octabit = new bool[8];
			gc.E_dis = new int[8];
			gc.E_emb = new int[8];
		}

		static GUISkin Skin (string name) { return new GUISkin { name = name }; }

		/// <summary>sc_gamecontrol.manequimfab: the menu's preview body, centred on its pivot and facing the camera (-z). Its
		/// sc_deadplayer, left disabled, holds the look slots (skin, shirt, beard) that update_manequim fills from the player
		/// prefab's lists.</summary>
		static GameObject ManequimPrefab () {
			return Prefab("manequim", g => {
				Transform head = Part("head", g.transform, new Vector3(0, 0.6f, 0));
				var look = g.AddComponent<sc_deadplayer>();
				look.enabled = false;
				look.skinpos = new[] { head, Part("hand_l", g.transform, new Vector3(-0.5f, -0.1f, 0)), Part("hand_r", g.transform, new Vector3(0.5f, -0.1f, 0)) };
				look.camisapos = new[] { Part("torso", g.transform, new Vector3(0, 0.2f, 0)), Part("arm_l", g.transform, new Vector3(-0.35f, 0.2f, 0)), Part("arm_r", g.transform, new Vector3(0.35f, 0.2f, 0)) };
				look.beardpos = Obj("beardpos", head, new Vector3(0, -0.1f, -0.1f)).transform;
			});
		}

		static Transform Part (string name, Transform parent, Vector3 pos) {
			GameObject p = Obj(name, parent, pos);
			p.AddComponent<MeshRenderer>();
			return p.transform;
		}
	}
}
