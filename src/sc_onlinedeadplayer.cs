/*
 * Marks a dead player's body with its name in red. It uses the same centre-distance fade as live
 * players, but with a default distmax of 0.8, so labels fade out nearer the centre. The name
 * arrives through senddeadname, and Update asks every peer for appearance each frame until
 * sc_deadplayer reports it synced.
 */
using UnityEngine;

public class sc_onlinedeadplayer : MonoBehaviour {

	public GUISkin guiskin;
	public float distmax=0.8f;

	[RPC]
	void senddeadname(string name)
	{
		GetComponent<sc_deadplayer>().playername=name;
	}
	

	void Update()
	{
		if(GetComponent<sc_deadplayer>().ap_synced==false)
		{
			GetComponent<NetworkView>().RPC("dead_ask_aparence",RPCMode.All);
		}
	}
	
	
	public int tmpint=0;
	public int dist=0;
	public float tmpfloat=0;
	
	void OnGUI()
	{
		Vector3 tmpVector3=Vector3.zero;
		GUI.skin=guiskin;
		GUI.color=Color.red;

		
		// The label is drawn only while the died flag on sc_deadplayer is false.
		if(GameObject.Find("Main Camera")!=null&&GetComponent<sc_deadplayer>().died==false)
		{
			
			tmpVector3=GameObject.Find("Main Camera").GetComponent<Camera>().WorldToScreenPoint(new Vector3(transform.position.x,transform.position.y+1.6f,transform.position.z));
			if(tmpVector3.z>0)
			{
				tmpint=(int)Vector2.Distance(new Vector2(tmpVector3.x,tmpVector3.y) ,new Vector2(Screen.width/2,Screen.height/2));
				dist=(int)(Vector2.Distance(new Vector2(0,0) ,new Vector2(Screen.width/2,Screen.height/2))*distmax);
				
				if(tmpint>dist)
					tmpint=dist;
				
				tmpint=dist-tmpint;
				
				tmpfloat=tmpint;
				
				tmpfloat=tmpfloat/dist;
				
				
				Color MeuMarcadorColorTemp=GUI.color;
				MeuMarcadorColorTemp.a=tmpfloat;
				GUI.color=MeuMarcadorColorTemp;
				
				
				GUI.Label(new Rect(tmpVector3.x-300, Screen.height-tmpVector3.y,600,40),GetComponent<sc_deadplayer>().playername);
				
				Color MeuMarcadorColorTemp2=GUI.color;
				MeuMarcadorColorTemp2.a=1;
				GUI.color=MeuMarcadorColorTemp2;
			}
		}
	}
}
