/*
 * Plays a weapon's legacy animation clips on request: idle at Awake, then fire, reload, draw and
 * holster, each restarted from its beginning. Reloading scales the single reload clip's speed by
 * its length divided by the requested time, so a 2 s clip with reloadTime 1 plays at speed 2.
 */
using UnityEngine;

public class WeaponAnimation : MonoBehaviour {
private string PlayThis;

//Animation Names 
public string Idle 		= "Idle";
public string Reload 	= "Reload";
public string Shoot 	= "Fire";
public string TakeIn    = "TakeIn";
public string TakeOut   = "TakeOut";

//animation speed
public float FireAnimationSpeed = 1;
public float TakeInOutSpeed = 1;
//auto-get references
private FPScontroller motor;
private GameObject player;
	
	void Awake () 
	{	
		GetComponent<Animation>().Play(Idle);
		GetComponent<Animation>().wrapMode = WrapMode.Once;
	}
	
	public void Fire() {
		GetComponent<Animation>().Rewind(Shoot);
		GetComponent<Animation>()[Shoot].speed = FireAnimationSpeed;
		GetComponent<Animation>().Play(Shoot);
	}
	
	public void Reloading(float reloadTime) {
		// Stopping, then rewinding after the speed change, makes a reload requested mid-reload
		// start over at the new speed.
		GetComponent<Animation>().Stop(Reload);
		GetComponent<Animation>()[Reload].speed = GetComponent<Animation>()[Reload].clip.length/reloadTime; // we need speed to match reload time 
		GetComponent<Animation>().Rewind(Reload);
		GetComponent<Animation>().Play(Reload);
	}

	public void takeIn()
	{
		GetComponent<Animation>().Rewind(TakeIn);
		GetComponent<Animation>()[TakeIn].speed = TakeInOutSpeed;
		GetComponent<Animation>()[TakeIn].time = 0.0f;

		GetComponent<Animation>().Play(TakeIn);
	}

	public void takeOut()
	{
		GetComponent<Animation>().Rewind(TakeOut);
		GetComponent<Animation>()[TakeOut].speed = TakeInOutSpeed;
		GetComponent<Animation>()[TakeOut].time = 0.0f;

		GetComponent<Animation>().Play(TakeOut);
	}
}
