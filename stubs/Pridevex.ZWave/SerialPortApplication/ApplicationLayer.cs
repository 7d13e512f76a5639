// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.SerialPortApplication): creates controllers on the serial API.
using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication
{
	public class ApplicationLayer
	{
		public IController CreateController()
		{
			return new Controller();
		}
	}
}
