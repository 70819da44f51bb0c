using UnityEngine;

/// <summary>
/// Eases the camera's field of view toward to_fov (the player sets it when aiming and back).
/// </summary>
public class sc_camcript : MonoBehaviour {
	public int to_fov = 70;
	public float fovspeed = 10;

	public void Update () {
		GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, to_fov, fovspeed*Time.deltaTime);
	}
}
