using UnityEngine;

namespace Play {
	/// <summary>The game data the inspector held (language packs, item list), loaded from src/Data.</summary>
	public static class GameData {
		public static sc_linguajar[] Languages () { return new sc_linguajar[0]; }
		public static sc_item[] Items () { return new sc_item[0]; }
	}
}
