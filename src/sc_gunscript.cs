using UnityEngine;

/// <summary>
/// Settings of a gun prefab, read by the player who holds it and by the shop. rate is the fire
/// rate (the shop's RAT bar grows with it): ten times the shots per second, so rate 10 fires once
/// a second and rate 110 eleven times. The reload moments count 100 per second, like the player's
/// animationcont. The player clears RFS and conter on each shot; RFS turns true again once conter,
/// gaining rate per second, reaches 10.
/// </summary>
public class sc_gunscript : MonoBehaviour {
	//stats
	public float dano = 10;
	public int bullets = 1;
	public float rate = 10;
	public float spread = 1;
	public float addspread = 1;
	public float rangeofexp;
	public bool isbazuka;
	public bool auto;
	public int maxammo = 30;
	public int reloadamount = 30;
	public int receiverammo = 30;
	public float force = 300;
	public float pushforce = 5;
	public float gravity;
	public float noisemaker = 10;
	public float V_rec = 1;
	public float H_rec = 1;
	public bool basher = true;
	
	//aim
	public float add_fov = 20;
	public float add_ypos;
	public bool crosshair = true;
	public Texture scope;
	public bool hidemesh;
	public float timetohide;
	public Renderer[] meshtohide;
	
	//parts and prefabs
	public Transform output;
	public Transform bulletprefab;
	public Transform muzleprefab;
	public bool doflash = true;
	public Transform flyerpos;
	public Transform flyngbullet_fab;
	public Transform magmesh;
	public Transform magprefab;
	public bool hidemagonoutammo;
	public Transform clipinsound;
	public Transform clipoutsound;
	
	//arm animations of the player
	public string idleanim = "";
	public string aimanim = "";
	public string shotanim = "";
	public float shotanimspeed = 1;
	public string zoomshotanim = "";
	public float zoomshotanimspeed = 1;
	public string reloadgrabanim = "";
	public string reloadputanim = "";
	
	//animations of the gun itself ("null" = none)
	public Transform animatedmesh;
	public string gunshotanim = "null";
	public float gunshotanimspeed = 1;
	public string reloadanimST = "null";
	public float reloadanimSTspeed = 1;
	public string reloadanimEND = "null";
	public float reloadanimENDspeed = 1;
	
	//reload moments
	public float releasemoment = 20;
	public float grabmoment = 40;
	public float grabtime = 60;
	public float putmoment = 30;
	public float reloadendtime = 40;
	public float puttime = 60;
	
	//ready to fire
	public bool RFS = true;
	public float conter;

	public void Update () {
		conter += rate*Time.deltaTime;
		if (conter >= 10) {
			RFS = true;
		}
	}
}
