/*
 * Shows the scope sprite and hides the listed objects each frame while the WeaponScript reports
 * aimed, and does the reverse otherwise. Enabling or disabling the component resets to the unaimed
 * view.
 */
using UnityEngine;

[AddComponentMenu("FPS system/Weapon System/SniperScope")]
public class SniperScope : MonoBehaviour {

	public Texture2D scopeTexture;
	public GameObject[] objectsToDeactivate;
	public GameObject sprite;
	private WeaponScript weapScript;

	void Awake () {
		// Found by type name on the same GameObject; Update assumes it exists.
		weapScript = (WeaponScript)gameObject.GetComponent("WeaponScript");
	}
	
	void Update () {
	if(weapScript.aimed)
	{
		if(sprite != null)
			sprite.SetActive(true);

		for(int i=0;i<objectsToDeactivate.Length;i++)
			objectsToDeactivate[i].SetActive(false);
	}else
	{
		if(sprite != null)
			sprite.SetActive(false);

		for(int i=0;i<objectsToDeactivate.Length;i++)
			objectsToDeactivate[i].SetActive(true);
	}
	}
	
	void OnDisable () {
		if(sprite != null)
			sprite.SetActive(false);
		for(int i=0;i<objectsToDeactivate.Length;i++)
			objectsToDeactivate[i].SetActive(true);
	}
	
	void OnEnable () {
		if(sprite != null)
			sprite.SetActive(false);
		for(int i=0;i<objectsToDeactivate.Length;i++)
			objectsToDeactivate[i].SetActive(true);
	}
}
