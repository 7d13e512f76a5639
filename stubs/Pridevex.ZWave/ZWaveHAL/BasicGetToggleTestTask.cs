// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): the basic toggle test: BASIC SET on / off and BASIC GET to the chosen nodes
// on a background thread, every delay ms, until stopped.
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.ZWaveHAL
{
	/// <summary>
	/// Start stops any running test, copies the nodes and starts a background thread; each round
	/// sends the copied nodes BASIC SET, alternating on and off, then BASIC GET, and waits delayMs
	/// until Stop signals.
	/// </summary>
	public class BasicGetToggleTestTask
	{
		private readonly ActionsHAL mActionsHAL;
		private readonly List<IDeviceInfo> mNodes = new List<IDeviceInfo>();
		private ManualResetEvent mStopSignal;

		internal BasicGetToggleTestTask(ActionsHAL actionsHAL)
		{
			mActionsHAL = actionsHAL;
		}

		/// <summary>True while the test runs.</summary>
		public bool IsOpen
		{
			get { return mStopSignal != null; }
		}

		public void Start(IController controller, IList<IDeviceInfo> nodes, int delayMs)
		{
			Stop();
			lock (mNodes)
			{
				mNodes.Clear();
				mNodes.AddRange(nodes);
			}
			ManualResetEvent stopSignal = new ManualResetEvent(false);
			mStopSignal = stopSignal;
			Thread thread = new Thread(delegate() { Run(controller, delayMs, stopSignal); });
			thread.IsBackground = true;
			thread.Name = "Basic toggle test";
			thread.Start();
		}

		public void Stop()
		{
			ManualResetEvent stopSignal = mStopSignal;
			mStopSignal = null;
			if (stopSignal != null)
			{
				stopSignal.Set();
			}
		}

		public void RemoveNode(byte nodeId)
		{
			lock (mNodes)
			{
				mNodes.RemoveAll(delegate(IDeviceInfo node) { return node.Id == nodeId; });
			}
		}

		private void Run(IController controller, int delayMs, ManualResetEvent stopSignal)
		{
			bool isOn = true;
			while (!stopSignal.WaitOne(0))
			{
				IDeviceInfo[] nodes;
				lock (mNodes)
				{
					nodes = mNodes.ToArray();
				}
				foreach (IDeviceInfo node in nodes)
				{
					if (stopSignal.WaitOne(0))
					{
						return;
					}
					mActionsHAL.SendCommand(controller, node.Id, new byte[] { (byte)CommandClasses.BASIC, 0x01, (byte)(isOn ? 0xFF : 0x00) }, SubstituteModes.OverrideCommandQueue);
					mActionsHAL.RequestData(controller, node.Id, new byte[] { (byte)CommandClasses.BASIC, 0x02 }, (byte)CommandClasses.BASIC, 0x03, 3000);
				}
				isOn = !isOn;
				stopSignal.WaitOne(delayMs);
			}
		}
	}
}
