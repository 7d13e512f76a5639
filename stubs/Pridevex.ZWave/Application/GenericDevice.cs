// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Application): generic and specific device type definitions read by XmlDataManager.
using System.Collections.Generic;

namespace Pridevex.ZWave.Application
{
	public class GenericDevice
	{
		public byte KeyId { get; set; }
		public string Name { get; set; }
		public string Text { get; set; }
		public List<SpecificDevice> SpecificDevice { get; set; }

		public GenericDevice()
		{
			SpecificDevice = new List<SpecificDevice>();
		}
	}

	public class SpecificDevice
	{
		public byte KeyId { get; set; }
		public string Name { get; set; }
		public string Text { get; set; }
	}
}
