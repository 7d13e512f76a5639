// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.Actions): the Command Class view's send modes and its Send Meta / Send CRC16 actions.
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL.ZWaveTables;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
	public class CommandClassViewActions : ActionsHAL
	{
		/// <summary>0: SendData (ACK, auto route); 1: SendData with explore frames (ACK, auto route, explore).</summary>
		public int SendMode { get; set; }

		protected override TransmitOptions TxOptions
		{
			get { return SendMode == 1 ? base.TxOptions | TransmitOptions.TRANSMIT_OPTION_EXPLORE : base.TxOptions; }
		}

		public bool HasSendModeControls()
		{
			return true;
		}

		public TransmitStatuses SendMetaCommand(IController controller, IDeviceInfo device, byte[] data)
		{
			Log(string.Format("Send meta data to Node {0}: {1}", device.Id, CommandNames.Hex(data, 0)));
			return LogTransmitStatus(device.Id, controller.SendData(device.Id, data, TxOptions));
		}

		/// <summary>Sends the command in CRC_16_ENCAP: 0x56 0x01 data CRC-16 (over 0x56 0x01 data, most significant byte first).</summary>
		public TransmitStatuses SendCRC16Command(IController controller, IDeviceInfo device, byte[] data)
		{
			List<byte> frame = new List<byte>();
			frame.Add((byte)CommandClasses.CRC_16_ENCAP);
			frame.Add(0x01);
			frame.AddRange(data);
			AddCrc16(frame);
			return SendCommand(controller, device.Id, frame.ToArray(), SubstituteModes.Off);
		}
	}
}
