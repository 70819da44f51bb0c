/*
 * Cycles the step bar on the same object from 5 down to 0 and back up, pausing stepDelay between
 * steps, forever.
 */
using UnityEngine;
using System.Collections;

public class StepBarTest : MonoBehaviour 
{
	private SpaceD_StepBar bar;
	public float stepDelay = 0.5f;
	
	void Start () 
	{
		bar = GetComponent<SpaceD_StepBar>();
		// Without a bar the script turns itself off and returns before the coroutine is started.
		if (bar == null) { enabled = false; return; }
		
		StartCoroutine("FillProgress");
	}
	
	IEnumerator FillProgress()
	{
		bar.SetStep(5);
		yield return new WaitForSeconds(stepDelay);

		bar.SetStep(4);
		yield return new WaitForSeconds(stepDelay);

		bar.SetStep(3);
		yield return new WaitForSeconds(stepDelay);
		
		bar.SetStep(2);
		yield return new WaitForSeconds(stepDelay);

		bar.SetStep(1);
		yield return new WaitForSeconds(stepDelay);
		
		bar.SetStep(0);
		yield return new WaitForSeconds(stepDelay);
		
		bar.SetStep(1);
		yield return new WaitForSeconds(stepDelay);
		
		bar.SetStep(2);
		yield return new WaitForSeconds(stepDelay);

		bar.SetStep(3);
		yield return new WaitForSeconds(stepDelay);

		bar.SetStep(4);
		yield return new WaitForSeconds(stepDelay);
		
		// A new run by name starts again at 5, so each loop of ten steps lasts ten delays, which
		// is 5 s at the default.
		StartCoroutine("FillProgress");
	}
}
