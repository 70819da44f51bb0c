using UnityEngine;

/// <summary>
/// Sets the renderer's lightmap index once in Start; Update does nothing.
/// </summary>
public class sc_turnofflightmapp : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		GetComponent<Renderer>().lightmapIndex = 255;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
