// Stand-in for the Z-Wave controller device: the Z-Wave module on a serial port, its network and its memory.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Simulation
{
	internal class SimModule
	{
		public Libraries Library;
		public string Version;
		public byte[] HomeId;
		public byte NodeId, SucNodeId;
		public bool Secondary, OnOtherNetwork, SucIsSis, SerialApiTest;
		public SortedDictionary<byte, SimNode> Nodes = new SortedDictionary<byte, SimNode>();
		public List<SimNode> Waiting = new List<SimNode>();
		public SimLearnNetwork Learn;
		public byte[] Nvm = new byte[0x10000];
		public List<Controller> OpenControllers = new List<Controller>();

		public ControllerRoles Role
		{
			get
			{
				ControllerRoles role = Secondary ? ControllerRoles.Secondary : ControllerRoles.RealPrimary;
				if (OnOtherNetwork) role |= ControllerRoles.OnOtherNetwork;
				if (SucNodeId != 0 && SucIsSis) role |= ControllerRoles.NodeIdServerPresent;
				if (SucNodeId != 0 && SucNodeId == NodeId) role |= SucIsSis ? ControllerRoles.SIS : ControllerRoles.SUC;
				return role;
			}
		}

		public SimNode Find(byte id)
		{
			SimNode node;
			return Nodes.TryGetValue(id, out node) ? node : null;
		}

		/// <summary>The controller's own node; a new static controller node when the network lacks it.</summary>
		public SimNode Own()
		{
			return Find(NodeId) ?? new SimNode { Id = NodeId, Basic = 0x02, Generic = 0x02, Specific = 0x01 };
		}

		/// <summary>Delivers a frame to a node (0xFF: to every node) and lets it act.</summary>
		public TransmitStatuses Deliver(byte nodeId, byte[] data, List<byte[]> answers, List<byte[]> later)
		{
			if (nodeId == 0xFF)
			{
				foreach (SimNode each in Nodes.Values)
					if (each.Id != NodeId && each.Reachable) each.Handle(data, new List<byte[]>(), new List<byte[]>());
				return TransmitStatuses.TransmitOk;
			}
			SimNode node = Find(nodeId);
			if (node == null || node.Id == NodeId || !node.Reachable)
				return TransmitStatuses.CompleteNoAcknowledge;
			node.Handle(data, answers, later);
			DateTime stayAwake = DateTime.Now.AddSeconds(1);
			if (!node.Listening && node.AwakeUntil != DateTime.MaxValue && node.AwakeUntil > DateTime.Now && node.AwakeUntil < stayAwake)
				node.AwakeUntil = stayAwake;
			return TransmitStatuses.TransmitOk;
		}

		public SimNode TakeWaiting(bool controllerOnly)
		{
			SimNode node = Waiting.Find(n => !controllerOnly || n.Basic == 0x01 || n.Basic == 0x02);
			if (node != null) Waiting.Remove(node);
			return node;
		}

		public byte FreeId()
		{
			for (int id = 1; id <= 232; id++)
				if (!Nodes.ContainsKey((byte)id)) return (byte)id;
			return 0;
		}

		public void Include(SimNode node, byte id)
		{
			node.Id = id;
			node.Failed = node.FailInclusion;
			Nodes[id] = node;
			foreach (byte r in node.Range)
			{
				SimNode other = Find(r);
				if (other != null) other.Range.Add(id);
			}
			Discover(node);
			node.WakeUpNodeId = NodeId;
			node.NextWakeUp = DateTime.Now.AddSeconds(node.WakeUpInterval);
			node.AwakeUntil = DateTime.Now.AddSeconds(1);
		}

		public void Remove(byte id)
		{
			Nodes.Remove(id);
			foreach (SimNode other in Nodes.Values)
			{
				other.Neighbours.Remove(id);
				other.ReturnRoutes.Remove(id);
			}
			if (SucNodeId == id) { SucNodeId = 0; SucIsSis = false; }
		}

		/// <summary>Neighbour discovery: the listening, working nodes in range of the node answer.</summary>
		public void Discover(SimNode node)
		{
			foreach (SimNode other in Nodes.Values) other.Neighbours.Remove(node.Id);
			node.Neighbours.Clear();
			foreach (byte r in node.Range)
			{
				SimNode other = Find(r);
				if (other != null && other != node && !other.Failed && other.Listening)
				{
					node.Neighbours.Add(r);
					other.Neighbours.Add(node.Id);
				}
			}
		}
	}

	/// <summary>A network offered to the controller in learn mode.</summary>
	internal class SimLearnNetwork
	{
		public byte[] HomeId;
		public byte NodeId, SucNodeId;
		public bool SucIsSis;
		public SortedDictionary<byte, SimNode> Nodes;
	}
}
