// Stand-in for the maker's Z-Wave library (Pridevex.ZWave): serial API definitions.
namespace Pridevex.ZWave
{
	public static class ZWaveDefinitions
	{
		public const byte FUNC_ID_ZW_SERIAL_API_TEST = 0x95;
	}
}
