/*
 * When grabbed on its owning peer, tells the matching player to take a crate of ammo and then
 * removes the crate everywhere. Each frame it also draws a fading "Ammo Box" label through the
 * controller's camera, which Start must find first.
 */
using UnityEngine;

public class sc_ammocrate : MonoBehaviour {
	public GUISkin guiskin;
	public Transform gamecontrol;
	
	[RPC]
	public void grabammocrate(int playerid)
	{
		if(GetComponent<NetworkView>().isMine)
		{
		GameObject[] players;
		int i=0;
		int finalid = -1;
		players = GameObject.FindGameObjectsWithTag("Player");
		for(i=0;i<players.Length;i++)
		{
			if(players[i].GetComponent<sc_player>() != null && players[i].GetComponent<sc_player>().myid == playerid)
			{
			
			finalid = i;
			i=players.Length;
			}
		}
		if(finalid>=0)
		{
		players[finalid].GetComponent<NetworkView>().RPC("receiveammocrate",RPCMode.All);
		}
		GetComponent<NetworkView>().RPC("killmebuffered",RPCMode.OthersBuffered);
		Destroy(gameObject);
		}
	}

	public void Start ()
	{
		gamecontrol = GameObject.Find("gamecontroler").transform;
	}
	
	
	public void Update ()
	{
	
	}
	
	public void OnGUI()
	{
	
	GUI.skin = guiskin;
	
	Vector3 vec = Vector3.zero;
	float dist = 0;
	
		dist = Vector3.Distance(transform.position,gamecontrol.GetComponent<sc_gamecontrol>().cam.position);
		vec = gamecontrol.GetComponent<sc_gamecontrol>().cam.GetComponent<Camera>().WorldToScreenPoint(transform.position);
		
		// WorldToScreenPoint counts y from the bottom and GUI counts from the top, so y is
		// flipped.
		vec.y = Screen.height - vec.y;
		
		// A positive z means the point is in front of the camera.
		if(vec.z>0)
		{
		if(dist>2.7f)
		{
		// Alpha falls as distance grows: at 10 units dist becomes 15 and alpha is 0.3*15/25 =
		// 0.18. At 25 or more it is 0, and within 2.7 nothing is drawn.
		dist = 25-dist;
		if(dist<0)
		{
		dist = 0;
		}
		
		Color col = GUI.color;
		col.a = 0.3f*(dist/25f);
		GUI.color = col;
		
		GUI.Label(new Rect(vec.x-200,vec.y-20,400,40),"Ammo Box");
		}
		}
		}
}
