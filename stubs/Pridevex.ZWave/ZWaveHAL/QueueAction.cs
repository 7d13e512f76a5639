// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): an action kept in the command queue of a sleeping node.
using System;

namespace Pridevex.ZWave.ZWaveHAL
{
	public class QueueAction
	{
		public QueueAction(Delegate action, object[] args, string message, bool isCancelable, byte commandId, string actionName, int timeoutMs)
		{
			Action = action;
			Args = args;
			Message = message;
			IsCancelable = isCancelable;
			CommandId = commandId;
			ActionName = actionName;
		}

		public Delegate Action { get; private set; }
		public object[] Args { get; private set; }
		public string Message { get; private set; }
		public bool IsCancelable { get; private set; }
		public byte CommandId { get; private set; }
		public string ActionName { get; private set; }
	}
}
