using Pridevex.Framework;
using Pridevex.Framework.Diagnostics;
using Pridevex.ZWave.Devices;

namespace Pridevex.PCController.Classes
{
	/// <summary>
	/// An item of the Settings port list: a serial port and, once detected, the controller on it.
	/// </summary>
	public class DeviceWrapper
	{
		#region Variables

		private readonly Win32PnPEntityClass mPort;
		private readonly IController mController;

		#endregion //Variables

		public DeviceWrapper(Win32PnPEntityClass port, IController controller)
		{
			mPort = port;
			mController = controller;
		}

		#region Properties

		public string DeviceID
		{
			get { return mPort.DeviceID; }
		}

		#endregion //Properties

		public override string ToString()
		{
			string text = mPort.Caption;
			if (mController != null && mController.Version != null)
			{
				text += string.Format(" [{0} {1}, Home Id: {2}]", mController.Version.Library, mController.Version, Tools.GetHex(mController.HomeId));
			}
			return text;
		}
	}
}
