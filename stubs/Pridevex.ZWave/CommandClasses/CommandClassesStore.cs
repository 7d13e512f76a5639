// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.CommandClasses): the command classes each node supports, from its node info.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Simulation;

namespace Pridevex.ZWave.CommandClasses
{
	public class CommandClassesStore
	{
		private readonly Controller mController;
		private readonly Dictionary<byte, byte[]> mClasses = new Dictionary<byte, byte[]>();

		internal CommandClassesStore(Controller controller)
		{
			mController = controller;
		}

		/// <summary>Reads the node info the controller holds for each included node.</summary>
		public void Load()
		{
			Dictionary<byte, byte[]> classes = mController.Read(m =>
			{
				Dictionary<byte, byte[]> read = new Dictionary<byte, byte[]>();
				foreach (SimNode node in m.Nodes.Values) read[node.Id] = (byte[])node.Classes.Clone();
				return read;
			});
			lock (mClasses)
			{
				mClasses.Clear();
				foreach (KeyValuePair<byte, byte[]> pair in classes) mClasses[pair.Key] = pair.Value;
			}
			foreach (IDeviceInfo device in mController.IncludedNodes)
				device.SupportedCommandClasses = Get(device.Id);
		}

		public bool IsSupported(byte nodeId, byte commandClassKey)
		{
			byte[] classes = Get(nodeId);
			return classes != null && Array.IndexOf(classes, commandClassKey) >= 0;
		}

		internal byte[] Get(byte nodeId)
		{
			byte[] classes;
			lock (mClasses) return mClasses.TryGetValue(nodeId, out classes) ? classes : null;
		}

		/// <summary>Records a node's classes (null forgets the node).</summary>
		internal void Set(byte nodeId, byte[] classes)
		{
			lock (mClasses)
			{
				if (classes == null) mClasses.Remove(nodeId);
				else mClasses[nodeId] = classes;
			}
		}
	}
}
