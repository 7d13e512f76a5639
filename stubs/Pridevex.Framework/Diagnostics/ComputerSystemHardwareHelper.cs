// Stand-in for the maker's framework library (Pridevex.Framework.Diagnostics), which cannot be had here: the original
// asks WMI for Win32_PnPEntity serial ports; here the ports are those the simulated Z-Wave hardware offers.
using System.Collections.Generic;
using Pridevex.ZWave.Devices;

namespace Pridevex.Framework.Diagnostics
{
	public static class ComputerSystemHardwareHelper
	{
		public static List<Win32PnPEntityClass> GetWin32PnPEntityClassSerialPortDevices()
		{
			List<Win32PnPEntityClass> result = new List<Win32PnPEntityClass>();
			foreach (string portName in SimulatedHardware.GetPortNames())
			{
				Win32PnPEntityClass port = new Win32PnPEntityClass();
				port.DeviceID = portName;
				port.Caption = string.Format("Simulated Serial Port ({0})", portName);
				result.Add(port);
			}
			return result;
		}
	}
}
