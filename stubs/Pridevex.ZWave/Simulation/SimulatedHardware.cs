// Stand-in for the Z-Wave controller device: the simulated hardware (serial ports, modules and their networks) read from the network file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Simulation;

namespace Pridevex.ZWave.Devices
{
	/// <summary>
	/// The hardware: network file from ZWAVE_SIM_NETWORK, else network.xml beside the exe (see network.xml for the format).
	/// Answers to a frame are raised synchronously on the caller's thread before SendData returns; frames a node sends
	/// on its own (wake-up notifications, firmware fragment requests and status) are raised on one background thread.
	/// </summary>
	public static class SimulatedHardware
	{
		internal static readonly object Sync = new object();
		private static readonly object sLoadLock = new object();
		private static List<string> sPorts, sUsbPorts;
		private static Dictionary<string, SimModule> sModules;
		private static readonly Queue<Action> sPosted = new Queue<Action>();
		private static Thread sThread;

		public static string[] GetPortNames()
		{
			EnsureLoaded();
			lock (Sync) return sPorts.ToArray();
		}

		internal static string[] GetUsbPortNames()
		{
			EnsureLoaded();
			lock (Sync) return sUsbPorts.ToArray();
		}

		internal static SimModule Find(string port)
		{
			EnsureLoaded();
			SimModule module;
			lock (Sync) return port != null && sModules.TryGetValue(port, out module) ? module : null;
		}

		/// <summary>Queues a frame a node sends on its own; it is raised on the simulation thread.</summary>
		internal static void Post(Action action)
		{
			lock (Sync)
			{
				sPosted.Enqueue(action);
				Monitor.PulseAll(Sync);
			}
		}

		private static void EnsureLoaded()
		{
			lock (sLoadLock)
			{
				if (sModules != null) return;
				string file = Environment.GetEnvironmentVariable("ZWAVE_SIM_NETWORK");
				Load(string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "network.xml") : file);
			}
		}

		/// <summary>Reads the network file, resetting all simulated state.</summary>
		public static void Load(string fileName)
		{
			List<string> ports = new List<string>(), usb = new List<string>();
			Dictionary<string, SimModule> modules = new Dictionary<string, SimModule>(StringComparer.OrdinalIgnoreCase);
			if (File.Exists(fileName))
			{
				foreach (XElement port in XDocument.Load(fileName).Root.Elements("port"))
				{
					string name = (string)port.Attribute("name");
					ports.Add(name);
					if (Bool(port, "usb", false)) usb.Add(name);
					XElement device = port.Element("device");
					modules[name] = device == null ? null : ReadModule(device);
				}
			}
			lock (Sync)
			{
				sPorts = ports;
				sUsbPorts = usb;
				sModules = modules;
				sPosted.Clear();
				if (sThread == null)
				{
					sThread = new Thread(Run) { IsBackground = true, Name = "Z-Wave simulation" };
					sThread.Start();
				}
			}
		}

		#region Simulation thread

		private static void Run()
		{
			while (true)
			{
				Action action = null;
				lock (Sync)
				{
					if (sPosted.Count == 0) Monitor.Wait(Sync, 100);
					if (sPosted.Count > 0) action = sPosted.Dequeue();
				}
				if (action != null) Safe(action);
				WakeUpDueNodes();
			}
		}

		private static void WakeUpDueNodes()
		{
			List<KeyValuePair<SimModule, SimNode>> due = new List<KeyValuePair<SimModule, SimNode>>();
			lock (Sync)
			{
				DateTime now = DateTime.Now;
				foreach (SimModule module in sModules.Values.Where(m => m != null))
					foreach (SimNode node in module.Nodes.Values)
						if (!node.Listening && !node.Failed && node.WakeUpInterval > 0 && now >= node.NextWakeUp)
						{
							node.NextWakeUp = now.AddSeconds(node.WakeUpInterval);
							node.AwakeUntil = DateTime.MaxValue;
							due.Add(new KeyValuePair<SimModule, SimNode>(module, node));
						}
			}
			foreach (KeyValuePair<SimModule, SimNode> pair in due)
			{
				Controller[] targets;
				lock (Sync)
					targets = pair.Value.WakeUpNodeId == pair.Key.NodeId ? pair.Key.OpenControllers.ToArray() : new Controller[0];
				foreach (Controller controller in targets)
				{
					Controller c = controller;
					Safe(() => c.RaiseApplicationCommand(pair.Value.Id, new byte[] { 0x84, 0x07 }));
				}
				lock (Sync)
					if (pair.Value.AwakeUntil == DateTime.MaxValue) pair.Value.AwakeUntil = DateTime.Now.AddSeconds(1);
			}
		}

		private static void Safe(Action action)
		{
			try { action(); }
			catch (Exception) { }
		}

		#endregion

		#region Network file

		private static SimModule ReadModule(XElement e)
		{
			SimModule m = new SimModule();
			m.Library = (Libraries)Enum.Parse(typeof(Libraries), Text(e, "library", "StaticController"));
			m.Version = Text(e, "version", "Z-Wave 4.54");
			m.HomeId = HomeId(Text(e, "homeId", "00000000"));
			m.NodeId = (byte)Int(e, "nodeId", 0);
			m.Secondary = Bool(e, "secondary", false);
			m.SucNodeId = (byte)Int(e, "suc", 0);
			m.SucIsSis = Bool(e, "sis", false);
			m.SerialApiTest = Bool(e, "serialApiTest", false);
			m.Nodes = ReadNodes(e.Elements("node"), m.NodeId);
			if (m.NodeId != 0) m.Nodes[m.NodeId] = m.Own();
			if (e.Element("include") != null)
				m.Waiting = e.Element("include").Elements("node").Select(ReadNode).ToList();
			XElement learn = e.Element("learn");
			if (learn != null)
				m.Learn = new SimLearnNetwork
				{
					HomeId = HomeId(Text(learn, "homeId", "00000000")), NodeId = (byte)Int(learn, "nodeId", 2),
					SucNodeId = (byte)Int(learn, "suc", 0), SucIsSis = Bool(learn, "sis", false),
					Nodes = ReadNodes(learn.Elements("node"), (byte)Int(learn, "primary", 1))
				};
			return m;
		}

		/// <summary>Reads nodes, makes radio range symmetric and sets the first neighbour lists from it.</summary>
		private static SortedDictionary<byte, SimNode> ReadNodes(IEnumerable<XElement> elements, byte wakeUpNodeId)
		{
			SortedDictionary<byte, SimNode> nodes = new SortedDictionary<byte, SimNode>();
			foreach (XElement element in elements)
			{
				SimNode node = ReadNode(element);
				node.WakeUpNodeId = wakeUpNodeId;
				nodes[node.Id] = node;
			}
			foreach (SimNode node in nodes.Values)
				foreach (byte r in node.Range)
					if (nodes.ContainsKey(r)) nodes[r].Range.Add(node.Id);
			foreach (SimNode node in nodes.Values)
				node.Neighbours = new HashSet<byte>(node.Range.Where(nodes.ContainsKey));
			return nodes;
		}

		private static SimNode ReadNode(XElement e)
		{
			SimNode n = new SimNode
			{
				Id = (byte)Int(e, "id", 0), Basic = (byte)Hex(e, "basic", 0x04), Generic = (byte)Hex(e, "generic", 0),
				Specific = (byte)Hex(e, "specific", 0), Security = (byte)Hex(e, "security", 0), Value = (byte)Hex(e, "value", 0),
				Listening = Bool(e, "listening", true), WakeUpInterval = Int(e, "wakeUp", 0),
				Failed = Bool(e, "failed", false), Exclude = Bool(e, "exclude", false), FailInclusion = Bool(e, "failInclusion", false),
				Classes = List(e, "classes", 16).Select(x => (byte)x).ToArray(),
				Range = new HashSet<byte>(List(e, "neighbours", 10).Select(x => (byte)x))
			};
			if (e.Attribute("roleType") != null) n.RoleType = (RoleTypes)Enum.Parse(typeof(RoleTypes), Text(e, "roleType", null));
			n.NextWakeUp = DateTime.Now.AddSeconds(n.WakeUpInterval);
			XElement groups = e.Element("groups");
			if (groups != null)
			{
				n.GroupCount = (byte)Int(groups, "count", 1);
				n.MaxNodes = (byte)Int(groups, "maxNodes", 5);
				for (int g = 1; g <= n.GroupCount; g++) n.Groups[(byte)g] = new List<byte>();
				foreach (XElement group in groups.Elements("group"))
					n.Groups[(byte)Int(group, "id", 1)].AddRange(List(group, "members", 10).Select(x => (byte)x));
			}
			XElement fw = e.Element("firmware");
			if (fw != null)
			{
				n.FwVersion = Int(fw, "version", 2);
				n.Manufacturer = (ushort)Hex(fw, "manufacturer", 0);
				n.FirmwareId = (ushort)Hex(fw, "id", 0);
				n.Checksum = (ushort)Hex(fw, "checksum", 0);
				n.Upgradable = Bool(fw, "upgradable", true);
				n.Targets = List(fw, "targets", 16).Select(x => (ushort)x).ToArray();
				n.MaxFragment = (ushort)Int(fw, "maxFragment", 40);
			}
			return n;
		}

		private static string Text(XElement e, string name, string defaultValue)
		{
			XAttribute a = e.Attribute(name);
			return a == null ? defaultValue : a.Value.Trim();
		}

		private static int Int(XElement e, string name, int defaultValue)
		{
			string s = Text(e, name, null);
			return s == null ? defaultValue : int.Parse(s);
		}

		private static int Hex(XElement e, string name, int defaultValue)
		{
			string s = Text(e, name, null);
			return s == null ? defaultValue : Convert.ToInt32(s, 16);
		}

		private static bool Bool(XElement e, string name, bool defaultValue)
		{
			string s = Text(e, name, null);
			return s == null ? defaultValue : bool.Parse(s);
		}

		private static IEnumerable<int> List(XElement e, string name, int numberBase)
		{
			return Text(e, name, "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt32(s, numberBase));
		}

		private static byte[] HomeId(string hex)
		{
			uint value = Convert.ToUInt32(hex, 16);
			return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}

		#endregion
	}
}
