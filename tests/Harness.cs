// What every test shares: the engine is static, so tests run one at a time, each on a fresh
// engine with its own PlayerPrefs and master-server files, with play's scenes registered.
using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Harness : IDisposable {
	protected readonly StringWriter log = new StringWriter();
	readonly string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected Harness () {
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("MASTERSERVER_FILE", Path.Combine(dir, "masterserver.txt"));
		PlayerPrefs.path = Path.Combine(dir, "prefs.txt");
		Engine.output = log;
	}

	/// <summary>Starts play's engine in a scene, as `dotnet run --project play -- SCENE` does.</summary>
	protected void Start (string scene) { Program.Start(scene); }
	protected void Frames (int n) { Program.Frames(n); }
	protected void Do (params string[] commands) { foreach (string c in commands) Program.Command(c); }
	protected static GameObject Find (string name) { return GameObject.Find(name); }
	protected static bool Shown (string text) { return GUI.lastFrame.Any(c => c.text != null && c.text.Contains(text)); }

	public void Dispose () {
		Network.Disconnect();
		Engine.output = Console.Out;
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}
}
