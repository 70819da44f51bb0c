/*
 * Settings for a usable item. This class only stores them; it reads none of them itself.
 */
using UnityEngine;

public class sc_consumable : MonoBehaviour {
	
	public bool rotarm = true;
	public bool callsuply;
	public bool stopbleeding;
	public string holdanim;
	public string consumeanim;
	public int consumetime = 150;
	public float water;
	public float food;
	public float life = 5;
	public float sec_life = 5;
}
