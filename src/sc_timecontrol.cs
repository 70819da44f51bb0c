/*
 * Runs a repeating 240-unit day cycle and maps it to two light intensities, the ambient colour and
 * a sky blend. The server holds the clock. Each client asks for the time once after about a
 * second. The server rebroadcasts it through set_realtime when the cycle wraps and every two
 * seconds.
 */
using UnityEngine;

public class sc_timecontrol : MonoBehaviour {
	public float timeconter = 0f;
	public Light sol45;
	public Light solalt;
	public Material skymaterial;
	public float timecoef = 0.5f;
	public float timepasser = 0.2f;
	public float dir = 1f;
	public float asktime = 0f;
	public float speed_sync = 0f;
	
	public Color ALday;
	public Color ALnight;

	[RPC]
	public void asktimer(){
		if (Network.isServer){
			GetComponent<NetworkView>().RPC("set_realtime", RPCMode.All, timeconter);
		}
	}

	[RPC]
	public void set_realtime(float time){
		timeconter = time;
	}
	
	// Update is called once per frame
	public void Update () {
		if (asktime < 1f){
			asktime += 1f * Time.deltaTime;
			if (asktime > 1f){
				// The request goes to all peers, but only the server answers. asktime then stays
				// above 1, so this fires once.
				GetComponent<NetworkView>().RPC("asktimer",RPCMode.All);
			}
		}
		
		
		// At the default 0.2 per second, a full cycle takes 1200 seconds.
		timeconter += timepasser * Time.deltaTime;

		if (timeconter > 240f){
			timeconter -= 240f;
			if (Network.isServer){
				GetComponent<NetworkView>().RPC("set_realtime", RPCMode.All, timeconter);
			}
		}

		// sync time
		if (Network.isServer){
			speed_sync += Time.deltaTime;
			if (speed_sync > 2f){
				GetComponent<NetworkView>().RPC("set_realtime", RPCMode.All, timeconter);
				speed_sync = 0f;
			}
		}

		// calculate porcent of light.
		if (timeconter >=0f && timeconter < 50f){
			timecoef = 0f;
		}
		if (timeconter >= 50f && timeconter < 80f){
			// For example, at 65 this gives (15/30)*0.7 = 0.35, so sol45 becomes 0.02+0.45*0.35 =
			// 0.1775.
			timecoef = (timeconter - 50f) / 30f * 0.7f;
		}
		if (timeconter >= 80f && timeconter < 130f){
			timecoef = 0.7f + (timeconter - 80f) / 50f * 0.3f;
		}

		if (timeconter >= 130f && timeconter < 180f){
			timecoef = 1f;
		}
		
		// No branch matches between 180 and 185, so timecoef keeps its previous value of 1 there.
		if (timeconter >= 185f && timeconter < 205f){
			timecoef = 1f - (timeconter - 185f) / 20f;
		}
		if (timeconter >= 205f && timeconter <= 240f){
			timecoef = 0f;
		}
		
		if (timecoef < 0f){
			timecoef = 0f;
		}
		
		if (timecoef > 1f){
			timecoef = 1f;
		}
		
		sol45.intensity = 0.02f + 0.45f*(timecoef);
		
		solalt.intensity = 0.15f * (timecoef);

		RenderSettings.ambientLight = Color.Lerp(ALnight,ALday,timecoef);
		skymaterial.SetFloat("_Blend",timecoef);
	}
}
