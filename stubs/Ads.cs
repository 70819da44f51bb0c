// Stand-in for the ad service that the single-player game asks for an ad (gametype.ukazReklamu).
// No ad network is reachable here: a request is only counted and logged; no ad is shown and
// nothing is ever granted.
using UnityEngine;

/// <summary>
/// Counts and logs ad requests.
/// </summary>
public static class AdService {
	public static int requests;

	public static void Show () {
		requests++;
		Debug.Log("Ad requested (" + requests + "): no ad is shown");
	}
}
