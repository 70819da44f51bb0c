/*
 * Drives a sniper rifle's legacy Animation component. Awake starts the idle clip and sets each
 * named clip to play once. The public methods play the fire, draw and holster clips from their
 * start. Reloading queues a begin clip, several middle clips and an end clip, all at one shared
 * speed, so the whole sequence fits the reload time passed in.
 */
using UnityEngine;

public class SniperAnimation : MonoBehaviour {
private string PlayThis;

//Animation Names 
public string Idle 		    = "Idle";
public string ReloadBegin 	= "Reload_1_3";
public string ReloadMiddle 	= "Reload_2_3";
public string ReloadEnd 	= "Reload_3_3";
public string Shoot 		= "Fire";
public string TakeIn        = "TakeIn";
public string TakeOut       = "TakeOut";

//animation speed
public float FireAnimationSpeed = 1;
public float TakeInOutSpeed     = 1;

/// <summary>
/// Sets how many times the middle reload clip is queued, and also multiplies that clip's length in
/// the total reload duration. A fractional value such as 4.5 queues 5 copies but counts only 4.5
/// lengths, so the reload then runs longer than requested.
/// </summary>
public float ReloadMiddleRepeat = 4;
//auto-get references
private FPScontroller motor;
private GameObject player;
	
	void Awake () 
	{	
		GetComponent<Animation>().Play(Idle);
		// Awake looks up every named state, so each name must match a clip on the Animation
		// component or this indexing fails.
		GetComponent<Animation>()[Idle].wrapMode 		= WrapMode.Once;
		GetComponent<Animation>()[ReloadBegin].wrapMode = WrapMode.Once;
		GetComponent<Animation>()[ReloadMiddle].wrapMode= WrapMode.Once;
		GetComponent<Animation>()[ReloadEnd].wrapMode	= WrapMode.Once;
		GetComponent<Animation>()[Shoot].wrapMode 		= WrapMode.Once;
		GetComponent<Animation>()[TakeIn].wrapMode      = WrapMode.Once;
		GetComponent<Animation>()[TakeOut].wrapMode     = WrapMode.Once;
	}
	
	public void Fire() {
		GetComponent<Animation>().Rewind(Shoot);
		GetComponent<Animation>()[Shoot].speed = FireAnimationSpeed;
		GetComponent<Animation>().Play(Shoot);
	}

	public void Reloading(float reloadTime) {
	float clipLength = GetComponent<Animation>()[ReloadBegin].clip.length + GetComponent<Animation>()[ReloadMiddle].clip.length*ReloadMiddleRepeat + GetComponent<Animation>()[ReloadEnd].clip.length;

		AnimationState reload1Start = GetComponent<Animation>().CrossFadeQueued(ReloadBegin);
		// Example: clips of 1 s, 0.5 s repeated 4 times and 1 s give 4 s. With reloadTime 2 the
		// ratio is 2, so every clip plays at speed 2 and the whole reload lasts 2 s.
		reload1Start.speed = clipLength/reloadTime; // we need speed to match reload time 
    	
  		int counter=0;
    
   		// Each queued copy gets its own AnimationState, so the speed has to be set on every copy.
   		while( counter < ReloadMiddleRepeat )
   		{
  	 	   AnimationState reload2 = GetComponent<Animation>().CrossFadeQueued(ReloadMiddle);
	 	   reload2.speed = clipLength/reloadTime;

	       counter =counter + 1;
	     }

    	AnimationState reload3    = GetComponent<Animation>().CrossFadeQueued(ReloadEnd);
    	reload3.speed = clipLength/reloadTime;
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
