/*
 * Flags whether this collider touches something. sc_vehicle pushes only from touching wheels.
 */
using UnityEngine;

public class sc_roda : MonoBehaviour {
	
	public bool touching;
	
public void OnCollisionEnter(Collision collision)
{
	touching = true;
}

public void OnCollisionExit(Collision collision)
{
	touching = false;
}
}
