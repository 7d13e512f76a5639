// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): the HAL's action ids and the command classes it speaks.
namespace Pridevex.ZWave.ZWaveHAL
{
	/// <summary>Ids of the HAL's actions (the serial-API function each one drives).</summary>
	public enum FunctionIds : byte
	{
		ApplicationCommand = 0x13,
		ControllerAdd = 0x4A,
		ControllerRemove = 0x4B,
		ControllerSetSucNodeId = 0x54,
		ApplicationNodeInfo = 0x60
	}

	/// <summary>Command classes the HAL sends and receives; Clear (0) is the id of actions bound to no command.</summary>
	public enum CommandClasses : byte
	{
		Clear = 0x00,
		BASIC = 0x20,
		SWITCH_ALL = 0x27,
		CRC_16_ENCAP = 0x56,
		FIRMWARE_UPDATE_MD = 0x7A,
		WAKE_UP = 0x84,
		ASSOCIATION = 0x85
	}
}
