/*
 * Loads the scene named by sceneName; a null or empty name does nothing.
 */
using UnityEngine;

public class DemoLoadScene : MonoBehaviour {
	
	public string sceneName = string.Empty;

	public void LoadScene()
	{
		if (!string.IsNullOrEmpty(sceneName))
			Application.LoadLevel(sceneName);
	}
}
