using UnityEngine;

/// <summary>
/// On the object tagged "gameType": asks the ad service for an ad when the game calls ukazReklamu.
/// </summary>
public class gametype : MonoBehaviour {
	public void ukazReklamu () {
		AdService.Show();
	}
}
