// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Devices): a node's protocol information, bindable in a DataGridView.
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
	public class DeviceInfo : IDeviceInfo
	{
		public DeviceInfo()
		{
			RoleType = RoleTypes.None;
		}

		public byte Id { get; set; }
		public string Type { get; set; }
		public byte Generic { get; set; }
		public byte Specific { get; set; }
		public byte Capability { get; set; }
		public byte Security { get; set; }
		public byte Reserved { get; set; }
		public RoleTypes RoleType { get; set; }
		public bool IsListening { get; set; }
		public bool IsVirtual { get; set; }
		public bool IsCommandQueueOverrided { get { return CommandQueueOverrided; } }
		public bool CommandQueueOverrided { get; set; }
		public byte[] SupportedCommandClasses { get; set; }
	}
}
