using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ScratchP : Harness {
	readonly ITestOutputHelper o;
	public ScratchP (ITestOutputHelper o) { this.o = o; }
	static sc_player Me { get { return GameObject.FindGameObjectsWithTag("Player").Select(g => g.GetComponent<sc_player>()).FirstOrDefault(p => p.GetComponent<NetworkView>().isMine); } }
	[Fact]
	public void X () {
		Start("start");
		Do("frames 2", "click Multiplayer", "click Quick game", "frames 3", "press Return", "frames 1");
		var p = Me;
		p.transform.position = new Vector3(0, 1.16f, 0); p.transform.eulerAngles = Vector3.zero;
		sc_zumbi z = GameObject.FindGameObjectsWithTag("zumbi")[0].GetComponent<sc_zumbi>();
		for (int i = 0; i < 200 && z.state == -1; i++) Do("frames 1");
		o.WriteLine("state " + z.state + " layer " + z.gameObject.layer);
		z.transform.position = new Vector3(0, 1.28f, 6);
		Do("frames 1");
		o.WriteLine("z " + z.transform.position + " state " + z.state + " parts " + string.Join(" ", z.GetComponentsInChildren<Collider>().Select(c => c.name + c.gameObject.layer + c.bounds.center + c.bounds.size)));
		var outp = p.handitem.GetComponent<sc_gunscript>().output;
		RaycastHit h; bool hit = Physics.Raycast(outp.position, outp.right, out h, 20, 0x200500);
		o.WriteLine("out " + outp.position + " dir " + outp.right + " hit " + hit + " " + (hit ? h.collider.name + h.distance : ""));
		Do("press Shoot", "frames 3");
		o.WriteLine("life " + z.GetComponent<sc_life>().quantia + " z " + z.transform.position);
		o.WriteLine(log.ToString().Split('\n').Where(l => !l.Contains("warning")).Take(30).Aggregate("", (a, b) => a + b + "\n"));
	}
}
