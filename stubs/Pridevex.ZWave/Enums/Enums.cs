// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Enums): the enumerations its callers use.
using System;

namespace Pridevex.ZWave.Enums
{
	public enum ConnectionStatuses
	{
		Closed,
		Opened,
		OpenedError,
		Connected
	}

	public enum Libraries : byte
	{
		NoLibrary = 0x00,
		StaticController = 0x01,
		BasicController = 0x02,
		Slave = 0x03,
		EnhancedSlave = 0x04,
		InstallerController = 0x05,
		RoutingSlave = 0x06,
		BridgeController = 0x07
	}

	/// <summary>Network role of a controller; NetworkRoles is the same type (NodeFormActions names it so).</summary>
	[Flags]
	public enum ControllerRoles : byte
	{
		NONE = 0x00,
		Secondary = 0x01,
		OnOtherNetwork = 0x02,
		NodeIdServerPresent = 0x04,
		RealPrimary = 0x08,
		SUC = 0x10,
		SIS = 0x20
	}

	/// <summary>Z-Wave Plus role types; the Remote_Switch_* names are the same values under the names CommonActions uses.</summary>
	public enum RoleTypes : byte
	{
		CONTROLLER_CENTRAL_STATIC = 0x00,
		CONTROLLER_SUB_STATIC = 0x01,
		CONTROLLER_PORTABLE = 0x02,
		CONTROLLER_PORTABLE_REPORTING = 0x03,
		SLAVE_PORTABLE = 0x04,
		SLAVE_ALWAYS_ON = 0x05,
		REPORTING_SLAVE = 0x06,
		LISTENING_SLAVE = 0x07,
		Remote_Switch_AOS = SLAVE_ALWAYS_ON,
		Remote_Switch_RS = REPORTING_SLAVE,
		Remote_Switch_LS = LISTENING_SLAVE,
		None = 0xFF
	}

	[Flags]
	public enum TransmitOptions : byte
	{
		TRANSMIT_OPTION_NONE = 0x00,
		TRANSMIT_OPTION_ACK = 0x01,
		TRANSMIT_OPTION_LOW_POWER = 0x02,
		TRANSMIT_OPTION_AUTO_ROUTE = 0x04,
		TRANSMIT_OPTION_NO_ROUTE = 0x10,
		TRANSMIT_OPTION_EXPLORE = 0x20
	}

	public enum TransmitStatuses : byte
	{
		CompleteOk = 0x00,
		TransmitOk = CompleteOk,
		CompleteNoAcknowledge = 0x01,
		CompleteFail = 0x02,
		RoutingNotIdle = 0x03,
		CompleteNoRoute = 0x04,
		/// <summary>The module did not acknowledge the serial frame (a UART error).</summary>
		TransmitCompleteNoAck = 0xFD,
		ResMissing = 0xFE,
		Unknown = 0xFF
	}

	public enum ActionStates
	{
		ActionNone,
		ActionRunning,
		ActionCompleted,
		ActionFailed,
		ActionExpired,
		ActionCancelled
	}

	public enum NodeStatuses
	{
		Unknown,
		Learned,
		Ok,
		Failed,
		Moved,
		Deleted,
		Dead
	}

	public enum RequestNeighborUpdateStatuses : byte
	{
		Started = 0x21,
		Done = 0x22,
		Failed = 0x23
	}

	public enum SubstituteModes
	{
		Off,
		OverrideCommandQueue
	}

	/// <summary>Serial API function ids (FUNC_ID_*).</summary>
	public enum FunctionIDs : byte
	{
		FUNC_ID_SERIAL_API_GET_INIT_DATA = 0x02,
		FUNC_ID_APPLICATION_COMMAND_HANDLER = 0x04,
		FUNC_ID_ZW_GET_CONTROLLER_CAPABILITIES = 0x05,
		FUNC_ID_SERIAL_API_GET_CAPABILITIES = 0x07,
		FUNC_ID_ZW_SEND_DATA = 0x13,
		FUNC_ID_ZW_GET_VERSION = 0x15,
		FUNC_ID_ZW_MEMORY_GET_ID = 0x20,
		FUNC_ID_ZW_SET_DEFAULT = 0x42,
		FUNC_ID_ZW_ASSIGN_RETURN_ROUTE = 0x46,
		FUNC_ID_ZW_DELETE_RETURN_ROUTE = 0x47,
		FUNC_ID_ZW_REQUEST_NODE_NEIGHBOR_UPDATE = 0x48,
		FUNC_ID_ZW_ADD_NODE_TO_NETWORK = 0x4A,
		FUNC_ID_ZW_REMOVE_NODE_FROM_NETWORK = 0x4B,
		FUNC_ID_ZW_CREATE_NEW_PRIMARY = 0x4C,
		FUNC_ID_ZW_CONTROLLER_CHANGE = 0x4D,
		FUNC_ID_ZW_SET_LEARN_MODE = 0x50,
		FUNC_ID_ZW_REQUEST_NETWORK_UPDATE = 0x53,
		FUNC_ID_ZW_SET_SUC_NODE_ID = 0x54,
		FUNC_ID_ZW_GET_SUC_NODE_ID = 0x56,
		FUNC_ID_ZW_SEND_DATA_META = 0x57,
		FUNC_ID_ZW_REQUEST_NODE_INFO = 0x60,
		FUNC_ID_ZW_REMOVE_FAILED_NODE_ID = 0x61,
		FUNC_ID_ZW_IS_FAILED_NODE_ID = 0x62,
		FUNC_ID_ZW_REPLACE_FAILED_NODE = 0x63,
		FUNC_ID_GET_ROUTING_TABLE_LINE = 0x80,
		FUNC_ID_ZW_SERIAL_API_TEST = 0x95
	}
}
