/*
 * Wraps one device as an entry in a route list; the device is fixed at construction and is not
 * checked for null.
 */
using Pridevex.ZWave.Devices;

namespace Pridevex.PCController.Models
{
	public class RouteItem
	{
		#region Variables

		private IDeviceInfo mDevice;

		#endregion //Variables

		public RouteItem(IDeviceInfo device)
		{
			mDevice = device;
		}

		#region Properties

		public IDeviceInfo Device
		{
			get { return this.mDevice; }
		}

		#endregion //Properties
	}
}
