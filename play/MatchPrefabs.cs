using System.Linq;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>sc_gamecontrol.spawnerprefab: one per connected player.</summary>
		public static GameObject SpawnerPrefab () {
			return Prefab("spawner", g => {
				g.AddComponent<NetworkView>();
				g.AddComponent<sc_spawner>().guiskin = new GUISkin();
			});
		}

		/// <summary>sc_gamecontrol.matchcontrollerprefab, with its inspector data: the world's prefabs, the
		/// ground items, loot and backpack odds, and room for 16 spawners and 20 banned addresses.</summary>
		public static GameObject MatchControllerPrefab () {
			return Prefab("matchcontroller", g => {
				g.AddComponent<NetworkView>();
				sc_matchcontroller m = g.AddComponent<sc_matchcontroller>();
				m.zumbifab = WorldPrefab("zombie").transform;
				m.ammoboxprefab = WorldPrefab("ammobox").transform;
				m.supllyprefab = WorldPrefab("supply").transform;
				m.contructions = new[] { WorldPrefab("beartrap").transform, WorldPrefab("barbwire").transform, WorldPrefab("explosivething").transform };
				// One ground item per line of items.txt; its loot column is how often a random ground item is that one.
				string[][] items = GameData.Rows();
				m.grounditens = Enumerable.Range(0, items.Length).Select(i => WorldPrefab("ground_" + i).transform).ToArray();
				m.itemsrand = m.grounditens;
				m.itensprob = items.Select(c => int.Parse(c[5])).ToArray();
				m.probmax = 100;
				m.probmin = 70;
				m.backpackprobmax = 100;
				m.backpackprobmin = 15;
				m.everybodyspawners = new GameObject[16];
				m.bannedip = new string[20];
				m.fpslist = new int[100];
				m.zsinscene = new GameObject[0];
				m.isinscene = new GameObject[0];
				m.cubinho = Tex("cubinho", 1, 1);
				m.cubinho_b = Tex("cubinho_b", 1, 1);
			});
		}

		/// <summary>sc_gamecontrol.matchdataprefab, with its arrays at the sizes the code indexes
		/// (16 players, 10 chat lines, a colour for each chat colour number 0-5).</summary>
		public static GameObject MatchDataPrefab () {
			return Prefab("matchdata", g => {
				g.AddComponent<NetworkView>();
				sc_matchdata d = g.AddComponent<sc_matchdata>();
				d.guiskin = new GUISkin();
				d.guiskin2 = new GUISkin();
				d.chatskin = new GUISkin();
				d.chatcolors = new[] { Color.white, Color.cyan, Color.red, Color.green, Color.gray, Color.yellow };
				d.themessage = new string[10];
				d.themessagecor = new int[10];
				d.playernames = new string[16];
				d.playerpings = new int[16];
				d.playerkills = new int[16];
				d.playermoneys = new int[16];
				d.playeralive = new bool[16];
			});
		}
	}
}
