// Stand-in for Photon Unity Networking (PhotonNetwork, PhotonPlayer, Room) and Photon's
// ExitGames.Client.Photon.Hashtable, the members src calls. There is no Photon server here: one
// process, PhotonNetwork.player is this player, and room stays null until one is joined (nothing
// in src joins one; a test may set it).
using UnityEngine;

namespace ExitGames.Client.Photon {
	/// <summary>
	/// Photon's key/value table for custom properties; a missing key reads as null.
	/// </summary>
	public class Hashtable : System.Collections.Hashtable {
	}
}

/// <summary>
/// The local player, the joined room and network destroy.
/// </summary>
public static class PhotonNetwork {
	public static PhotonPlayer player = new PhotonPlayer();
	public static Room room;

	public static void Destroy (GameObject targetGo) {
		Object.Destroy(targetGo);
	}
}

/// <summary>
/// A player with its custom properties; SetCustomProperties merges the given keys into them.
/// </summary>
public class PhotonPlayer {
	public ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();

	public void SetCustomProperties (ExitGames.Client.Photon.Hashtable propertiesToSet) {
		foreach (System.Collections.DictionaryEntry e in propertiesToSet) customProperties[e.Key] = e.Value;
	}
}

/// <summary>
/// A room with its custom properties; SetCustomProperties merges the given keys into them.
/// </summary>
public class Room {
	public ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();

	public void SetCustomProperties (ExitGames.Client.Photon.Hashtable propertiesToSet) {
		foreach (System.Collections.DictionaryEntry e in propertiesToSet) customProperties[e.Key] = e.Value;
	}
}
