using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("FPS system/Weapon System/WeaponPickUp")]
public class WeaponPickUp : MonoBehaviour
{
	private string weapName;
	private GameObject weaponToThrow;
public WeaponManager weapManager;
	public GUISkin guiStyle;
public int pickAmmoMultiply = 1;
public int reserveAmmoLimit = 3;
	//A list of spare weapons. This is usefull when player tries to pick a weapon which has already been obtained
	//in that case the script will check for spare weapons, and instead of dubplicating them
	//it will pick ammo for the weapon only
public List<GameObject> weapons = new List<GameObject>();
private List<WeaponScript> playerWeapons = new List<WeaponScript>();

	[HideInInspector]
	public WeaponScript newWeapon;
	[HideInInspector]
	public GameObject WeaponToPick;	// The weapon you picked up

	[HideInInspector]
	public List<string> actionsList = new List<string>();
	[HideInInspector]
	public List<float> timer = new List<float>();

	public float throwForce = 500f;		// The force applied to the weapon when its thrown

	private int actionsToDisplay = 5;	// How many action messages is allowed to come up (you don't want an entire wall of text)
	private float messageTimeOut = 5f;	// how long messages will last

	private float color;
	private string text;
	public enum PickUpStyle {Replace,Add};
	public PickUpStyle pickUpStyle;
	public Transform spawnObject;

	/// <summary>
	/// Copies the manager's weapons in Start, after its Awake has filled availableWeapons.
	/// </summary>
	void Start ()
	{
		playerWeapons.Clear ();
		foreach(WeaponScript WP in weapManager.availableWeapons)
		   playerWeapons.Add(WP);
	}

	void Update ()
	{
		if(WeaponToPick && Input.GetKeyDown(KeyCode.F))
		{
			//first use attempt - if the weapon is already in the players posession - do not pick it, just pick ammo insetad!
			if(weapManager.allWeapons.Contains(newWeapon))return;


			////////////////////////////////////////  PICK - REPLACE WEAPON /////////////////////////////////////////////	
			if(pickUpStyle == PickUpStyle.Replace)
			{
				//first instantiate the weapon to throw

				GameObject weap = Instantiate(weaponToThrow, spawnObject.position, spawnObject.rotation) as GameObject;
				// Drops the "(Clone)" suffix so AssignWeapon can match this pickup by name later.
				weap.name = weaponToThrow.name;
				weap.GetComponent<Rigidbody>().AddForce(- spawnObject.transform.up * throwForce);

				// Switches from the held weapon, then the new weapon takes over the same slot.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject,newWeapon.gameObject));

				weapManager.allWeapons[weapManager.index] = newWeapon;
				
				Destroy(WeaponToPick);

				
				//add a message to the action list
				actionsList.Add ("Picked | " + newWeapon.weaponName);
				timer.Add (messageTimeOut);
			}
			////////////////////////////////////////  ADD WEAPON /////////////////////////////////////////////	
			if(pickUpStyle == PickUpStyle.Add)
			{
				weapManager.allWeapons.Add(newWeapon);
				// Appending and then pointing index at the last slot makes the new weapon the
				// selected one.
				weapManager.index = weapManager.allWeapons.Count - 1;

				// SelectedWeapon still holds the previous weapon here, and the manager refreshes
				// it in FixedUpdate.
				StartCoroutine(weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject,weapManager.allWeapons[weapManager.index].gameObject));
				
				Destroy(WeaponToPick);
				//add a message to the action list
				actionsList.Add ("Picked | " + newWeapon.weaponName);
				timer.Add (messageTimeOut);
			}
			
		}
		

		//supervise the timer for all queued messages
		if (timer.Count > 0){
			
			for(int i=0;i<timer.Count;i++)
			{
				//supervise timer
				timer[i] -= Time.deltaTime;
				//make zero so the message won't remain here for evarrr
				if(timer[i] < 0)
				{
					// A message and its timer share an index, so both lists are trimmed together.
					timer.Remove(timer[i]);
					//remove the actions from the lista
					actionsList.Remove(actionsList[i]);
				}
				
			}
			//remove old actions from the window if theres too many of them
			if (timer.Count > actionsToDisplay){
				// Past five messages, the oldest is removed, one per frame.
				if(actionsList.Count > actionsToDisplay){				
					timer.Remove(timer[0]);
					actionsList.Remove(actionsList[0]);
				}
			}
		}
		
	}

	//Assign weapons. This is called whenever the player comes within the weapons pick up range.
	public void AssignWeapon (GameObject weapon){

		WeaponToPick = weapon;
		
		// Matches by name, so weaponName must equal the pickup object's name.
		for(int i=0;i<playerWeapons.Count;i++)
		{
			if(playerWeapons[i].weaponName == WeaponToPick.name)
			   newWeapon = playerWeapons[i];
		}
		
		// Names in weapons must equal each weaponName, since this finds the pickup prefab for the
		// held weapon to throw.
		for(int i=0;i < weapons.Count;i++)
		{
			if(weapons[i].name == weapManager.SelectedWeapon.weaponName)
			   weaponToThrow = weapons[i];
		}
		
		
		
	    if(!newWeapon)return;
		
		//if the player already has the weapon - pick ammo.
		if(weapManager.allWeapons.Contains(newWeapon))
		{
			if(newWeapon.GunType == WeaponScript.gunType.MACHINE_GUN)
			{
				// Example: 30 bullets per clip and a limit of 3 allow a pickup while clips is
				// under 90. Each pickup adds 30 times pickAmmoMultiply, so the total can reach
				// 119.
				if(newWeapon.machineGun.clips < newWeapon.machineGun.bulletsPerClip * reserveAmmoLimit)
				{
					newWeapon.machineGun.clips += (newWeapon.machineGun.bulletsPerClip * pickAmmoMultiply);
					Destroy(WeaponToPick);
					//add messages to the list 
					actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
					timer.Add (messageTimeOut);
				}else{
					// The pickup stays in the world when ammo is full.
					text = "Full Ammo    ";
				}
			}
			if(newWeapon.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
			{
				// For grenades the limit compares ammoCount with reserveAmmoLimit itself, not a
				// multiple of a clip size.
				if(newWeapon.grenadeLauncher.ammoCount < reserveAmmoLimit)
				{
					newWeapon.grenadeLauncher.ammoCount += pickAmmoMultiply;
					Destroy(WeaponToPick);
					//add messages to the list 
					actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
					timer.Add (messageTimeOut);
				}else{
					text = "Full Ammo    ";
				}
			}
			if(newWeapon.GunType == WeaponScript.gunType.SHOTGUN)
			{
				if(newWeapon.ShotGun.clips < newWeapon.ShotGun.bulletsPerClip * reserveAmmoLimit)
				{
					newWeapon.ShotGun.clips += (newWeapon.ShotGun.bulletsPerClip* pickAmmoMultiply);
					Destroy(WeaponToPick);
					//add messages to the list 
					actionsList.Add("Picked ammo for | " + newWeapon.weaponName);
					timer.Add (messageTimeOut);
				}else{
					text = "Full Ammo    ";
				}
			}
			
			
			
		}//end of no duplication rule
		
	}


// Show the text for picking up a weapon and action messages for current status

void OnGUI () {


				GUI.skin = guiStyle;
		        if (WeaponToPick){
						weapName = WeaponToPick.name;
						//start the GUI FADE effect
						color = Mathf.Lerp (color, 0.9f, Time.deltaTime * 10);
		       	} else{
						//fade backwards
						color = Mathf.Lerp (color, 0f, Time.deltaTime * 10);
		        }
		        GUI.color = new Color (1, 1, 1, color);

				//if we dont already HAVE the weapon
				if(weapManager && !weapManager.allWeapons.Contains(newWeapon))
				{
					text = "Press `F` to pick  |  " + weapName;
					// Width is about 10 px per character, centred: 20 characters give a 200 px box
					// starting 100 px left of centre.
					Rect rec = new Rect(Screen.width/2 - text.Length * 10/2 ,Screen.height-105,text.Length * 10,45);
						GUI.Box(rec, text);
						   
				}

					
						// Show all current action messages
		GUI.color = new Color(1, 1, 1,0.6f);
				// Create a vertical layout group that starts bottom left corner, positioned according to how many message is currently in que. 
		        // Make sure the vertical layout group's height doesnt go beyond screen space.
		        GUILayout.BeginArea(new Rect(10, Screen.height - (actionsList.Count*33) - 10, 300, Screen.height));
		        // The area offset assumes 33 px per message, so three messages start the area 109
		        // px above the bottom edge.
		        GUILayout.BeginVertical();
						//add a box for each messages
						for(int i=0;i<actionsList.Count;i++)
						GUILayout.Box (actionsList[i], GUILayout.Width(300),GUILayout.Height (30));
		        GUILayout.EndVertical();
		        GUILayout.EndArea();
}


}
