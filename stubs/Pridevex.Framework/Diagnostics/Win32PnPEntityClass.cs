// Stand-in for the maker's framework library (Pridevex.Framework.Diagnostics), which cannot be had here: one serial
// port device (Win32_PnPEntity): its id (the port name) and the caption shown to the user.
namespace Pridevex.Framework.Diagnostics
{
	public class Win32PnPEntityClass
	{
		private string mDeviceID;
		private string mCaption;

		public string DeviceID
		{
			get { return mDeviceID; }
			set { mDeviceID = value; }
		}

		public string Caption
		{
			get { return mCaption; }
			set { mCaption = value; }
		}
	}
}
