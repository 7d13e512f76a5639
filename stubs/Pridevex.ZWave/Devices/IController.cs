// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Devices): the device and controller interfaces.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.Devices
{
	/// <summary>A device on a serial port (controller or slave library).</summary>
	public interface IDevice : IDisposable
	{
		string SerialPort { get; }
		ConnectionStatuses ConnectionStatus { get; }
		VersionInfo Version { get; }
		byte Id { get; }
		byte[] HomeId { get; }
		MemoryManager Memory { get; }

		void Open(string serialPort);
		void Close();
		VersionInfo GetVersion();
		bool IsSupportedSerialApiCommand(byte functionId);

		/// <summary>Sends an application command to a node and returns the transmit status.</summary>
		TransmitStatuses SendData(byte nodeId, byte[] data, TransmitOptions txOptions);
		/// <summary>Raised for each application command a node sends to the controller (reports, wake-up notifications).</summary>
		event ApplicationCommandHandler ApplicationCommandReceived;

		void SendZWaveTest(byte testCmd, ushort testDelay, byte payloadLength, ushort testCount, TransmitOptions txOptions, byte maxLength, byte[] testNodeMask);
		event SerialApiTestEventHandler SerialApiTestEvent;
	}

	public interface IController : IDevice
	{
		ControllerRoles NetworkRole { get; }
		byte SucNodeId { get; }
		List<IDeviceInfo> IncludedNodes { get; }
		CommandClassesStore CommandClassesStore { get; }
		RoleTypesStore RoleTypesStore { get; }
		event NodeStatusChangedEventHandler NodeStatusChanged;

		void GetNodes();
		void GetCapabilities();
		void GetControllerCapabilities();
		byte GetSUCNodeID();
		bool SetSucNodeId(byte nodeId, bool sucState, bool isSis);

		IDeviceInfo RequestNodeInfo(byte nodeId);
		/// <summary>Includes the next node waiting for inclusion; null when none answers.</summary>
		IDeviceInfo AddNodeToNetwork(bool isNetworkWide, bool isSecure);
		/// <summary>Excludes the node waiting for exclusion; returns its id, 0 when none answers.</summary>
		byte RemoveNodeFromNetwork();
		bool IsFailedNode(byte nodeId);
		bool RemoveFailedNode(byte nodeId);
		IDeviceInfo ReplaceFailedNode(byte nodeId);
		RequestNeighborUpdateStatuses RequestNodeNeighborUpdate(byte nodeId);
		byte[] GetRoutingInfo(byte nodeId);
		bool AssignReturnRoute(byte sourceNodeId, byte destinationNodeId);
		bool DeleteReturnRoute(byte sourceNodeId);
		byte[] GetReturnRoutes(byte nodeId);

		void SetDefault();
		bool SetLearnMode();
		bool RequestNetworkUpdate();
		IDeviceInfo CreateNewPrimary();
		IDeviceInfo ControllerChange();
	}

	public interface IDeviceInfo
	{
		byte Id { get; }
		string Type { get; set; }
		byte Generic { get; }
		byte Specific { get; }
		byte Capability { get; }
		byte Security { get; }
		byte Reserved { get; }
		RoleTypes RoleType { get; }
		bool IsListening { get; }
		bool IsVirtual { get; }
		bool IsCommandQueueOverrided { get; }
		bool CommandQueueOverrided { get; set; }
		byte[] SupportedCommandClasses { get; set; }
	}

	public class VersionInfo
	{
		public Libraries Library { get; set; }
		public string Version { get; set; }
		public override string ToString() { return Version; }
	}
}
