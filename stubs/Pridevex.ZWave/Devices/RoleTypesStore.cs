// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Devices): Z-Wave Plus role types of the nodes, asked with ZWAVEPLUS_INFO GET.
using System.Collections.Generic;
using System.Linq;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
	public class RoleTypesStore
	{
		private readonly Controller mController;
		private readonly Dictionary<byte, RoleTypes> mRoles = new Dictionary<byte, RoleTypes>();

		internal RoleTypesStore(Controller controller)
		{
			mController = controller;
		}

		public void Load()
		{
			byte[] ids = mController.Read(m => m.Nodes.Keys.ToArray());
			lock (mRoles) mRoles.Clear();
			foreach (byte id in ids) Query(id);
		}

		/// <summary>Asks a Z-Wave Plus node for its role type and records it; other nodes get RoleTypes.None.</summary>
		internal RoleTypes Query(byte nodeId)
		{
			RoleTypes role = RoleTypes.None;
			if (mController.CommandClassesStore.IsSupported(nodeId, 0x5E))
			{
				List<byte[]> answers = new List<byte[]>();
				if (mController.Exchange(nodeId, new byte[] { 0x5E, 0x01 }, answers, new List<byte[]>()) == TransmitStatuses.TransmitOk)
					foreach (byte[] answer in answers)
						if (answer.Length > 3 && answer[0] == 0x5E && answer[1] == 0x02) role = (RoleTypes)answer[3];
			}
			lock (mRoles) mRoles[nodeId] = role;
			foreach (DeviceInfo device in mController.IncludedNodes.OfType<DeviceInfo>().Where(d => d.Id == nodeId))
				device.RoleType = role;
			return role;
		}

		internal RoleTypes Get(byte nodeId)
		{
			RoleTypes role;
			lock (mRoles) return mRoles.TryGetValue(nodeId, out role) ? role : RoleTypes.None;
		}
	}
}
