using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchPlayer : Harness {
	readonly ITestOutputHelper o;
	public ScratchPlayer (ITestOutputHelper o) { this.o = o; }
	sc_player P { get { return Find("player(Clone)").GetComponent<sc_player>(); } }
	void S (sc_player p, string w) { o.WriteLine(w + ": leg " + p.legstate + " arm " + p.armstate + " pos " + p.transform.position + " it " + p.itemselected + " q " + p.quant[p.itemselected] + "/" + p.ammo[p.itemselected]+ " life " + p.GetComponent<sc_life>().quantia + "/" + p.sec_life + " int " + p.interacttype + " items " + string.Join(",", p.item) + " msg " + p.the_message); }
	[Fact]
	public void Explore () {
		Start("start"); Frames(2);
		Do("click Multiplayer", "click Quick game", "frames 5", "press Return", "frames 3");
		var p = P;
		p.transform.position = new Vector3(0, 1.16f, 0); p.transform.rotation = Quaternion.identity;
		var zs = GameObject.FindGameObjectsWithTag("zumbi");
		var z = zs[0];
		o.WriteLine("zombies " + zs.Length);
		foreach (var zz in zs.Skip(1)) zz.transform.position = new Vector3(200, 1.28f, 200);
		Do("frames 300"); o.WriteLine("zstate " + z.GetComponent<sc_zumbi>().state); z.transform.position = new Vector3(0, 1.28f, 8);
		Do("frames 2");
		S(p, "start");
		o.WriteLine("z life " + z.GetComponent<sc_life>().quantia + " head " + z.GetComponent<sc_zumbi>().headlife + " pos " + z.transform.position);
		Do("press Shoot", "frames 10"); S(p, "shot");
		o.WriteLine("z life " + z.GetComponent<sc_life>().quantia + " head " + z.GetComponent<sc_zumbi>().headlife + " pos " + z.transform.position + " hm " + p.hitM_conter);
		p.receiveitem(6, 1, 3); p.receiveitem(17, 0, 2);
		Do("press 3", "frames 30", "press Shoot", "frames 1");
		var m = GameObject.FindObjectsOfType<SC_MISSILE>();
		o.WriteLine("missiles " + m.Length);
		Do("frames 20");
		o.WriteLine("z life " + (z ? z.GetComponent<sc_life>().quantia.ToString() : "dead") + " missiles " + GameObject.FindObjectsOfType<SC_MISSILE>().Length);
		o.WriteLine(log.ToString().Split('\n').Where(l => !l.Contains("warning")).Take(60).Aggregate("", (a, b) => a + b + "\n"));
	}
}
