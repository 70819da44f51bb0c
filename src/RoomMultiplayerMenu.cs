using UnityEngine;

/// <summary>
/// The online room menu (on the object tagged "Network"): the two teams whose names
/// PlayerDamageSolo compares with a player's "TeamName", and the pause menu nguiskript opens
/// online.
/// </summary>
public class RoomMultiplayerMenu : MonoBehaviour {
	[System.Serializable]
	public class Team {
		public string teamName;
	}
	public Team team_1 = new Team();
	public Team team_2 = new Team();
	public GameObject pauseMenu;
	private bool pauza;

	/// <summary>
	/// Opens or closes the pause menu. Online play never stops time.
	/// </summary>
	public void pausezovat () {
		pauza = !pauza;
		pauseMenu.SetActive(pauza);
	}
}
