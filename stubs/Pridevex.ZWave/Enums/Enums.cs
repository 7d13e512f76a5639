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
		StaticController = 0x01,
		BasicController = 0x02,
		RoutingSlave = 0x06
	}

	/// <summary>Network role of a controller.</summary>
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

	/// <summary>
	/// Only the slave role types 0x05 to 0x07 are named here. Z-Wave Plus also defines controller
	/// roles 0x00 to 0x04, which a cast such as the one in RoleTypesStore.Query yields as unnamed
	/// values.
	/// </summary>
	public enum RoleTypes : byte
	{
		SLAVE_ALWAYS_ON = 0x05,
		REPORTING_SLAVE = 0x06,
		LISTENING_SLAVE = 0x07,
		None = 0xFF
	}

	[Flags]
	public enum TransmitOptions : byte
	{
		TRANSMIT_OPTION_NONE = 0x00,
		TRANSMIT_OPTION_ACK = 0x01,
		TRANSMIT_OPTION_LOW_POWER = 0x02,
		TRANSMIT_OPTION_AUTO_ROUTE = 0x04,
		TRANSMIT_OPTION_EXPLORE = 0x20
	}

	public enum TransmitStatuses : byte
	{
		TransmitOk = 0x00,
		CompleteNoAcknowledge = 0x01,
		/// <summary>The module did not acknowledge the serial frame (a UART error).</summary>
		TransmitCompleteNoAck = 0xFD,
		Unknown = 0xFF
	}

	public enum ActionStates
	{
		ActionNone,
		ActionCompleted,
		ActionFailed
	}

	public enum NodeStatuses
	{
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
		FUNC_ID_ZW_SEND_DATA = 0x13,
		FUNC_ID_ZW_SET_DEFAULT = 0x42,
		FUNC_ID_ZW_CREATE_NEW_PRIMARY = 0x4C,
		FUNC_ID_ZW_CONTROLLER_CHANGE = 0x4D,
		FUNC_ID_ZW_SET_LEARN_MODE = 0x50,
		FUNC_ID_ZW_REQUEST_NETWORK_UPDATE = 0x53,
		FUNC_ID_ZW_SET_SUC_NODE_ID = 0x54,
		FUNC_ID_ZW_SEND_DATA_META = 0x57
	}
}
