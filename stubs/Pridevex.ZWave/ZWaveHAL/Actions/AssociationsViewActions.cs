// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.Actions): the Associations view's actions (read a node's groups, create and remove
// associations) and the report they raise.
using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
	/// <summary>An association group of a node as the program shows it.</summary>
	public interface IAssociativeGroup
	{
		byte GroupId { get; }
		byte CurrentDeviceId { get; }
	}

	/// <summary>One ASSOCIATION_REPORT: the group and the node ids in it.</summary>
	public class AssociationReportData
	{
		public byte groupingIdentifier;
		public byte[] nodeid;
	}

	public class AssociationReportEventArgs : EventArgs
	{
		public AssociationReportEventArgs(AssociationReportData data)
		{
			Data = data;
		}

		public AssociationReportData Data { get; private set; }
	}

	public class AssociationsViewActions : ActionsHAL
	{
		private const byte ASSOCIATION_SET = 0x01;
		private const byte ASSOCIATION_GET = 0x02;
		private const byte ASSOCIATION_REPORT = 0x03;
		private const byte ASSOCIATION_REMOVE = 0x04;
		private const byte ASSOCIATION_GROUPINGS_GET = 0x05;
		private const byte ASSOCIATION_GROUPINGS_REPORT = 0x06;

		/// <summary>Raised for each group read from a node.</summary>
		public event EventHandler<AssociationReportEventArgs> AssociationReport;

		/// <summary>Reads the number of groups, then each group (queued for a sleeping node).</summary>
		public void RequestAssociationsAction(IController controller, IDeviceInfo device, string message)
		{
			if (QueueIfSleeping(device, new QueueAction(new ProcedureCaller<IController, byte>(ReadAssociations), new object[] { controller, device.Id },
				message, true, (byte)CommandClasses.Clear, "Get Associations", 0)))
			{
				return;
			}
			ReadAssociations(controller, device.Id);
		}

		/// <summary>ASSOCIATION_SET of target in the group (plus a return route source -> target when assignRoute), then re-reads the group.</summary>
		public void CreateAssociationAction(IController controller, IDeviceInfo source, IAssociativeGroup group, IDeviceInfo target, bool assignRoute, string message, string messageGroupings)
		{
			object[] args = new object[] { controller, source.Id, group.GroupId, target.Id, assignRoute };
			if (QueueIfSleeping(source, new QueueAction(new ProcedureCaller<IController, byte, byte, byte, bool>(CreateAssociation), args,
				message, true, (byte)CommandClasses.Clear, "Create Association", 0)))
			{
				return;
			}
			CreateAssociation(controller, source.Id, group.GroupId, target.Id, assignRoute);
		}

		/// <summary>ASSOCIATION_REMOVE of the group's current node (plus deleting the source's return routes when assignRoute), then re-reads the group.</summary>
		public void RemoveAssociationAction(IController controller, IDeviceInfo source, IAssociativeGroup group, bool assignRoute, string message, string messageGroupings)
		{
			object[] args = new object[] { controller, source.Id, group.GroupId, group.CurrentDeviceId, assignRoute };
			if (QueueIfSleeping(source, new QueueAction(new ProcedureCaller<IController, byte, byte, byte, bool>(RemoveAssociation), args,
				message, true, (byte)CommandClasses.Clear, "Remove Association", 0)))
			{
				return;
			}
			RemoveAssociation(controller, source.Id, group.GroupId, group.CurrentDeviceId, assignRoute);
		}

		private void ReadAssociations(IController controller, byte nodeId)
		{
			byte[] groupings = RequestData(controller, nodeId, new byte[] { (byte)CommandClasses.ASSOCIATION, ASSOCIATION_GROUPINGS_GET },
				(byte)CommandClasses.ASSOCIATION, ASSOCIATION_GROUPINGS_REPORT, ReportTimeoutMs);
			if (groupings != null && groupings.Length > 2)
			{
				for (int groupId = 1; groupId <= groupings[2]; groupId++)
				{
					ReadGroup(controller, nodeId, (byte)groupId);
				}
			}
		}

		private void CreateAssociation(IController controller, byte sourceId, byte groupId, byte targetId, bool assignRoute)
		{
			if (SendCommand(controller, sourceId, new byte[] { (byte)CommandClasses.ASSOCIATION, ASSOCIATION_SET, groupId, targetId }, SubstituteModes.OverrideCommandQueue) == TransmitStatuses.TransmitOk
				&& assignRoute)
			{
				LogResult(controller.AssignReturnRoute(sourceId, targetId), string.Format("Return route Node {0} -> Node {1} assigned.", sourceId, targetId),
					string.Format("Assign return route Node {0} -> Node {1} did not succeed.", sourceId, targetId));
			}
			ReadGroup(controller, sourceId, groupId);
		}

		private void RemoveAssociation(IController controller, byte sourceId, byte groupId, byte nodeId, bool assignRoute)
		{
			if (SendCommand(controller, sourceId, new byte[] { (byte)CommandClasses.ASSOCIATION, ASSOCIATION_REMOVE, groupId, nodeId }, SubstituteModes.OverrideCommandQueue) == TransmitStatuses.TransmitOk
				&& assignRoute)
			{
				LogResult(controller.DeleteReturnRoute(sourceId), string.Format("Return routes of Node {0} deleted.", sourceId),
					string.Format("Delete return routes of Node {0} did not succeed.", sourceId));
			}
			ReadGroup(controller, sourceId, groupId);
		}

		private void ReadGroup(IController controller, byte nodeId, byte groupId)
		{
			// ASSOCIATION_REPORT: group, max nodes supported, reports to follow, node ids
			byte[] report = RequestData(controller, nodeId, new byte[] { (byte)CommandClasses.ASSOCIATION, ASSOCIATION_GET, groupId },
				(byte)CommandClasses.ASSOCIATION, ASSOCIATION_REPORT, ReportTimeoutMs);
			if (report == null || report.Length < 5)
			{
				return;
			}
			AssociationReportData data = new AssociationReportData();
			data.groupingIdentifier = report[2];
			data.nodeid = new byte[report.Length - 5];
			Array.Copy(report, 5, data.nodeid, 0, data.nodeid.Length);
			EventHandler<AssociationReportEventArgs> handler = AssociationReport;
			if (handler != null)
			{
				handler(this, new AssociationReportEventArgs(data));
			}
		}
	}
}
