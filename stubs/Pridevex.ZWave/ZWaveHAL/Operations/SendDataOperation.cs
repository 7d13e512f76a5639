// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.Operations): one SendData to a node, run by CustomLoader.Execute.
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL.ZWaveTables;

namespace Pridevex.ZWave.ZWaveHAL.Operations
{
	public class SendDataOperation
	{
		private readonly LogManager mLogManager;

		public SendDataOperation(LogManager logManager, byte nodeId, byte[] data, TransmitOptions txOptions)
		{
			mLogManager = logManager;
			NodeId = nodeId;
			Data = data;
			TxOptions = txOptions;
			TxStatus = TransmitStatuses.Unknown;
		}

		public byte NodeId { get; private set; }
		public byte[] Data { get; private set; }
		public TransmitOptions TxOptions { get; private set; }
		public int TimeoutMs { get; set; }
		/// <summary>The transmit status, set once the operation ran.</summary>
		public TransmitStatuses TxStatus { get; private set; }

		internal ActionResult Execute(IController controller)
		{
			TxStatus = controller != null ? controller.SendData(NodeId, Data, TxOptions) : TransmitStatuses.Unknown;
			if (TxStatus != TransmitStatuses.TransmitOk && mLogManager != null)
			{
				mLogManager.LogOperationFailure(string.Format("Send data to Node {0} ({1}): {2}", NodeId, CommandNames.Hex(Data, 0), TxStatus));
			}
			return new ActionResult(TxStatus == TransmitStatuses.TransmitOk ? ActionStates.ActionCompleted : ActionStates.ActionFailed);
		}
	}
}
