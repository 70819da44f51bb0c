/*
 * Destroys its game object when the killmebuffered RPC arrives.
 */
using UnityEngine;

[System.Serializable]
public class sc_killmebuffered : MonoBehaviour {
	
	[RPC]
	public void killmebuffered()
	{
		Destroy(gameObject);
	}
}
