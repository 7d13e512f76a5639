// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Events): event arguments and handlers.
using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(IDeviceInfo device) { Device = device; }
		public IDeviceInfo Device { get; private set; }
	}

	public delegate void NodeStatusChangedEventHandler(NodeStatusChangedEventArgs args);

	public class NodeStatusChangedEventArgs : EventArgs
	{
		public NodeStatusChangedEventArgs(NodeStatuses status, byte sourceNodeId) { Status = status; SourceNodeId = sourceNodeId; }
		public NodeStatuses Status { get; private set; }
		public byte SourceNodeId { get; private set; }
	}

	public delegate void ApplicationCommandHandler(byte sourceNodeId, byte[] command);

	public delegate void SerialApiTestEventHandler(SerialApiTestEventArgs args);

	public class SerialApiTestEventArgs : EventArgs
	{
		public byte TestState { get; set; }
		public bool IsRoundReport { get; set; }
		public byte[] RoundFailedNodes { get; set; }
		public byte TestNodeId { get; set; }
		public TransmitStatuses TxStatus { get; set; }
	}
}
