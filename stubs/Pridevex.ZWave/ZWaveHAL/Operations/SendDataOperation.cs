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
		private readonly byte mNodeId;
		private readonly byte[] mData;
		private readonly TransmitOptions mTxOptions;

		public SendDataOperation(LogManager logManager, byte nodeId, byte[] data, TransmitOptions txOptions)
		{
			mLogManager = logManager;
			mNodeId = nodeId;
			mData = data;
			mTxOptions = txOptions;
			TxStatus = TransmitStatuses.Unknown;
		}

		public int TimeoutMs { get; set; }
		/// <summary>The transmit status, set once the operation ran.</summary>
		public TransmitStatuses TxStatus { get; private set; }

		internal ActionResult Execute(IController controller)
		{
			TxStatus = controller != null ? controller.SendData(mNodeId, mData, mTxOptions) : TransmitStatuses.Unknown;
			if (TxStatus != TransmitStatuses.TransmitOk && mLogManager != null)
			{
				mLogManager.LogOperationFailure(string.Format("Send data to Node {0} ({1}): {2}", mNodeId, CommandNames.Hex(mData, 0), TxStatus));
			}
			return new ActionResult(TxStatus == TransmitStatuses.TransmitOk ? ActionStates.ActionCompleted : ActionStates.ActionFailed);
		}
	}
}
