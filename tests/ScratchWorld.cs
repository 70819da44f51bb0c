using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchWorld : Harness {
	readonly ITestOutputHelper o;
	public ScratchWorld (ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Chase () {
		Start("map");
		Network.InitializeServer(4, 25000, false);
		GameObject p = Scenes.Obj("fakeplayer", null, new Vector3(10, 1, 0));
		p.tag = "Player"; p.layer = 9;
		p.AddComponent<CapsuleCollider>();
		p.AddComponent<NetworkView>();
		p.AddComponent<sc_life>(); var sp = p.AddComponent<sc_player>(); sp.enabled = false; sp.exposi = 1; sp.exposiback = 1; p.AddComponent<sc_dmgtaker>().owner = p.transform;
		GameObject zfab = Scenes.WorldPrefab("zombie");
		Transform z = (Transform)Network.Instantiate(zfab.transform, new Vector3(0, 1.28f, 0), Quaternion.identity, 5);
		z.GetComponent<Rigidbody>().isKinematic = false;
		z.GetComponent<sc_zumbionlinecontroller>().enabled = false;
		z.GetComponent<sc_zumbi>().enabled = true;
		z.GetComponent<NetworkView>().RPC("nasceterra", RPCMode.All);
		for (int i = 0; i < 60; i++) {
			Frames(10);
			
			var zz = z.GetComponent<sc_zumbi>();
			o.WriteLine(i + " " + z.position + " state " + zz.state + " path " + zz.havepath + " anim " + zz.cur_anim);
		}
		o.WriteLine(log.ToString());
	}
}
