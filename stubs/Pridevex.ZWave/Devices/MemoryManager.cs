// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Devices): the controller module's memory (ids and NVM).
using System;

namespace Pridevex.ZWave.Devices
{
	public class MemoryManager
	{
		private readonly Controller mController;

		internal MemoryManager(Controller controller)
		{
			mController = controller;
		}

		/// <summary>Reads home id and node id from the module into the controller.</summary>
		public void GetId()
		{
			mController.Do(m =>
			{
				mController.HomeId = (byte[])m.HomeId.Clone();
				mController.Id = m.NodeId;
			});
		}

		public byte[] ReadBuffer(ushort offset, ushort length)
		{
			return mController.Read(m =>
			{
				byte[] buffer = new byte[Math.Min(length, m.Nvm.Length - offset)];
				Array.Copy(m.Nvm, offset, buffer, 0, buffer.Length);
				return buffer;
			});
		}

		public void WriteBuffer(ushort offset, byte[] data)
		{
			mController.Do(m => Array.Copy(data, 0, m.Nvm, offset, Math.Min(data.Length, m.Nvm.Length - offset)));
		}
	}
}
