using UnityEngine;

//This script will be added to all pick-able weapons, but those must have Trigger Collider assigned
public class WeaponItem : MonoBehaviour {
	
	void OnTriggerEnter (Collider other)
    {
	// WeaponPickUp must be on the Player-tagged root.
	if(other.transform.root.tag == "Player")
	{
	   WeaponPickUp WPU = (WeaponPickUp)other.transform.root.GetComponent("WeaponPickUp");
	   WPU.AssignWeapon(this.gameObject);
	  
	}
}

void OnTriggerExit (Collider other) {
    if(other.transform.root.tag == "Player")
    {
	WeaponPickUp WPU = (WeaponPickUp)other.transform.root.GetComponent("WeaponPickUp");
		// Only clears its own entry, so another item still in range stays selected.
		if(WPU.WeaponToPick == this.gameObject)
	   			WPU.WeaponToPick = null;
     }
 }

}
