/*
 * Spins this object about its local Z axis by speed degrees every frame.
 */
using UnityEngine;

public class RadarConeTest : MonoBehaviour 
{
	public float speed = 1f;
	
	void Update () 
	{
		transform.Rotate(0,0,speed);
	}
}
