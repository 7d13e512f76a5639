// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.SerialPortTransport): USB interfaces (the network file's ports marked usb="true").
using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortTransport
{
	public static class UsbPort
	{
		public static string[] GetPortNames()
		{
			return SimulatedHardware.GetUsbPortNames();
		}
	}
}
