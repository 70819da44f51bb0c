using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class WeaponManager : MonoBehaviour {
	[HideInInspector]
	public WeaponScript SelectedWeapon;
	//public makes it visible in inspector. But since we are simply holding a value there is no need to make it hideable from the inspector fields.
	public int index;
	public float SwitchTime = 0.5f;
	public AudioClip takeInAudio;
	public List<WeaponScript> allWeapons;
	private GameObject defaultPrimaryWeap,defaultSecondaryWeap;

	private bool zmena = false;
	private int novyIndex;
	[HideInInspector]
	public WeaponScript[] availableWeapons;

	public UILabel naboje;
	private bool canSwitch = false;
	public Camera[] kamery;
	public nguiskript nguig;
	public GameObject novyZumbi;
	public novyNguiSkript novyngui;

	void Awake () {

		//Grab all the weapons attached to the player
		for(int i=0;i<transform.childCount;i++){ transform.GetChild(i).gameObject.SetActive(true); }
		availableWeapons = gameObject.GetComponentsInChildren<WeaponScript>();
				
		//Deactivate objects on load. We want to activce them after selecting weapon index
		for(int i =0; i < transform.childCount;i++){ transform.GetChild(i).gameObject.SetActive(false); }
		
		//Deactivate all objects with weapons stored in the list.(This is done so when we change our active weapon it won't get affected by the list)
		for(int i=0;i<allWeapons.Count;i++){ allWeapons[i].gameObject.SetActive(false);
		}
		
		// GetInt returns 0 for a missing key, so no saved choice gives index 7. Other values keep
		// the inspector index.
		if(PlayerPrefs.GetInt ("vybranyPovolani") == 0){
			index = 7;
		}else if(PlayerPrefs.GetInt ("vybranyPovolani") == 1){
			index = 6;
		}else if(PlayerPrefs.GetInt ("vybranyPovolani") == 2){
			index = 1;
		}
		else if (PlayerPrefs.GetInt ("vybranyPovolani") == 3) {
			index = 5;
		}
		TakeFirstWeapon(allWeapons[index].gameObject);

		if(novyZumbi != null)
			novyZumbi.SetActive(true);
	}

	void FixedUpdate ()
	{

		// Treats a near-zero timeScale as paused and skips switching.
		if(Time.timeScale<0.01f) return;

		// index must be a valid position in allWeapons here.
		SelectedWeapon = allWeapons[index];
		if(allWeapons.Count < 2)
		{
			return;
		}
		else

			if(zmena==true && canSwitch==true && index<allWeapons.Count)
		{
			StartCoroutine(SwitchWeapons(allWeapons[index].gameObject,allWeapons[novyIndex].gameObject));
			index = novyIndex;
			zmena = false;
			
		}
		
	}
		/// <summary>
		/// kamery needs at least two cameras.
		/// </summary>
		public void zmenKameruAim(int kod) {
				// Defaults first, so codes not listed below, and 99, leave 60 and 50.
				kamery [0].fieldOfView = 60;
				kamery [1].fieldOfView = 50;
				if (kod == 7) {
						kamery [0].fieldOfView = 25;
						kamery [1].fieldOfView = 15;
				} else if (kod == 1) {
					kamery [0].fieldOfView = 13;
				} else if (kod == 0) {
					kamery [0].gameObject.GetComponent<Camera> ().fieldOfView = 35;
					kamery [0].fieldOfView = 35;
				} else if (kod == 2) {
					kamery [0].fieldOfView = 40;
					kamery [1].fieldOfView = 35;
				} else if (kod == 5) {
					kamery [0].fieldOfView = 45;
				} else if (kod == 99) {
					kamery [0].fieldOfView = 60;
					kamery [1].fieldOfView = 50;
				} else if (kod == 4) {
					kamery [0].fieldOfView = 40;
				} else if (kod == 6) {
					kamery [0].fieldOfView = 40;
				}else if(kod == 8){
					kamery[0].fieldOfView=40;
					kamery[1].fieldOfView=20;
				}else if(kod == 9){
					kamery[0].fieldOfView=40;
					kamery[1].fieldOfView=30;
				}

		}
	public void zmenaNaTrue(int novy){
		novyIndex=novy;
		zmena=true;
	}
	

	public void backToNormal(){
		nguig.aaim();
		kamery [0].fieldOfView = 60;
		kamery [1].fieldOfView = 50;
	}
	public void TakeFirstWeapon(GameObject nextWeapon)
	{
		GetComponent<AudioSource>().clip = takeInAudio;
		GetComponent<AudioSource>().Play();
		nextWeapon.SetActive(true);
		nextWeapon.GetComponent<WeaponScript>().selectWeapon(); // should be called LAST (after set active) in order to work ! 
		// Switching is enabled only after a first weapon is taken.
		canSwitch = true;
	}
	public IEnumerator SwitchWeapons(GameObject currentWeapon, GameObject nextWeapon)
	{
		
		kamery [0].fieldOfView = 60;
		kamery [1].fieldOfView = 50;
		// Blocks further switches until the new weapon is selected.
		canSwitch = false;
		// Only an active weapon is deselected before the wait.
		if(currentWeapon.activeSelf==true) currentWeapon.SendMessage("deselectWeapon");
		
		// The old weapon stays shown for SwitchTime seconds before the swap.
		yield return new WaitForSeconds(SwitchTime);
		
		GetComponent<AudioSource>().clip = takeInAudio;
		GetComponent<AudioSource>().Play();
		
		currentWeapon.SetActive(false);
		nextWeapon.SetActive(true);
		nextWeapon.SendMessage("selectWeapon"); // should be called LAST (after set active) in order to work ! 
		canSwitch = true;
		// Runs after selectWeapon, once the new weapon is active.
		nextWeapon.SendMessage ("ukazNaboje");
		
	}

}
