/*
 * Drives this machine's copy of another player's character. setposstuff stores the latest
 * networked yaw, head angle, position, lean and two exposure values, and LateUpdate eases the
 * character toward them each frame. Because LateUpdate runs after animation, the lean and head
 * angles are layered onto the animated bones as extra rotations. It also requests appearance and
 * id data until the shared sc_player marks them synced, and times out the flash light. OnGUI draws
 * the player's name above the head, fading it by distance from the screen centre.
 */
using UnityEngine;

public class sc_onlinecontroller : MonoBehaviour {

	public GUISkin guiskin;
	//correção de movimentação do player
	public float posmulti=10;
	public float angmulti=5;

	public int yang=0;
	public int headang=0;
	public Vector3 posissao;
	

	public float distmax=1;
	public float anglerpcoef=20;
	
	//bending
	public float Rbending=0;
	
	//correcao do headir
	public int armrottype=0;
	
	
	
	public int tmpint=0;
	public int dist=0;
	public float tmpfloat=0;


	void Start()
	{
		
		if(Application.loadedLevelName!="SP")
			GetComponent<NetworkView>().RPC("asktheplayeranim",RPCMode.All);
		
		posissao=transform.position;
		
		
		// The locally owned character switches this component off, so only remote copies are
		// interpolated and labelled.
		if(GetComponent<NetworkView>().isMine==true)
			enabled=false;
	}



	
	void LateUpdate()
	{	
		if(GetComponent<sc_player>().ap_synced==false&&Application.loadedLevelName!="SP")
		{
			GetComponent<NetworkView>().RPC("ask_aparence",RPCMode.All);
			//infos de nome
			GetComponent<NetworkView>().RPC("askmyid",RPCMode.All);
		}

		//tempo da flash na cara dos otarios
		if(GetComponent<sc_player>().flash.GetComponent<Light>().enabled&&Application.loadedLevelName!="SP")
		{
			// The flash stays on while flashconter is positive, and the counter loses 3000 per
			// second.
			GetComponent<sc_player>().flashconter-=3000*Time.deltaTime;
			if(GetComponent<sc_player>().flashconter<=0)
			{
				GetComponent<sc_player>().flash.GetComponent<Light>().enabled=false;
			}
		}
		
		int cont=0;
		float relrotcoef=0;
		
		
		//me vire com o bending
		GetComponent<sc_player>().bending=Mathf.Lerp(GetComponent<sc_player>().bending,Rbending,Time.deltaTime*15);
		
		
		//me vire com o jogador
		relrotcoef=anglerpcoef*Time.deltaTime;
		// Clamping stops the lerp overshooting on long frames; at 60 fps with the default 20, the
		// factor is about 0.33 per frame.
		if(relrotcoef>1)
			relrotcoef=1;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(0,yang,0)),relrotcoef);
		
		// Moves a fraction of the remaining gap each frame, about one sixth at 60 fps with
		// posmulti 10, so the body eases toward the last received position.
		transform.Translate((posissao-transform.position)*Time.deltaTime*posmulti,Space.World);	
		
		GetComponent<sc_player>().headang=Mathf.Lerp(GetComponent<sc_player>().headang,headang,relrotcoef);
		
		
		//altera bending da galera
		for(cont=0;cont<GetComponent<sc_player>().bendingbones.Length;cont++)
			GetComponent<sc_player>().bendingbones[cont].Rotate(transform.forward*GetComponent<sc_player>().bending,Space.World);
		
		//rotaciona a cabeça da galera(metodo RBZ)
		if(armrottype==0)
		{
			GetComponent<sc_player>().head.transform.Rotate(new Vector3(0,0,GetComponent<sc_player>().headang));
			
			for(cont=0;cont<GetComponent<sc_player>().arms.Length;cont++)
				GetComponent<sc_player>().arms[cont].RotateAround(GetComponent<sc_player>().pivo.position,GetComponent<sc_player>().pivo.right,-GetComponent<sc_player>().headang);
		}
		
		//rotaciona a cabeça da galera (metodo tartaruga)
		if(armrottype==1)
		{
			GetComponent<sc_player>().head.transform.Rotate(new Vector3(0,0,GetComponent<sc_player>().headang));
		}
	}
	
	
	void OnGUI()
	{
		Vector3 tmpVector3=Vector3.zero;
		GUI.skin=guiskin;
		GUI.color=Color.green;
		if(GameObject.Find("Main Camera")!=null)
		{
			
			tmpVector3=GameObject.Find("Main Camera").GetComponent<Camera>().WorldToScreenPoint(new Vector3(transform.position.x,transform.position.y+1.6f,transform.position.z));
			// A positive z means the point is in front of the camera.
			if(tmpVector3.z>0)
			
			{
				tmpint=(int)Vector2.Distance(new Vector2(tmpVector3.x,tmpVector3.y) ,new Vector2(Screen.width/2,Screen.height/2));
				// dist is the half diagonal of the screen scaled by distmax; a label that far from
				// the centre or farther gets alpha 0, and one at the centre gets alpha 1. On 1920
				// by 1080 with distmax 1, a label about 550 pixels out gets about 0.5.
				dist=(int)(Vector2.Distance(new Vector2(0,0) ,new Vector2(Screen.width/2,Screen.height/2))*distmax);
				
				if(tmpint>dist)
					tmpint=dist;
				
				tmpint=dist-tmpint;
				
				tmpfloat=tmpint;
				
				tmpfloat=tmpfloat/dist;
				
				
				
				Color MeuMarcadorColorTemp=GUI.color;
				MeuMarcadorColorTemp.a=tmpfloat;
				GUI.color=MeuMarcadorColorTemp;
				
				
				
				
				// GUI y runs down from the top while screen points run up from the bottom, hence
				// the flip.
				GUI.Label(new Rect(tmpVector3.x-300, Screen.height-tmpVector3.y,600,40),GetComponent<sc_player>().playername);
				
				// Alpha is restored to 1 so later GUI drawing is not left faded.
				Color MeuMarcadorColorTemp2=GUI.color;
				MeuMarcadorColorTemp2.a=1;
				GUI.color=MeuMarcadorColorTemp2;
			}
		}
	}
	
	
	[RPC]
	void setrot(int type)
	{
		armrottype=type;
	}


	[RPC]
	void setposstuff(int RPCyang, int RPCheadang,Vector3 RPCpos, float exp , float expback , float leanang)
	{
		//set pos via network
		
		Rbending=leanang;
		yang=RPCyang;
		headang=RPCheadang;
		posissao=RPCpos;
		GetComponent<sc_player>().exposi=exp;
		GetComponent<sc_player>().exposiback=expback;
	}


}
