// Stand-in for the Unity engine's legacy networking (UnityEngine.Network, NetworkView, [RPC],
// MasterServer), one process and no other peers: InitializeServer makes this process the server
// and records its port and password in a file beside the master server's while it runs, Connect
// to an address of this machine answers on the next frame (connected when such a server runs on
// that port, InvalidPassword when the password differs, else ConnectionFailed) and any other
// address fails after a 2 s timeout,
// RPCs reach this peer's own copies by mode, and the master server is a file on this machine
// that lists the hosts registered by running processes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;

// The scripts name the peer type from the global namespace.
public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

namespace UnityEngine {
	public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkStateSynchronization { Off, ReliableDeltaCompressed, Unreliable }
	public enum ConnectionTesterStatus { Error = -2, Undetermined = -1, PublicIPIsConnectable = 2, PublicIPPortBlocked = 3, PublicIPNoServerStarted = 4, LimitedNATPunchthroughPortRestricted = 5, LimitedNATPunchthroughSymmetric = 6, NATpunchthroughFullCone = 7, NATpunchthroughAddressRestrictedCone = 8 }
	public enum NetworkConnectionError {
		NoError = 0, RSAPublicKeyMismatch = 21, InvalidPassword = 23, ConnectionFailed = 15, TooManyConnectedPlayers = 18, ConnectionBanned = 22,
		AlreadyConnectedToServer = 16, AlreadyConnectedToAnotherServer = -1, CreateSocketOrThreadFailure = -2, IncorrectParameters = -3,
		EmptyConnectTarget = -4, InternalDirectConnectFailed = -5, NATTargetNotConnected = 69, NATTargetConnectionLost = 71, NATPunchthroughFailed = 73
	}

	[Serializable]
	public struct NetworkPlayer {
		public int index;
		public NetworkPlayer (int index) { this.index = index; }
		/// <summary>
		/// Always the loopback address in this stub; Unity gives that peer's real address.
		/// </summary>
		public string ipAddress { get { return "127.0.0.1"; } }
		public int port { get { return Network.port; } }
		public static bool operator == (NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }
		public static bool operator != (NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }
		public override bool Equals (object o) { return o is NetworkPlayer && ((NetworkPlayer)o).index == index; }
		public override int GetHashCode () { return index; }
		public override string ToString () { return index.ToString(); }
	}

	[Serializable]
	public struct NetworkViewID {
		public int id;
		public NetworkPlayer owner;
		public static NetworkViewID unassigned { get { return new NetworkViewID(); } }
		public bool isMine { get { return owner == Network.player; } }
		public static bool operator == (NetworkViewID a, NetworkViewID b) { return a.id == b.id; }
		public static bool operator != (NetworkViewID a, NetworkViewID b) { return a.id != b.id; }
		public override bool Equals (object o) { return o is NetworkViewID && ((NetworkViewID)o).id == id; }
		public override int GetHashCode () { return id; }
		public override string ToString () { return "NetworkViewID " + id + " owner " + owner; }
	}

	public struct NetworkMessageInfo {
		public NetworkPlayer sender;
		public double timestamp;
		public NetworkView networkView;
	}

	public class NetworkView : Behaviour {
		public Component observed;
		public NetworkStateSynchronization stateSynchronization = NetworkStateSynchronization.ReliableDeltaCompressed;
		public int group;
		NetworkViewID id;
		public NetworkViewID viewID {
			get { if (id.id == 0) id = Network.AllocateViewID(); return id; }
			set { id = value; }
		}
		/// <summary>The peer that owns this view; a test may give another owner to stand for a remote copy.</summary>
		public NetworkPlayer owner { get { return viewID.owner; } set { NetworkViewID v = viewID; v.owner = value; id = v; } }
		public bool isMine { get { return owner == Network.player; } }

		public void RPC (string name, RPCMode mode, params object[] args) {
			// Only the local copy can run: Others and OthersBuffered reach no one, Server does
			// nothing on a client, and buffered calls are not kept for later peers, while Unity
			// sends them over the network.
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer) Deliver(name, args);
		}
		public void RPC (string name, NetworkPlayer target, params object[] args) {
			if (target == Network.player) Deliver(name, args);
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> rpcs = new Dictionary<Tuple<Type, string>, MethodInfo[]>();
		/// <summary>The [RPC] methods of that name on a script type, looked up once.</summary>
		static MethodInfo[] Rpcs (Type type, string name) {
			var key = Tuple.Create(type, name);
			MethodInfo[] found;
			if (rpcs.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetCustomAttribute<RPC>() != null));
			return rpcs[key] = list.ToArray();
		}

		/// <summary>Calls the [RPC] method of that name and argument types on every script of the object.</summary>
		void Deliver (string name, object[] args) {
			if (gameObject == null || destroyed) return;
			bool found = false;
			foreach (Component c in gameObject.components.ToList()) {
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				foreach (MethodInfo m in Rpcs(c.GetType(), name)) {
					ParameterInfo[] ps = m.GetParameters();
					object[] call = args;
					if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(NetworkMessageInfo))
						call = args.Concat(new object[] { new NetworkMessageInfo { sender = Network.player, timestamp = Time.time, networkView = this } }).ToArray();
					if (ps.Length != call.Length) continue;
					bool fits = true;
					for (int i = 0; i < ps.Length; i++) if (call[i] != null && !ps[i].ParameterType.IsInstanceOfType(call[i])) fits = false;
					if (!fits) continue;
					found = true;
					Engine.Call(c, m, call);
				}
			}
			if (!found) Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to '" + gameObject.name + "'");
		}
	}

	public static class Network {
		public static NetworkPeerType peerType;
		public static string incomingPassword = "";
		public static int port;
		public static int maxConnections;
		public static bool useNat;
		static int nextView = 1;
		static int me, attempts;
		public static NetworkPlayer player { get { return new NetworkPlayer(me); } }
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		/// <summary>
		/// Always empty here; Unity lists the peers connected to this one.
		/// </summary>
		public static NetworkPlayer[] connections { get { return new NetworkPlayer[0]; } }
		public static readonly List<NetworkPlayer> closed = new List<NetworkPlayer>();

		internal static void Reset () { peerType = NetworkPeerType.Disconnected; incomingPassword = ""; me = 0; nextView = 1; closed.Clear(); MasterServer.Unregister(); MasterServer.Serve(false); }
		internal static NetworkViewID AllocateViewID () { return new NetworkViewID { id = nextView++, owner = new NetworkPlayer(0) }; }

		/// <summary>
		/// Does nothing here; in Unity it sets up encrypted connections for the server.
		/// </summary>
		public static void InitializeSecurity () { }
		public static NetworkConnectionError InitializeServer (int connections, int listenPort, bool nat) {
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToServer;
			peerType = NetworkPeerType.Server; port = listenPort; maxConnections = connections; useNat = nat; me = 0;
			MasterServer.Serve(true);
			Engine.nextFrame.Add(() => Engine.SendAll("OnServerInitialized"));
			return NetworkConnectionError.NoError;
		}
		public static NetworkConnectionError Connect (string ip, int remotePort) { return Connect(ip, remotePort, ""); }
		public static NetworkConnectionError Connect (string[] ips, int remotePort, string password) { return Connect(ips.Length > 0 ? ips[0] : "", remotePort, password); }
		public static NetworkConnectionError Connect (string ip, int remotePort, string password) {
			if (peerType == NetworkPeerType.Server || peerType == NetworkPeerType.Client) return NetworkConnectionError.AlreadyConnectedToServer;
			if (string.IsNullOrEmpty(ip)) return NetworkConnectionError.EmptyConnectTarget;
			peerType = NetworkPeerType.Connecting;
			bool local = ThisMachine(ip.Trim());
			// Another address fails only after a connect timeout (2 s), so the attempt can be cancelled.
			int attempt = ++attempts;
			float due = Time.time + (local ? 0 : 2);
			Action result = null;
			result = () => {
				if (peerType != NetworkPeerType.Connecting || attempt != attempts) return;
				if (Time.time < due) { Engine.nextFrame.Add(result); return; }
				NetworkConnectionError e = local ? MasterServer.Join(remotePort, password) : NetworkConnectionError.ConnectionFailed;
				if (e == NetworkConnectionError.NoError) { peerType = NetworkPeerType.Client; port = remotePort; me = 1; Engine.SendAll("OnConnectedToServer"); }
				else { peerType = NetworkPeerType.Disconnected; Engine.SendAll("OnFailedToConnect", e); }
			};
			Engine.nextFrame.Add(result);
			return NetworkConnectionError.NoError;
		}
		static bool ThisMachine (string ip) {
			if (ip == "localhost" || ip == "::1" || ip.StartsWith("127.")) return true;
			try {
				return NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses).Any(a => a.Address.ToString() == ip);
			} catch (NetworkInformationException) {
				return false;
			}
		}
		public static void Disconnect () { Disconnect(200); }
		public static void Disconnect (int timeout) {
			bool was = peerType != NetworkPeerType.Disconnected;
			peerType = NetworkPeerType.Disconnected;
			me = 0;
			MasterServer.Unregister();
			MasterServer.Serve(false);
			if (was) Engine.SendAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
		}
		/// <summary>
		/// Only records the player in closed; no connection is dropped, whereas Unity disconnects
		/// that peer.
		/// </summary>
		public static void CloseConnection (NetworkPlayer target, bool notify) { closed.Add(target); }
		/// <summary>
		/// Fixed zero ping, and the RemoveRPCs overloads below do nothing, where Unity removes
		/// buffered RPCs.
		/// </summary>
		public static int GetAveragePing (NetworkPlayer p) { return 0; }
		public static void RemoveRPCs (NetworkPlayer p) { }
		public static void RemoveRPCs (NetworkViewID v) { }
		public static void DestroyPlayerObjects (NetworkPlayer p) {
			foreach (GameObject g in Engine.Live().Where(g => g.components.OfType<NetworkView>().Any(v => v.owner == p && p != player)))
				Object.Destroy(g);
		}
		public static Object Instantiate (Object prefab, Vector3 pos, Quaternion rot, int group) {
			Object o = Object.Instantiate(prefab, pos, rot);
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			// Unity also creates the object on the other peers; here it is made only in this
			// process.
			foreach (NetworkView v in g.GetComponentsInChildren<NetworkView>(true)) v.viewID = new NetworkViewID { id = nextView++, owner = player };
			return o;
		}
		public static void Destroy (GameObject g) { Object.Destroy(g); }
		public static void Destroy (NetworkViewID id) {
			NetworkView v = Engine.Live().SelectMany(g => g.components).OfType<NetworkView>().FirstOrDefault(n => n.viewID == id && !n.destroyed);
			if (v != null) Object.Destroy(v.gameObject);
		}
		/// <summary>
		/// A fixed answer without any test; Unity checks reachability from outside and may report
		/// Undetermined while the test runs.
		/// </summary>
		public static ConnectionTesterStatus TestConnection () { return ConnectionTesterStatus.PublicIPIsConnectable; }
	}

	public class HostData {
		public string gameType = "", gameName = "", comment = "", guid = "";
		public string[] ip = new string[0];
		public int port, connectedPlayers, playerLimit;
		public bool passwordProtected, useNat;
	}

	/// <summary>The master server: a file on this machine (MASTERSERVER_FILE, else in the temp folder).</summary>
	public static class MasterServer {
		public static string ipAddress = "127.0.0.1";
		public static int port = 23466;
		static HostData[] list = new HostData[0];
		public static string path {
			get { return Environment.GetEnvironmentVariable("MASTERSERVER_FILE") ?? Path.Combine(Path.GetTempPath(), "masterserver-hosts.txt"); }
		}
		static int Pid { get { return Environment.ProcessId; } }
		/// <summary>The servers running on this machine (pid, port, password a line), beside the host list.</summary>
		static string servers { get { return Path.ChangeExtension(path, ".servers.txt"); } }
		static List<string[]> Entries () { return Entries(path, 8); }
		static List<string[]> Entries (string file, int fields) {
			if (!File.Exists(file)) return new List<string[]>();
			return File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length >= fields && Alive(int.Parse(p[0]))).ToList();
		}
		static bool Alive (int pid) {
			if (pid == Pid) return true;
			try { return !Process.GetProcessById(pid).HasExited; } catch (ArgumentException) { return false; }
		}
		static void Write (IEnumerable<string[]> entries, string file = null) { File.WriteAllLines(file ?? path, entries.Select(e => string.Join("\t", e))); }
		static string Clean (string s) { return (s ?? "").Replace("\t", " ").Replace("\n", " "); }

		public static void RegisterHost (string gameType, string gameName) { RegisterHost(gameType, gameName, ""); }
		public static void RegisterHost (string gameType, string gameName, string comment) {
			if (!Network.isServer) { Debug.LogError("It's not possible to register a host until it is running."); return; }
			List<string[]> e = Entries().Where(p => p[0] != Pid.ToString()).ToList();
			// The connected-player count is always stored as 1 here, unlike Unity, which reports
			// the real count.
			e.Add(new[] { Pid.ToString(), Clean(gameType), Clean(gameName), Clean(comment), Network.port.ToString(),
				Network.incomingPassword != "" ? "1" : "0", "1", Network.maxConnections.ToString() });
			Write(e);
		}
		internal static void Unregister () { if (File.Exists(path)) Write(Entries().Where(p => p[0] != Pid.ToString())); }
		public static void UnregisterHost () { Unregister(); }
		/// <summary>Records this process's server (its port and password), or drops the record.</summary>
		internal static void Serve (bool on) {
			if (!on && !File.Exists(servers)) return;
			List<string[]> e = Entries(servers, 3).Where(p => p[0] != Pid.ToString()).ToList();
			if (on) e.Add(new[] { Pid.ToString(), Network.port.ToString(), Clean(Network.incomingPassword) });
			Write(e, servers);
		}
		/// <summary>A connect to this machine: NoError when a server runs on that port with that password.</summary>
		internal static NetworkConnectionError Join (int port, string password) {
			string[] s = Entries(servers, 3).FirstOrDefault(p => p[1] == port.ToString());
			return s == null ? NetworkConnectionError.ConnectionFailed : s[2] != Clean(password) ? NetworkConnectionError.InvalidPassword : NetworkConnectionError.NoError;
		}
		public static void RequestHostList (string gameType) {
			// The list is read from the file at once and PollHostList returns it directly; Unity
			// fetches it from a remote master server and it arrives later.
			list = Entries().Where(p => p[1] == gameType).Select(p => new HostData {
				gameType = p[1], gameName = p[2], comment = p[3], port = int.Parse(p[4]), passwordProtected = p[5] == "1",
				connectedPlayers = int.Parse(p[6]), playerLimit = int.Parse(p[7]), ip = new[] { "127.0.0.1" }, guid = p[0] }).ToArray();
		}
		public static HostData[] PollHostList () { return list; }
		public static void ClearHostList () { list = new HostData[0]; }
	}
}
