using UnityEngine;

/// <summary>
/// Holds an owner and a part id; Start and Update are empty.
/// </summary>
public class sc_dmgtaker : MonoBehaviour {
	
	public Transform owner;
	public int partid;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
