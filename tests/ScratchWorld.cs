using System.Linq;
using System.Diagnostics;
using Play;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchWorld : Harness {
	readonly ITestOutputHelper o;
	public ScratchWorld (ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Timing () {
		var sw = Stopwatch.StartNew();
		Start("start");
		Do("frames 5", "click Multiplayer", "click Quick game", "frames 20");
		o.WriteLine("host " + sw.ElapsedMilliseconds);
		Frames(100);
		o.WriteLine("100 frames no zombies " + sw.ElapsedMilliseconds + " objects " + Engine.Roots().Count);
		Do("press Return");
		Frames(100);
		o.WriteLine("500 frames " + sw.ElapsedMilliseconds + " zombies " + GameObject.FindGameObjectsWithTag("zumbi").Length);
		var t = Stopwatch.StartNew();
		for (int i = 0; i < 1000; i++) Physics.Raycast(Vector3.zero, Vector3.forward, 1, 256);
		o.WriteLine("1000 rays " + t.ElapsedMilliseconds);
		t.Restart();
		for (int i = 0; i < 1000; i++) GameObject.FindGameObjectsWithTag("Player");
		o.WriteLine("1000 tags " + t.ElapsedMilliseconds);
		t.Restart();
		for (int i = 0; i < 1000; i++) GameObject.Find("gamecontroler");
		o.WriteLine("1000 find " + t.ElapsedMilliseconds);
		t.Restart();
		for (int i = 0; i < 100; i++) Engine.Step();
		o.WriteLine("100 steps " + t.ElapsedMilliseconds);
		var each = typeof(Engine).GetMethod("Each", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		foreach (string m in new[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" }) {
			t.Restart();
			for (int i = 0; i < 100; i++) each.Invoke(null, new object[] { m });
			o.WriteLine("100 " + m + " " + t.ElapsedMilliseconds);
		}
		var sim = typeof(Physics).GetMethod("Simulate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		t.Restart();
		for (int i = 0; i < 100; i++) sim.Invoke(null, new object[] { 0.02f });
		o.WriteLine("100 sim " + t.ElapsedMilliseconds);
		o.WriteLine(string.Join("\n", log.ToString().Split('\n').Distinct().Take(40)));
	}
}
