// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): base of the view actions: sending to nodes, handing sends for sleeping nodes
// to the program's command queue, and matching the nodes' reports to the requests waiting for them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Simulation;
using Pridevex.ZWave.ZWaveHAL.ZWaveTables;

namespace Pridevex.ZWave.ZWaveHAL
{
	public class ActionsHAL
	{
		public delegate void AddQueueCommandDelegate(byte nodeId, QueueAction action);
		public delegate void ExecuteQueueCommandDelegate(byte nodeId);

		protected const int ReportTimeoutMs = 5000;

		private static readonly List<FrameListener> sListeners = new List<FrameListener>();
		private static readonly List<IController> sAttachedControllers = new List<IController>();

		private LogManager mLogManager;
		private XmlDataManager mXmlDataManager;

		/// <summary>Application commands from nodes that no request of any ActionsHAL waits for (CustomLoader handles them).</summary>
		internal static event ApplicationCommandHandler UnclaimedCommandReceived;

		public AddQueueCommandDelegate AddQueueCommandCallback { get; set; }
		/// <summary>Called when a node sends WAKE_UP_NOTIFICATION: the program runs the node's queued actions.</summary>
		public ExecuteQueueCommandDelegate ExecuteQueueCommandCallback { get; set; }

		/// <summary>Transmit options of every send.</summary>
		protected virtual TransmitOptions TxOptions
		{
			get { return TransmitOptions.TRANSMIT_OPTION_ACK | TransmitOptions.TRANSMIT_OPTION_AUTO_ROUTE; }
		}

		public void Initialize(LogManager logManager, ExceptionManager exceptionManager, XmlDataManager xmlDataManager)
		{
			mLogManager = logManager;
			mXmlDataManager = xmlDataManager;
		}

		#region Sending

		/// <summary>
		/// Sends now to a listening, queue-overridden or FLiRS node (or with OverrideCommandQueue) and returns whether it was acknowledged;
		/// for a sleeping node hands the send to the command queue and returns false.
		/// </summary>
		public bool SendDataWrapper(IController controller, IDeviceInfo device, byte[] data, SubstituteModes substituteMode)
		{
			if (substituteMode == SubstituteModes.OverrideCommandQueue || IsReachable(device))
			{
				return SendCommand(controller, device.Id, data, substituteMode) == TransmitStatuses.TransmitOk;
			}
			Enqueue(device.Id, new QueueAction(new FunctionCaller<bool, IController, IDeviceInfo, byte[], SubstituteModes>(SendDataWrapper),
				new object[] { controller, device, data, SubstituteModes.OverrideCommandQueue }, "Send Data", true, (byte)FunctionIds.ApplicationCommand, "Send Data", 0));
			return false;
		}

		/// <summary>Sends the command to the node now, logging it and its transmit status.</summary>
		public TransmitStatuses SendCommand(IController controller, byte nodeId, byte[] data, SubstituteModes substituteMode)
		{
			Log(string.Format("Send data to Node {0}: {1}", nodeId, CommandNames.Hex(data, 0)));
			return LogTransmitStatus(nodeId, controller.SendData(nodeId, data, TxOptions));
		}

		/// <summary>Sends a GET and returns the node's matching report; null when the GET is not acknowledged or no report comes in time.</summary>
		public byte[] RequestData(IController controller, byte nodeId, byte[] request, byte reportCommandClass, byte reportCommand, int timeoutMs)
		{
			using (FrameListener listener = Listen(controller, nodeId, delegate(byte[] f) { return f.Length >= 2 && f[0] == reportCommandClass && f[1] == reportCommand; }))
			{
				if (SendCommand(controller, nodeId, request, SubstituteModes.OverrideCommandQueue) != TransmitStatuses.TransmitOk)
				{
					return null;
				}
				byte[] report;
				if (listener.Frames.TryTake(out report, timeoutMs))
				{
					return report;
				}
				LogFailure(string.Format("Node {0} did not answer {1} within {2} ms.", nodeId, CommandNames.Describe(mXmlDataManager, request), timeoutMs));
				return null;
			}
		}

		/// <summary>CRC-16/CCITT (polynomial 0x1021, initial value 0x1D0F), the Z-Wave CRC.</summary>
		public short CalcCrc16(List<byte> data)
		{
			return (short)Crc16.Compute(data.ToArray(), 0, data.Count);
		}

		/// <summary>Appends the frame's CRC-16, most significant byte first.</summary>
		protected void AddCrc16(List<byte> frame)
		{
			short crc = CalcCrc16(frame);
			frame.Add((byte)(crc >> 8));
			frame.Add((byte)crc);
		}

		protected TransmitStatuses LogTransmitStatus(byte nodeId, TransmitStatuses status)
		{
			LogResult(status == TransmitStatuses.TransmitOk, string.Format("Node {0}: transmit complete OK.", nodeId),
				string.Format("Node {0}: transmit failed ({1}).", nodeId, status));
			return status;
		}

		/// <summary>Logs the message when done, else the failure; returns done.</summary>
		protected bool LogResult(bool done, string message, string failure)
		{
			if (done)
			{
				Log(message);
			}
			else
			{
				LogFailure(failure);
			}
			return done;
		}

		/// <summary>A listening node, one whose queue is overridden, or a FLiRS node (Security 0x20 / 0x40) is reachable now.</summary>
		protected static bool IsReachable(IDeviceInfo device)
		{
			return device.IsListening || device.IsCommandQueueOverrided || (device.Security & 0x20) != 0 || (device.Security & 0x40) != 0;
		}

		/// <summary>Queues the action when the node sleeps; returns true when queued (the caller then stops).</summary>
		protected bool QueueIfSleeping(IDeviceInfo device, QueueAction action)
		{
			if (IsReachable(device))
			{
				return false;
			}
			Enqueue(device.Id, action);
			return true;
		}

		protected void Enqueue(byte nodeId, QueueAction action)
		{
			// Every view's callback is the program's one command queue; a view that set none (firmware) uses the node view's.
			AddQueueCommandDelegate callback = AddQueueCommandCallback ?? CustomLoader.NodesViewActions.AddQueueCommandCallback;
			if (callback == null)
			{
				LogFailure(string.Format("{0} for Node {1} dropped: no command queue.", action.ActionName, nodeId));
				return;
			}
			callback(nodeId, action);
			Log(string.Format("{0} added to command queue for Node {1}.", action.ActionName, nodeId));
		}

		protected void Log(string message)
		{
			if (mLogManager != null)
			{
				mLogManager.LogMessage(message);
			}
		}

		protected void LogFailure(string message)
		{
			if (mLogManager != null)
			{
				mLogManager.LogOperationFailure(message);
			}
		}

		#endregion

		#region Incoming application commands

		/// <summary>Frames from one node that a running action waits for; dispose to stop listening.</summary>
		protected sealed class FrameListener : IDisposable
		{
			internal FrameListener(ActionsHAL owner, byte nodeId, Predicate<byte[]> accepts)
			{
				Owner = owner;
				NodeId = nodeId;
				Accepts = accepts;
				Frames = new BlockingCollection<byte[]>();
			}

			internal ActionsHAL Owner { get; private set; }
			internal byte NodeId { get; private set; }
			internal Predicate<byte[]> Accepts { get; private set; }
			public BlockingCollection<byte[]> Frames { get; private set; }

			public void Dispose()
			{
				lock (sListeners)
				{
					sListeners.Remove(this);
				}
			}
		}

		/// <summary>Starts collecting the frames of the node that the predicate accepts (before sending the request they answer).</summary>
		protected FrameListener Listen(IController controller, byte nodeId, Predicate<byte[]> accepts)
		{
			Attach(controller);
			FrameListener listener = new FrameListener(this, nodeId, accepts);
			lock (sListeners)
			{
				sListeners.Add(listener);
			}
			return listener;
		}

		internal static void Attach(IController controller)
		{
			lock (sAttachedControllers)
			{
				if (!sAttachedControllers.Contains(controller))
				{
					sAttachedControllers.Add(controller);
					controller.ApplicationCommandReceived += OnApplicationCommandReceived;
				}
			}
		}

		internal static void Detach(IController controller)
		{
			lock (sAttachedControllers)
			{
				if (sAttachedControllers.Remove(controller))
				{
					controller.ApplicationCommandReceived -= OnApplicationCommandReceived;
				}
			}
		}

		private static void OnApplicationCommandReceived(byte sourceNodeId, byte[] command)
		{
			FrameListener listener;
			lock (sListeners)
			{
				listener = sListeners.Find(delegate(FrameListener l) { return l.NodeId == sourceNodeId && l.Accepts(command); });
			}
			if (listener != null)
			{
				listener.Owner.LogReport(sourceNodeId, command);
				listener.Frames.Add(command);
				return;
			}
			ApplicationCommandHandler handler = UnclaimedCommandReceived;
			if (handler != null)
			{
				handler(sourceNodeId, command);
			}
		}

		internal void LogReport(byte sourceNodeId, byte[] command)
		{
			Log(string.Format("Node {0}: {1}", sourceNodeId, CommandNames.Describe(mXmlDataManager, command)));
		}

		#endregion
	}
}
