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
			TimeoutMs = timeoutMs;
		}

		public Delegate Action { get; private set; }
		public object[] Args { get; private set; }
		public string Message { get; private set; }
		public bool IsCancelable { get; private set; }
		public byte CommandId { get; private set; }
		public string ActionName { get; private set; }
		public int TimeoutMs { get; private set; }

		/// <summary>Runs the action with its arguments and returns its result.</summary>
		public object Execute()
		{
			return Action.DynamicInvoke(Args);
		}
	}
}
