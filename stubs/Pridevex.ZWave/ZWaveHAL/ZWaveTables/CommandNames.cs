// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.ZWaveTables): names of application commands for the log, looked up in the command-class definitions.
using System;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.ZWaveHAL.ZWaveTables
{
	public static class CommandNames
	{
		/// <summary>"BASIC_REPORT 63" for [0x20 0x03 0x63]; plain hex when the definitions do not know the command.</summary>
		public static string Describe(XmlDataManager xmlDataManager, byte[] command)
		{
			Command found = xmlDataManager != null && command.Length >= 2 ? xmlDataManager.FindCommand(command[0], command[1]) : null;
			if (found == null)
			{
				return Hex(command, 0);
			}
			return command.Length > 2 ? found.Name + " " + Hex(command, 2) : found.Name;
		}

		public static string Hex(byte[] data, int start)
		{
			return start < data.Length ? BitConverter.ToString(data, start).Replace('-', ' ') : "";
		}
	}
}
