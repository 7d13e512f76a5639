// Stand-in for the maker's Z-Wave library (Pridevex.ZWave): the entry point that holds the serial application layer.
using Pridevex.ZWave.SerialPortApplication;

namespace Pridevex.ZWave
{
	public class ZWaveManager
	{
		public ZWaveManager()
		{
			ApplicationLayer = new ApplicationLayer();
		}

		public ApplicationLayer ApplicationLayer { get; private set; }
	}
}
