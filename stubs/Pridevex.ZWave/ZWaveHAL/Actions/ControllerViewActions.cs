// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL.Actions): the firmware side of the Controller view: Firmware Update Meta Data get
// (v2 / v3 reports) and the update exchange (request, fragment requests served one by one, status report).
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
	public class FirmwareMDGetEventArgs : EventArgs
	{
		public byte[] ManufacturerId { get; set; }
		public byte[] FirmwareId { get; set; }
		public byte[] Checksum { get; set; }
	}

	public class FirmwareMDGetV3EventArgs : FirmwareMDGetEventArgs
	{
		public bool FirmwareUpgradable { get; set; }
		public byte NumOfFirmwareTargets { get; set; }
		public byte[] MaxFragmentSize { get; set; }
		public List<byte[]> FirmwareIds { get; set; }
	}

	public class FirmwareMDUpdateProgressChangedEventArgs : EventArgs
	{
		public int Minimum { get; set; }
		public int Maximum { get; set; }
		public int Current { get; set; }
	}

	public class FirmwareMDUpdateCompletedEventArgs : EventArgs
	{
		public byte Status { get; set; }
		public string Message { get; set; }
		public int WaitTime { get; set; }
	}

	public class FirmwareMetaDataErrorReceivedEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class ControllerViewActions : ActionsHAL
	{
		private const byte MD_GET = 0x01;
		private const byte MD_REPORT = 0x02;
		private const byte REQUEST_GET = 0x03;
		private const byte REQUEST_REPORT = 0x04;
		private const byte GET = 0x05;
		private const byte REPORT = 0x06;
		private const byte STATUS_REPORT = 0x07;
		private const int DefaultFragmentSize = 40;
		private const int UpdateStepTimeoutMs = 10000;
		private static readonly byte[] CancelMark = new byte[0];

		private volatile bool mIsCancelRequested;
		private volatile FrameListener mUpdateListener;

		public event EventHandler<FirmwareMDGetEventArgs> FirmwareMetaDataGetActionCompleted;
		public event EventHandler<FirmwareMDGetV3EventArgs> FirmwareMetaDataGetV3ActionCompleted;
		public event EventHandler<FirmwareMDUpdateProgressChangedEventArgs> FirmwareMetaDataUpdateProgressChanged;
		public event EventHandler<FirmwareMDUpdateCompletedEventArgs> FirmwareMetaDataUpdateCompleted;
		public event EventHandler<FirmwareMetaDataErrorReceivedEventArgs> FirmwareMetaDataErrorReceived;

		/// <summary>Reads the node's firmware meta data (queued for a sleeping node); raises the v2 or v3 event by the report's length.</summary>
		public void FirmwareMetaDataGetAction(IController controller, IDeviceInfo device)
		{
			if (QueueIfSleeping(device, new QueueAction(new ProcedureCaller<IController, byte>(ReadMetaData), new object[] { controller, device.Id },
				"Firmware Meta Data Get", true, (byte)FunctionIds.ApplicationCommand, "Firmware Meta Data Get", 0)))
			{
				return;
			}
			ReadMetaData(controller, device.Id);
		}

		public void FirmwareMetaDataUpdateAction(IController controller, IDeviceInfo device, byte[] flashData, byte manufacturerId1, byte manufacturerId2,
			byte firmwareId1, byte firmwareId2, byte checksum1, byte checksum2)
		{
			byte[] request = new byte[] { (byte)CommandClasses.FIRMWARE_UPDATE_MD, REQUEST_GET, manufacturerId1, manufacturerId2, firmwareId1, firmwareId2, checksum1, checksum2 };
			StartUpdate(controller, device, flashData, request, DefaultFragmentSize);
		}

		public void FirmwareMetaDataUpdateV3Action(IController controller, IDeviceInfo device, byte[] flashData, byte manufacturerId1, byte manufacturerId2,
			byte firmwareId1, byte firmwareId2, byte checksum1, byte checksum2, byte firmwareTarget, byte fragmentSize1, byte fragmentSize2)
		{
			byte[] request = new byte[] { (byte)CommandClasses.FIRMWARE_UPDATE_MD, REQUEST_GET, manufacturerId1, manufacturerId2, firmwareId1, firmwareId2,
				checksum1, checksum2, firmwareTarget, fragmentSize1, fragmentSize2 };
			int fragmentSize = (fragmentSize1 << 8) | fragmentSize2;
			StartUpdate(controller, device, flashData, request, fragmentSize > 0 ? fragmentSize : DefaultFragmentSize);
		}

		/// <summary>Stops serving fragments: the running update ends before its last fragment.</summary>
		public void FirmwareMetaDataUpdateCancel()
		{
			mIsCancelRequested = true;
			FrameListener listener = mUpdateListener;
			if (listener != null)
			{
				listener.Frames.Add(CancelMark);
			}
		}

		private void ReadMetaData(IController controller, byte nodeId)
		{
			// MD_REPORT: manufacturer id(2) firmware id(2) checksum(2) [v3: upgradable, targets, max fragment size(2), firmware ids(2 each)]
			byte[] report = RequestData(controller, nodeId, new byte[] { (byte)CommandClasses.FIRMWARE_UPDATE_MD, MD_GET },
				(byte)CommandClasses.FIRMWARE_UPDATE_MD, MD_REPORT, ReportTimeoutMs);
			if (report == null || report.Length < 8)
			{
				RaiseError(string.Format("Node {0} sent no firmware meta data.", nodeId));
				return;
			}
			if (report.Length >= 12)
			{
				FirmwareMDGetV3EventArgs args = new FirmwareMDGetV3EventArgs();
				FillMetaData(args, report);
				args.FirmwareUpgradable = report[8] == 0xFF;
				args.NumOfFirmwareTargets = report[9];
				args.MaxFragmentSize = Slice(report, 10, 2);
				args.FirmwareIds = new List<byte[]>();
				for (int i = 0; i < report[9] && 12 + 2 * i + 1 < report.Length; i++)
				{
					args.FirmwareIds.Add(Slice(report, 12 + 2 * i, 2));
				}
				Raise(FirmwareMetaDataGetV3ActionCompleted, args);
			}
			else
			{
				FirmwareMDGetEventArgs args = new FirmwareMDGetEventArgs();
				FillMetaData(args, report);
				Raise(FirmwareMetaDataGetActionCompleted, args);
			}
		}

		private static void FillMetaData(FirmwareMDGetEventArgs args, byte[] report)
		{
			args.ManufacturerId = Slice(report, 2, 2);
			args.FirmwareId = Slice(report, 4, 2);
			args.Checksum = Slice(report, 6, 2);
		}

		private void StartUpdate(IController controller, IDeviceInfo device, byte[] flashData, byte[] request, int fragmentSize)
		{
			if (QueueIfSleeping(device, new QueueAction(new ProcedureCaller<IController, byte, byte[], byte[], int>(RunUpdate),
				new object[] { controller, device.Id, flashData, request, fragmentSize },
				"Firmware Update", true, (byte)FunctionIds.ApplicationCommand, "Firmware Update", 0)))
			{
				return;
			}
			// as on the device, the exchange goes on at the node's pace: Update returns, the view shows the progress and can Cancel
			new System.Threading.Thread(delegate() { RunUpdate(controller, device.Id, flashData, request, fragmentSize); }) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Runs the whole exchange on one thread. The node's frames (answered inside SendData) are collected by a listener and
		/// handled here one at a time, so each fragment REPORT is sent from this loop, never from within the node's answer.
		/// </summary>
		private void RunUpdate(IController controller, byte nodeId, byte[] flashData, byte[] request, int fragmentSize)
		{
			int fragmentCount = (flashData.Length + fragmentSize - 1) / fragmentSize;
			mIsCancelRequested = false;
			using (FrameListener listener = Listen(controller, nodeId, delegate(byte[] f)
				{
					return f.Length >= 3 && f[0] == (byte)CommandClasses.FIRMWARE_UPDATE_MD && (f[1] == REQUEST_REPORT || f[1] == GET || f[1] == STATUS_REPORT);
				}))
			{
				mUpdateListener = listener;
				try
				{
					if (SendCommand(controller, nodeId, request, SubstituteModes.OverrideCommandQueue) != TransmitStatuses.TransmitOk)
					{
						RaiseError(string.Format("Node {0} did not acknowledge the firmware update request.", nodeId));
						return;
					}
					while (true)
					{
						byte[] frame;
						if (!listener.Frames.TryTake(out frame, UpdateStepTimeoutMs))
						{
							RaiseError(string.Format("Firmware update: no answer from Node {0} within {1} s.", nodeId, UpdateStepTimeoutMs / 1000));
							return;
						}
						if (mIsCancelRequested)
						{
							Log(string.Format("Firmware update of Node {0} cancelled.", nodeId));
							return;
						}
						switch (frame[1])
						{
							case REQUEST_REPORT:
								if (frame[2] != 0xFF)
								{
									RaiseError(RequestStatusMessage(frame[2]));
									return;
								}
								Log(string.Format("Node {0} accepted the firmware update: {1} fragments of {2} bytes.", nodeId, fragmentCount, fragmentSize));
								break;
							case GET:
								if (frame.Length >= 5)
								{
									int first = ((frame[3] & 0x7F) << 8) | frame[4];
									for (int n = first; n < first + frame[2] && n <= fragmentCount && !mIsCancelRequested; n++)
									{
										SendFragment(controller, nodeId, flashData, fragmentSize, n, fragmentCount);
									}
								}
								break;
							case STATUS_REPORT:
								FirmwareMDUpdateCompletedEventArgs args = new FirmwareMDUpdateCompletedEventArgs();
								args.Status = frame[2];
								args.Message = UpdateStatusMessage(frame[2]);
								args.WaitTime = frame.Length >= 5 ? (frame[3] << 8) | frame[4] : 0;
								Log(string.Format("Firmware update of Node {0} ended: {1}", nodeId, args.Message));
								Raise(FirmwareMetaDataUpdateCompleted, args);
								return;
						}
					}
				}
				finally
				{
					mUpdateListener = null;
				}
			}
		}

		/// <summary>REPORT: last flag | report number (15 bits), the fragment, CRC-16 over the frame.</summary>
		private void SendFragment(IController controller, byte nodeId, byte[] flashData, int fragmentSize, int number, int fragmentCount)
		{
			int offset = (number - 1) * fragmentSize;
			bool isLast = number == fragmentCount;
			List<byte> frame = new List<byte>();
			frame.Add((byte)CommandClasses.FIRMWARE_UPDATE_MD);
			frame.Add(REPORT);
			frame.Add((byte)((isLast ? 0x80 : 0x00) | ((number >> 8) & 0x7F)));
			frame.Add((byte)number);
			frame.AddRange(Slice(flashData, offset, Math.Min(fragmentSize, flashData.Length - offset)));
			AddCrc16(frame);
			SendCommand(controller, nodeId, frame.ToArray(), SubstituteModes.OverrideCommandQueue);
			FirmwareMDUpdateProgressChangedEventArgs progress = new FirmwareMDUpdateProgressChangedEventArgs();
			progress.Minimum = 0;
			progress.Maximum = fragmentCount;
			progress.Current = number;
			Raise(FirmwareMetaDataUpdateProgressChanged, progress);
		}

		private static string RequestStatusMessage(byte status)
		{
			switch (status)
			{
				case 0x00: return "The node refused the firmware update: invalid combination of manufacturer id and firmware id.";
				case 0x01: return "The node refused the firmware update: it expects an authentication event first.";
				case 0x02: return "The node refused the firmware update: the fragment size is larger than it supports.";
				case 0x03: return "The node refused the firmware update: the firmware target is not upgradable.";
				default: return string.Format("The node refused the firmware update (status 0x{0:X2}).", status);
			}
		}

		private static string UpdateStatusMessage(byte status)
		{
			switch (status)
			{
				case 0xFF: return "Firmware update successful.";
				case 0xFE: return "Firmware image downloaded; the node is waiting for activation.";
				case 0x00: return "Checksum error in the downloaded firmware image.";
				case 0x01: return "Download failed: the node did not receive the whole image.";
				default: return string.Format("Firmware update failed (status 0x{0:X2}).", status);
			}
		}

		private void RaiseError(string message)
		{
			LogFailure(message);
			FirmwareMetaDataErrorReceivedEventArgs args = new FirmwareMetaDataErrorReceivedEventArgs();
			args.Message = message;
			Raise(FirmwareMetaDataErrorReceived, args);
		}

		private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler != null)
			{
				handler(this, args);
			}
		}

		private static byte[] Slice(byte[] data, int offset, int count)
		{
			byte[] ret = new byte[count];
			Array.Copy(data, offset, ret, 0, count);
			return ret;
		}
	}
}
