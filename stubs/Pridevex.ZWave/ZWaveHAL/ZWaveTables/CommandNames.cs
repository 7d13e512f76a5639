// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.ZWaveTables): names of application commands for the log, looked up in the command-class definitions.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.ZWaveHAL.ZWaveTables
{
	public static class CommandNames
	{
		/// <summary>"BASIC_REPORT 63" for [0x20 0x03 0x63]; plain hex when the definitions do not know the command.</summary>
		public static string Describe(XmlDataManager xmlDataManager, byte[] command)
		{
			string name = null;
			if (xmlDataManager != null && command.Length >= 2)
			{
				List<CommandClass> versions = xmlDataManager.FindCommandClasses(command[0]);
				for (int i = versions.Count - 1; i >= 0 && name == null; i--)
				{
					Command found = versions[i].Command.Find(delegate(Command c) { return c.KeyId == command[1]; });
					if (found != null)
					{
						name = found.Name;
					}
				}
			}
			if (name == null)
			{
				return Hex(command, 0);
			}
			return command.Length > 2 ? name + " " + Hex(command, 2) : name;
		}

		public static string Hex(byte[] data, int start)
		{
			return start < data.Length ? BitConverter.ToString(data, start).Replace('-', ' ') : "";
		}
	}
}
