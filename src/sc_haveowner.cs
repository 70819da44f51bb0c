using UnityEngine;

/// <summary>
/// Id of the player who built this object (-1 for none); kills it causes are credited to him.
/// </summary>
public class sc_haveowner : MonoBehaviour {
	public int id = -1;
}
