using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchPlayer : Harness {
	readonly ITestOutputHelper o;
	public ScratchPlayer (ITestOutputHelper o) { this.o = o; }
	sc_player P { get { return Find("player(Clone)").GetComponent<sc_player>(); } }
	[Fact]
	public void Explore () {
		Start("start"); Frames(2);
		Do("click Multiplayer", "click Quick game", "frames 5");
		var p = P;
		p.transform.position = new Vector3(0, 1.16f, 0); p.transform.rotation = Quaternion.identity;
		Do("frames 2");
		o.WriteLine("leg " + p.legstate + " arm " + p.armstate + " pos " + p.transform.position + " item " + p.item[p.itemselected]);
		Do("axis Vertical 1", "frames 25", "axis Vertical 0", "frames 2");
		o.WriteLine("after walk " + p.transform.position);
		Do("axis Horizontal 1", "frames 25", "axis Horizontal 0", "frames 2");
		o.WriteLine("after strafe " + p.transform.position);
		Do("hold LeftControl", "frames 5");
		o.WriteLine("crouch " + p.crouching + " " + p.real_crouching + " " + string.Join(",", GUI.lastFrame.Where(c => c.text != null && c.text.Contains("icon")).Select(c => c.text)));
		Do("release LeftControl", "frames 30");
		Do("axis Sprint 1", "frames 50");
		o.WriteLine("sprint leg " + p.legstate + " bar " + p.sprintbar + " " + p.transform.position);
		Do("axis Sprint 0", "frames 50");
		o.WriteLine("rest bar " + p.sprintbar + " leg " + p.legstate);
		Do("press Jump");
		o.WriteLine("jump leg " + p.legstate + " vy " + p.vy);
		Do("frames 60");
		o.WriteLine("land leg " + p.legstate + " y " + p.transform.position.y + " life " + p.GetComponent<sc_life>().quantia);
		Do("axis Mouse Y 10", "frames 1", "axis Mouse Y 0", "frames 3");
		o.WriteLine("headang " + p.headang + " cam fwd " + p.cam.forward + " eye " + p.eye.forward);
		Do("hold Z", "frames 30");
		o.WriteLine("bend " + p.bending);
		Do("release Z", "frames 5");
		o.WriteLine(log.ToString().Split('\n').Where(l => !l.Contains("warning")).Take(40).Aggregate("", (a, b) => a + b + "\n"));
	}
}
