/*
 * Drives a rigidbody from its wheels. The input axes are read only when freecontrols is set. Each
 * motorized wheel that touches something pushes the body along that wheel's right axis, and
 * motorized wheels steer to sides*45 degrees, so full input gives 45.
 */
using UnityEngine;

public class sc_vehicle : MonoBehaviour {
	
	public bool freecontrols = true;
	public float vert;
	public float sides;
	public bool a;
	public bool d;
	public Transform[] wheels;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
int i = 0;
if(freecontrols)
{
vert = Input.GetAxis("Vertical");
sides = Input.GetAxis("Horizontal");
}
for(i=0;i<wheels.Length;i++)
{
if(wheels[i].GetComponent<sc_wheel>().motorized)
{
if(wheels[i].GetComponent<sc_wheel>().thewheel.GetComponent<sc_roda>().touching)
{
GetComponent<Rigidbody>().AddForceAtPosition(wheels[i].right*wheels[i].GetComponent<sc_wheel>().motorforce*vert*Time.deltaTime,wheels[i].position);

}

Vector3 rot = wheels[i].localEulerAngles;
rot.y = sides*45;
wheels[i].localEulerAngles = rot;
}
}

	}
}
