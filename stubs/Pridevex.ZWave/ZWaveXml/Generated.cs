// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.ZWaveXml.Generated): the generated command class types the program uses.
namespace Pridevex.ZWave.ZWaveXml.Generated
{
	public class COMMAND_CLASS_BASIC
	{
		public const byte ID = 0x20;

		public class BASIC_SET
		{
			public const byte ID = 0x01;
			public byte value;

			/// <summary>The frame [COMMAND_CLASS_BASIC, BASIC_SET, value].</summary>
			public static implicit operator byte[](BASIC_SET command)
			{
				return new byte[] { COMMAND_CLASS_BASIC.ID, ID, command.value };
			}
		}
	}

	public class COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2
	{
		public const byte ID = 0x7A;
	}
}
