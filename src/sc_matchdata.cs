/*
 * Keeps the match state shown on each client's HUD: a wave number, a match clock, a zombie kill
 * count, a fading chat list and a Tab scoreboard. RPC handlers overwrite these fields as values
 * arrive. Update streams the clock and flags to other peers when senddata is set, and it ages the
 * oldest chat line. addmessage and erasemessage treat themessage and themessagecor as one queue of
 * parallel arrays, with messages as its length. OnGUI reads the same fields each frame to draw
 * them.
 */
using UnityEngine;

public class sc_matchdata : MonoBehaviour {

	
	public int wave; 

	public int minutes;
	public int seconds;
	public int zombieskilled;
	/// <summary>
	/// Sends per second: Update adds 1000 times this per second to dataconter, so at 2 a send fires
	/// about every half second.
	/// </summary>
	public float sendrate=2;

	public bool isstarted=false;
	public bool isended=false;

	public float dataconter;

	public GUISkin guiskin;
	public GUISkin guiskin2;
	public GUISkin chatskin;


	public bool showhud=true;

	public bool senddata=false;

	public Transform gamecontrol;

	public Color[] chatcolors;
	
	public int[]themessagecor;
	public string[]themessage;

	public int messages;
	public float mess_cont;


	//matchboard vars
	public string[]playernames;
	public int[]playerpings;
	public int[]playerkills;
	public int[]playermoneys;
	public bool[]playeralive;
	public int playersingame;

	// Use this for initialization
	void Start () {
	
		gamecontrol=GameObject.Find("gamecontroler").transform;

		// The wave is pulled from the server on start; askthewave answers by broadcasting syncwave
		// to every peer, so clients that join late still get the current value.
		GetComponent<NetworkView>().RPC("askthewave",RPCMode.Server);

	}
	
	[RPC]
	void askthewave()
	{
		GetComponent<NetworkView>().RPC("syncwave",RPCMode.All,wave);
	}


	public void addmessage(string mes, int cor)
	{
		// Resetting the fade timer gives the line at the front a fresh full-opacity period.
		mess_cont=0;
		// When the queue is full the oldest line is dropped first, which lowers messages by one so
		// the new line lands in the last slot instead of past the end of the arrays.
		if(messages==themessage.Length)
		{
			erasemessage(0);
			themessagecor[messages]=cor;
			themessage[messages]=mes;
			messages++;
		}
		else
		{
			themessagecor[messages]=cor;
			themessage[messages]=mes;
			messages++;
		}
	}

	
	public void erasemessage(int num)
	{
		// Shifts every later entry down one slot in both arrays together, so text and colour stay
		// paired; the last slot keeps its old contents but falls outside the count.
		for(;num<themessage.Length-1;num++)
		{
			themessage[num]=themessage[num+1];
			themessagecor[num]=themessagecor[num+1];
		}
		messages--;
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(senddata==true)
		{
			dataconter+=1000*(Time.deltaTime*sendrate);
			if(dataconter>1000)
			{
				GetComponent<NetworkView>().RPC("sendstuff",RPCMode.Others,minutes,seconds,zombieskilled , isstarted, isended);
				// Subtracting 1000 instead of zeroing keeps the remainder, so the average send
				// rate holds when frame times vary.
				dataconter-=1000;
			}
		}
		//contador do chat
		if(messages>0)
		{
			// Grows by 0.1 per second, so the front line fades out over about ten seconds before
			// it is removed and the next line starts its own fade.
			mess_cont+=0.1f*Time.deltaTime;
			if(mess_cont>1)
			{
				erasemessage(0);
				mess_cont=0;
			}
		}
	}
	
	
	void OnGUI()
	{
		string min=null;
		string sec=null;
		int chatcont=0;

		if(showhud==true)
		{

			min=""+minutes;
			// Seconds are zero-padded, so 3 minutes 7 seconds reads 3:07.
			if(seconds<10)
				sec="0"+seconds;
			else
				sec=""+seconds;
			
			GUI.skin=guiskin;
			GUI.color=Color.yellow;
			GUI.Label(new Rect(Screen.width / 2-200, 10,400,40),""+min+":"+sec);

			GUI.skin=chatskin;
			GUI.color=Color.white;

			for(chatcont=0;chatcont<messages;chatcont++)
			{
				GUI.color=chatcolors[themessagecor[chatcont]];
				if(chatcont==0)
				{
					Color colortemp=GUI.color;
					// Only the front line fades, its alpha falling from 1 to 0 as mess_cont rises;
					// later lines stay opaque.
					colortemp.a=1-mess_cont;
					GUI.color=colortemp;
				}
				else
				{
					Color colortemp=GUI.color;
					colortemp.a=1;
					GUI.color=colortemp;
				}
				GUI.Label(new Rect(5, 25+chatcont*15,500,25),themessage[chatcont]);
			}
	
			GUI.color=Color.white;

			// The match board while Tab is held: the wave, then each player's name, kills, money and ping.
			if(Input.GetKey(KeyCode.Tab))
			{
				GUI.skin=guiskin2;
				GUI.color=Color.yellow;
				GUI.Label(new Rect(Screen.width / 2-300, 60,600,30),"Wave "+wave);
				GUI.color=Color.white;
				for(chatcont=0;chatcont<playersingame;chatcont++)
					GUI.Label(new Rect(Screen.width / 2-300, 95+chatcont*25,600,25),playernames[chatcont]+"   Kills: "+playerkills[chatcont]+"   Money: "+playermoneys[chatcont]+"$   Ping: "+playerpings[chatcont]);
			}

		}
	}
	
	
	[RPC]
	void syncwave(int thewave)
	{
		wave=thewave;
	}

	[RPC]
	void syncinfo(int[] RPCkills, int[] RPCmoneys,int[] RPCpings , int RPCplayers)
	{
		if(RPCkills==null||RPCmoneys==null||RPCpings==null)
			return;
		// The count is clamped to the shortest of the received and local arrays, so a report of 5
		// players with 4 local slots fills and shows 4 rows and no index goes out of range.
		int count=Mathf.Max(0,Mathf.Min(RPCplayers,playerkills.Length,playerpings.Length,playermoneys.Length,RPCkills.Length,RPCpings.Length,RPCmoneys.Length));
		for(int cont=0;cont<count;cont++)
		{
			playerkills[cont]=RPCkills[cont];
			playerpings[cont]=RPCpings[cont];
			playermoneys[cont]=RPCmoneys[cont];
		}
		playersingame=count;
	}

	[RPC]
	void syncnames(string RPCname, int id)
	{	
		// Names for ids outside the local array are ignored.
		if(id<0||id>=playernames.Length)
			return;
		playernames[id]=RPCname;
	}

	[RPC]
	public void addzombiedeath()
	{	
		zombieskilled++;
	}

	[RPC]
	void sendstuff(int RPCminutes, int RPCseconds, int RPCzombieskilled, bool RPCisstarted, bool RPCisended)
	{
		// Received values replace local ones outright, so a peer's own zombieskilled count is
		// overwritten by the sender's on the next update.
		minutes=RPCminutes;
		seconds=RPCseconds;
		zombieskilled=RPCzombieskilled;
		isstarted=RPCisstarted;
		isended=RPCisended;
	}
	
}
