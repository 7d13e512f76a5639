// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Devices): the controller on a serial port; it talks to the simulated module.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Simulation;

namespace Pridevex.ZWave.Devices
{
	public class Controller : IController
	{
		private static readonly Random sRandom = new Random();
		/// <summary>A real radio's time to transmit a frame and wait for its acknowledgement.</summary>
		private const int FrameTimeMs = 10;
		private SimModule mModule;
		private TestRun mTest;

		public Controller()
		{
			HomeId = new byte[4];
			IncludedNodes = new List<IDeviceInfo>();
			Memory = new MemoryManager(this);
			CommandClassesStore = new CommandClassesStore(this);
			RoleTypesStore = new RoleTypesStore(this);
		}

		public string SerialPort { get; private set; }
		public ConnectionStatuses ConnectionStatus { get; private set; }
		public VersionInfo Version { get; private set; }
		public byte Id { get; internal set; }
		public byte[] HomeId { get; internal set; }
		public MemoryManager Memory { get; private set; }
		public ControllerRoles NetworkRole { get; private set; }
		public byte SucNodeId { get; private set; }
		public List<IDeviceInfo> IncludedNodes { get; private set; }
		public CommandClassesStore CommandClassesStore { get; private set; }
		public RoleTypesStore RoleTypesStore { get; private set; }

		public event ApplicationCommandHandler ApplicationCommandReceived;
		public event SerialApiTestEventHandler SerialApiTestEvent;
		public event NodeStatusChangedEventHandler NodeStatusChanged;

		#region Connection

		/// <summary>
		/// This stub opens no serial port: it looks the name up among the simulated modules and
		/// throws IOException when none is registered under it, whereas the real controller opens
		/// the named port itself.
		/// </summary>
		public void Open(string serialPort)
		{
			SimModule module = SimulatedHardware.Find(serialPort);
			if (module == null)
				throw new IOException("No Z-Wave device answers on " + serialPort);
			Close();
			lock (SimulatedHardware.Sync) module.OpenControllers.Add(this);
			mModule = module;
			SerialPort = serialPort;
			ConnectionStatus = ConnectionStatuses.Opened;
		}

		public void Close()
		{
			if (mTest != null) mTest.Stop = true;
			if (mModule != null)
				lock (SimulatedHardware.Sync) mModule.OpenControllers.Remove(this);
			mModule = null;
			ConnectionStatus = ConnectionStatuses.Closed;
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>The module behind the port; a closed controller re-opens its port first.</summary>
		internal SimModule Module()
		{
			if (mModule == null && SerialPort != null) Open(SerialPort);
			if (mModule == null) throw new IOException("The controller is not open");
			ConnectionStatus = ConnectionStatuses.Connected;
			return mModule;
		}

		internal T Read<T>(Func<SimModule, T> function)
		{
			SimModule module = Module();
			lock (SimulatedHardware.Sync) return function(module);
		}

		internal void Do(Action<SimModule> action)
		{
			SimModule module = Module();
			lock (SimulatedHardware.Sync) action(module);
		}

		public VersionInfo GetVersion()
		{
			Version = Read(m => new VersionInfo { Library = m.Library, Version = m.Version });
			Memory.GetId(); // the library learns the module's home id and node id while it starts talking to it
			return Version;
		}

		public bool IsSupportedSerialApiCommand(byte functionId)
		{
			return Read(m => functionId != ZWaveDefinitions.FUNC_ID_ZW_SERIAL_API_TEST || m.SerialApiTest);
		}

		#endregion

		#region Application commands

		/// <summary>
		/// txOptions is ignored in this stub. A real controller uses it to choose acknowledgement
		/// and routing for the frame. Here every frame is handed straight to the simulated module.
		/// </summary>
		public TransmitStatuses SendData(byte nodeId, byte[] data, TransmitOptions txOptions)
		{
			List<byte[]> answers = new List<byte[]>(), later = new List<byte[]>();
			TransmitStatuses status = Exchange(nodeId, data, answers, later);
			foreach (byte[] frame in answers)
				RaiseApplicationCommand(nodeId, frame);
			foreach (byte[] frame in later)
			{
				byte[] command = frame;
				SimulatedHardware.Post(() => RaiseApplicationCommand(nodeId, command));
			}
			return status;
		}

		internal TransmitStatuses Exchange(byte nodeId, byte[] data, List<byte[]> answers, List<byte[]> later)
		{
			Thread.Sleep(FrameTimeMs);
			return Read(m => m.Deliver(nodeId, data, answers, later));
		}

		internal void RaiseApplicationCommand(byte sourceNodeId, byte[] command)
		{
			ApplicationCommandHandler handler = ApplicationCommandReceived;
			if (handler != null) handler(sourceNodeId, command);
		}

		private void RaiseNodeStatus(NodeStatuses status, byte nodeId)
		{
			NodeStatusChangedEventHandler handler = NodeStatusChanged;
			if (handler != null) handler(new NodeStatusChangedEventArgs(status, nodeId));
		}

		#endregion

		#region Network

		public void GetNodes()
		{
			List<DeviceInfo> nodes = Read(m => m.Nodes.Values.Select(n => n.ToDeviceInfo()).ToList());
			IncludedNodes.Clear();
			foreach (DeviceInfo info in nodes)
			{
				info.SupportedCommandClasses = CommandClassesStore.Get(info.Id);
				info.RoleType = RoleTypesStore.Get(info.Id);
				IncludedNodes.Add(info);
			}
		}

		public void GetCapabilities()
		{
			ReadRole();
		}

		public void GetControllerCapabilities()
		{
			ReadRole();
		}

		private void ReadRole()
		{
			Do(m => { NetworkRole = m.Role; SucNodeId = m.SucNodeId; });
		}

		public byte GetSUCNodeID()
		{
			ReadRole();
			return SucNodeId;
		}

		public bool SetSucNodeId(byte nodeId, bool sucState, bool isSis)
		{
			bool done = Read(m =>
			{
				SimNode node = m.Find(nodeId);
				if (m.Secondary || node == null || !node.Reachable || (node.Basic != 0x01 && node.Basic != 0x02))
					return false;
				if (sucState) { m.SucNodeId = nodeId; m.SucIsSis = isSis; }
				else if (m.SucNodeId == nodeId) { m.SucNodeId = 0; m.SucIsSis = false; }
				return true;
			});
			ReadRole();
			return done;
		}

		public IDeviceInfo RequestNodeInfo(byte nodeId)
		{
			DeviceInfo info = Read(m =>
			{
				SimNode node = m.Find(nodeId);
				return node != null && node.Reachable ? node.ToDeviceInfo() : null;
			});
			if (info != null)
			{
				CommandClassesStore.Set(nodeId, info.SupportedCommandClasses);
				info.RoleType = RoleTypesStore.Get(nodeId);
				Track(info);
			}
			return info;
		}

		/// <summary>
		/// isNetworkWide and isSecure are ignored in this stub, and it starts no inclusion mode. It
		/// takes the next simulated node already waiting, or returns null at once. In a real Z-Wave
		/// inclusion, the controller listens for a node to announce itself, and a secure inclusion
		/// also runs security bootstrapping.
		/// </summary>
		public IDeviceInfo AddNodeToNetwork(bool isNetworkWide, bool isSecure)
		{
			return IncludeWaiting(false, 0);
		}

		/// <summary>Includes the next waiting node (a controller only, if asked) under a new id, or in place of a failed node.</summary>
		private IDeviceInfo IncludeWaiting(bool controllerOnly, byte replaceId)
		{
			bool failed = false;
			DeviceInfo info = Read(m =>
			{
				SimNode old = replaceId == 0 ? null : m.Find(replaceId);
				if (replaceId != 0 && (old == null || !old.Failed)) return null;
				SimNode node = m.TakeWaiting(controllerOnly);
				if (node == null) return null;
				if (old != null) m.Remove(replaceId);
				m.Include(node, old != null ? replaceId : m.FreeId());
				failed = node.Failed;
				return node.ToDeviceInfo();
			});
			if (info == null) return null;
			CommandClassesStore.Set(info.Id, info.SupportedCommandClasses);
			info.RoleType = RoleTypesStore.Query(info.Id);
			Track(info);
			RaiseNodeStatus(NodeStatuses.Learned, info.Id);
			RaiseNodeStatus(failed ? NodeStatuses.Failed : NodeStatuses.Ok, info.Id);
			return info;
		}

		private void Track(DeviceInfo info)
		{
			int index = IncludedNodes.FindIndex(d => d.Id == info.Id);
			if (index < 0) IncludedNodes.Add(info);
			else IncludedNodes[index] = info;
		}

		private void Forget(byte nodeId)
		{
			CommandClassesStore.Set(nodeId, null);
			IncludedNodes.RemoveAll(d => d.Id == nodeId);
		}

		public byte RemoveNodeFromNetwork()
		{
			byte id = Read(m =>
			{
				SimNode node = m.Nodes.Values.FirstOrDefault(n => n.Exclude && !n.Failed && n.Id != m.NodeId);
				if (node == null) return (byte)0;
				m.Remove(node.Id);
				return node.Id;
			});
			if (id != 0)
			{
				Forget(id);
				RaiseNodeStatus(NodeStatuses.Deleted, id);
			}
			return id;
		}

		public bool IsFailedNode(byte nodeId)
		{
			return Read(m => m.Find(nodeId) != null && m.Find(nodeId).Failed);
		}

		public bool RemoveFailedNode(byte nodeId)
		{
			bool removed = Read(m =>
			{
				SimNode node = m.Find(nodeId);
				if (node == null || !node.Failed) return false;
				m.Remove(nodeId);
				return true;
			});
			if (removed) Forget(nodeId);
			return removed;
		}

		public IDeviceInfo ReplaceFailedNode(byte nodeId)
		{
			return IncludeWaiting(false, nodeId);
		}

		public RequestNeighborUpdateStatuses RequestNodeNeighborUpdate(byte nodeId)
		{
			return Read(m =>
			{
				SimNode node = m.Find(nodeId);
				if (node == null || !node.Reachable) return RequestNeighborUpdateStatuses.Failed;
				m.Discover(node);
				return RequestNeighborUpdateStatuses.Done;
			});
		}

		/// <summary>29-byte bitmask of the node's neighbours, bit (id - 1).</summary>
		public byte[] GetRoutingInfo(byte nodeId)
		{
			byte[] mask = new byte[29];
			Do(m =>
			{
				SimNode node = m.Find(nodeId);
				if (node != null)
					foreach (byte id in node.Neighbours) mask[(id - 1) >> 3] |= (byte)(1 << ((id - 1) & 7));
			});
			return mask;
		}

		public bool AssignReturnRoute(byte sourceNodeId, byte destinationNodeId)
		{
			return Read(m =>
			{
				SimNode source = m.Find(sourceNodeId);
				if (source == null || !source.Reachable || m.Find(destinationNodeId) == null || sourceNodeId == destinationNodeId)
					return false;
				if (!source.ReturnRoutes.Contains(destinationNodeId)) source.ReturnRoutes.Add(destinationNodeId);
				return true;
			});
		}

		public bool DeleteReturnRoute(byte sourceNodeId)
		{
			return Read(m =>
			{
				SimNode source = m.Find(sourceNodeId);
				if (source == null || !source.Reachable) return false;
				source.ReturnRoutes.Clear();
				return true;
			});
		}

		public byte[] GetReturnRoutes(byte nodeId)
		{
			return Read(m => m.Find(nodeId) == null ? new byte[0] : m.Find(nodeId).ReturnRoutes.ToArray());
		}

		#endregion

		#region Controller operations

		public void SetDefault()
		{
			Do(m =>
			{
				SimNode own = m.Own();
				own.Id = 1;
				own.Range.Clear();
				own.Neighbours.Clear();
				own.ReturnRoutes.Clear();
				m.Nodes.Clear();
				m.Nodes[1] = own;
				m.NodeId = 1;
				byte[] homeId = new byte[4];
				lock (sRandom) sRandom.NextBytes(homeId);
				homeId[0] |= 0xC0;
				m.HomeId = homeId;
				m.SucNodeId = 0;
				m.SucIsSis = m.Secondary = m.OnOtherNetwork = false;
			});
			Refresh();
		}

		public bool SetLearnMode()
		{
			byte id = Read(m =>
			{
				SimLearnNetwork learn = m.Learn;
				if (learn == null) return (byte)0;
				m.Learn = null;
				SimNode own = m.Own();
				own.Id = learn.NodeId;
				own.ReturnRoutes.Clear();
				own.Range = new HashSet<byte>(learn.Nodes.Values.Where(n => n.Range.Contains(learn.NodeId)).Select(n => n.Id));
				m.Nodes = learn.Nodes;
				m.Nodes[own.Id] = own;
				m.Discover(own);
				m.NodeId = learn.NodeId;
				m.HomeId = learn.HomeId;
				m.SucNodeId = learn.SucNodeId;
				m.SucIsSis = learn.SucIsSis;
				m.Secondary = m.OnOtherNetwork = true;
				return own.Id;
			});
			if (id == 0) return false;
			RaiseNodeStatus(NodeStatuses.Learned, id);
			RaiseNodeStatus(NodeStatuses.Ok, id);
			Refresh();
			return true;
		}

		private void Refresh()
		{
			Memory.GetId();
			ReadRole();
			CommandClassesStore.Load();
			RoleTypesStore.Load();
			GetNodes();
		}

		public bool RequestNetworkUpdate()
		{
			return Read(m => m.SucNodeId != 0 && m.SucNodeId != m.NodeId && m.Find(m.SucNodeId) != null && m.Find(m.SucNodeId).Reachable);
		}

		public IDeviceInfo CreateNewPrimary()
		{
			return IncludeWaiting(true, 0);
		}

		public IDeviceInfo ControllerChange()
		{
			IDeviceInfo info = IncludeWaiting(true, 0);
			if (info != null)
			{
				Do(m => m.Secondary = true);
				ReadRole();
			}
			return info;
		}

		#endregion

		#region Serial API test

		private class TestRun
		{
			public volatile bool Stop;
		}

		/// <summary>
		/// payloadLength, txOptions and maxLength are ignored in this stub, and no test frames are
		/// sent. testCmd only chooses between per-node and per-round reports. Each node's result
		/// comes from whether its simulated node is reachable, rather than from a real
		/// transmission.
		/// </summary>
		public void SendZWaveTest(byte testCmd, ushort testDelay, byte payloadLength, ushort testCount, TransmitOptions txOptions, byte maxLength, byte[] testNodeMask)
		{
			SimModule module = Module();
			if (mTest != null) mTest.Stop = true;
			mTest = null;
			if (testCount == 0) return;
			List<byte> ids = new List<byte>();
			for (int i = 0; i < testNodeMask.Length * 8; i++)
				if ((testNodeMask[i >> 3] & (1 << (i & 7))) != 0) ids.Add((byte)(i + 1));
			TestRun run = new TestRun();
			mTest = run;
			bool roundReports = ((testCmd - 1) & 4) != 0;
			new Thread(() => RunTest(module, run, roundReports, testDelay, testCount, ids)) { IsBackground = true }.Start();
		}

		private void RunTest(SimModule module, TestRun run, bool roundReports, ushort delay, ushort count, List<byte> ids)
		{
			try
			{
				for (int round = 0; round < count && !run.Stop; round++)
				{
					List<byte> failed = new List<byte>();
					foreach (byte id in ids)
					{
						if (run.Stop) break;
						Thread.Sleep(Math.Max(1, (int)delay));
						TransmitStatuses status;
						lock (SimulatedHardware.Sync)
						{
							SimNode node = module.Find(id);
							status = node != null && id != module.NodeId && node.Reachable ? TransmitStatuses.TransmitOk : TransmitStatuses.CompleteNoAcknowledge;
						}
						if (status != TransmitStatuses.TransmitOk) failed.Add(id);
						if (!roundReports) RaiseTest(new SerialApiTestEventArgs { TestState = 2, TestNodeId = id, TxStatus = status });
					}
					if (roundReports && !run.Stop) RaiseTest(new SerialApiTestEventArgs { TestState = 2, IsRoundReport = true, RoundFailedNodes = failed.ToArray() });
				}
				RaiseTest(new SerialApiTestEventArgs { TestState = 0 });
			}
			catch (Exception)
			{
			}
		}

		private void RaiseTest(SerialApiTestEventArgs args)
		{
			SerialApiTestEventHandler handler = SerialApiTestEvent;
			if (handler != null) handler(args);
		}

		#endregion
	}
}
