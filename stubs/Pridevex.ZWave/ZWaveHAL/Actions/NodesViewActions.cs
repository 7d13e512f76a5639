// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.Actions): the Node view's actions (inclusion, exclusion, node info, failed nodes,
// wake-up interval, SUC/SIS, basic and switch-all on/off, toggle test) run against the controller.
using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
	public class NodesViewActions : ActionsHAL
	{
		/// <summary>Raised with the updated IDeviceInfo as sender.</summary>
		public event EventHandler ItemChanged;
		public event EventHandler<NodeEventArgs> NodeAdded;

		public IDeviceInfo AddNodeAction(IController controller)
		{
			return AddNodeAction(controller, false);
		}

		public IDeviceInfo AddNodeAction(IController controller, bool isSecure)
		{
			IDeviceInfo added = controller.AddNodeToNetwork(false, isSecure);
			if (added == null)
			{
				LogFailure("Add Node: no node answered.");
			}
			OnNodeAdded(added);
			return added;
		}

		/// <summary>One round of network-wide inclusion: the node that joined, or null after waiting about 500 ms when none did.</summary>
		public IDeviceInfo NetworkWideInclusionAction(IController controller)
		{
			IDeviceInfo added = controller.AddNodeToNetwork(true, false);
			if (added == null)
			{
				Thread.Sleep(500);
			}
			OnNodeAdded(added);
			return added;
		}

		private void OnNodeAdded(IDeviceInfo added)
		{
			if (added != null)
			{
				Log(string.Format("Node {0} included.", added.Id));
				EventHandler<NodeEventArgs> handler = NodeAdded;
				if (handler != null)
				{
					handler(this, new NodeEventArgs(added));
				}
			}
		}

		public byte RemoveNodeAction(IController controller)
		{
			byte removed = controller.RemoveNodeFromNetwork();
			LogResult(removed > 0, string.Format("Node {0} excluded.", removed), "Remove Node: no node answered.");
			return removed;
		}

		/// <summary>Requests the node information; the new info keeps the Type and queue override of the current one.</summary>
		public IDeviceInfo NodeInfoAction(IController controller, byte nodeId, IDeviceInfo current)
		{
			IDeviceInfo info = controller.RequestNodeInfo(nodeId);
			if (info == null)
			{
				LogFailure(string.Format("Node {0} did not answer the node information request.", nodeId));
				return null;
			}
			if (current != null)
			{
				info.Type = current.Type;
				info.CommandQueueOverrided = current.CommandQueueOverrided;
			}
			Log(string.Format("Node {0}: node information received, command classes {1}.", nodeId,
				info.SupportedCommandClasses != null ? ZWaveTables.CommandNames.Hex(info.SupportedCommandClasses, 0) : "none"));
			EventHandler handler = ItemChanged;
			if (handler != null)
			{
				handler(info, EventArgs.Empty);
			}
			return info;
		}

		public IDeviceInfo ReplaceFailedNodeAction(IController controller, byte nodeId)
		{
			IDeviceInfo replaced = controller.ReplaceFailedNode(nodeId);
			LogResult(replaced != null, string.Format("Failed Node {0} replaced.", nodeId), string.Format("Replace Failed Node {0} did not succeed.", nodeId));
			return replaced;
		}

		public bool IsFailedNodeAction(IController controller, byte nodeId)
		{
			bool failed = controller.IsFailedNode(nodeId);
			Log(string.Format("Node {0} is {1}failed.", nodeId, failed ? "" : "not "));
			return failed;
		}

		public bool RemoveFailedNodeAction(IController controller, byte nodeId)
		{
			return LogResult(controller.RemoveFailedNode(nodeId), string.Format("Failed Node {0} removed.", nodeId),
				string.Format("Remove Failed Node {0} did not succeed.", nodeId));
		}

		/// <summary>Sends WAKE_UP_INTERVAL_SET now to a reachable node (returns null); for a sleeping node returns the action for the caller to queue.</summary>
		public QueueAction SetWakeUpIntervalAction(IController controller, IDeviceInfo device, string message, int seconds)
		{
			byte[] data = new byte[] { (byte)CommandClasses.WAKE_UP, 0x04, (byte)(seconds >> 16), (byte)(seconds >> 8), (byte)seconds, controller.Id };
			if (IsReachable(device))
			{
				SendCommand(controller, device.Id, data, SubstituteModes.Off);
				return null;
			}
			return new QueueAction(new FunctionCaller<TransmitStatuses, IController, byte, byte[], SubstituteModes>(SendCommand),
				new object[] { controller, device.Id, data, SubstituteModes.OverrideCommandQueue }, message, true, (byte)FunctionIds.ApplicationCommand, "Set Wake Up Interval", 0);
		}

		/// <summary>Starts (start = true) or stops the BASIC SET on/off + BASIC GET toggle test.</summary>
		public void BasicGetAction(IController controller, IList<IDeviceInfo> nodes, bool start, int delay)
		{
			if (start)
			{
				CustomLoader.Instance.BasicGetToggleTestTask.Start(controller, nodes, delay);
				Log(string.Format("Toggle test started on {0} node(s).", nodes.Count));
			}
			else
			{
				CustomLoader.Instance.BasicGetToggleTestTask.Stop();
				Log("Toggle test stopped.");
			}
		}

		/// <summary>Makes the node the SUC (isSis = 0) or the SIS (isSis = 1).</summary>
		public void SetSucNodeId(IController controller, IDeviceInfo device, byte isSis)
		{
			string role = isSis == 1 ? "SIS" : "SUC";
			LogResult(controller.SetSucNodeId(device.Id, true, isSis == 1), string.Format("Node {0} set as {1}.", device.Id, role),
				string.Format("Set {0} on Node {1} did not succeed.", role, device.Id));
		}

		public void NopAction(IController controller, byte nodeId, string errorMessage)
		{
			if (SendCommand(controller, nodeId, new byte[] { 0x00 }, SubstituteModes.OverrideCommandQueue) != TransmitStatuses.TransmitOk)
			{
				LogFailure(errorMessage);
			}
		}

		/// <summary>SWITCH_ALL_ON / SWITCH_ALL_OFF to every node but the controller that supports SWITCH_ALL.</summary>
		public void SendSwitchOnOffAction(IController controller, IList<IDeviceInfo> nodes, bool on)
		{
			byte[] data = new byte[] { (byte)CommandClasses.SWITCH_ALL, (byte)(on ? 0x04 : 0x05) };
			foreach (IDeviceInfo node in new List<IDeviceInfo>(nodes))
			{
				if (node.Id != controller.Id && node.SupportedCommandClasses != null &&
					Array.IndexOf(node.SupportedCommandClasses, (byte)CommandClasses.SWITCH_ALL) > -1)
				{
					SendDataWrapper(controller, node, data, SubstituteModes.Off);
				}
			}
		}

		/// <summary>BASIC_SET 0xFF / 0x00 to each node (queued for sleeping ones).</summary>
		public void SendBasicSetOnOffAction(IController controller, IList<IDeviceInfo> nodes, bool on)
		{
			foreach (IDeviceInfo node in new List<IDeviceInfo>(nodes))
			{
				SendDataWrapper(controller, node, new byte[] { (byte)CommandClasses.BASIC, 0x01, (byte)(on ? 0xFF : 0x00) }, SubstituteModes.Off);
			}
		}
	}
}
