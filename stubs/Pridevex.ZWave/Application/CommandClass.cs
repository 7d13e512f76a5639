// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Application): command class, command and parameter definitions read by XmlDataManager.
using System.Collections.Generic;

namespace Pridevex.ZWave.Application
{
	public class CommandClass
	{
		public byte KeyId { get; set; }
		public string Name { get; set; }
		public string Text { get; set; }
		public byte Version { get; set; }
		public List<Command> Command { get; set; }

		public CommandClass()
		{
			Command = new List<Command>();
		}

		public override string ToString()
		{
			return Version > 1 ? Name + "_V" + Version : Name;
		}
	}

	public class Command
	{
		public byte KeyId { get; set; }
		public string Name { get; set; }
		public string Text { get; set; }
		public List<Param> Param { get; set; }

		public Command()
		{
			Param = new List<Param>();
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// BYTE and WORD are numbers of Size bytes (most significant first), BITMASK a byte of flags (Defines are the masks),
	/// ARRAY and VARIANT plain bytes, GENERIC_DEVICE / SPECIFIC_DEVICE a device type byte, CMD_CLASS_LIST a list of command class ids.
	/// </summary>
	public enum ParamTypes
	{
		BYTE,
		WORD,
		BITMASK,
		ARRAY,
		VARIANT,
		GENERIC_DEVICE,
		SPECIFIC_DEVICE,
		CMD_CLASS_LIST
	}

	public class Param
	{
		public byte Key { get; set; }
		public string Name { get; set; }
		public string Text { get; set; }
		public ParamTypes Type { get; set; }
		/// <summary>Number of bytes; 0: the rest of the payload (less the fixed-size parameters after it).</summary>
		public byte Size { get; set; }
		public string GroupName { get; set; }
		public List<Define> Defines { get; set; }

		public Param()
		{
			Defines = new List<Define>();
		}
	}

	/// <summary>A named value of a parameter (the flag mask for a BITMASK).</summary>
	public class Define
	{
		public byte KeyId { get; set; }
		public string Name { get; set; }
	}
}
