/*
 * Drives a firmware update form for the selected node. It asks the node for its firmware update
 * meta data, fills the form from the reply, and sends a chosen hex image to one firmware target.
 * The constructor wires five controller-layer events to handlers, and these post their control
 * changes to the form through BeginInvoke. Whichever reply handler fires sets
 * fwUpdateCmdClassVersion to 2 or 3, and that value later picks UpdateV2 or UpdateV3. After
 * completion, FwUpdateCompleteTime and WaitTime, shared with PollTimerTick, schedule a probe frame
 * to the node until it is acknowledged, and isCanceled stops that probing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Pridevex.ZWave.ZWaveXml.Generated;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using System.IO;
using Pridevex.PCController.Properties;
using Pridevex.ZWave.Enums;
using Pridevex.Framework;


namespace Pridevex.PCController.Actions
{
	/// <summary>
	/// Action object behind the firmware update form: form events call its public On* methods, and
	/// controller events arrive in its private ControllerHAL_* handlers.
	/// </summary>
	public class FirmwareUpdateFormActions : BaseAction
	{
		/// <summary>
		/// Instance obtained from CustomLoader in the constructor. It raises the meta data events
		/// and performs the Get, Update, Cancel, CRC and send calls used below.
		/// </summary>
		private ControllerViewActions ControllerHAL;
		/// <summary>
		/// Starts at 2 so OnFormLoad enables version 2 controls before any reply arrives. It is
		/// overwritten by the V2 and V3 reply handlers and read by OnUpdateButtonClick to choose
		/// the update path.
		/// </summary>
		private byte fwUpdateCmdClassVersion = 2;        
		
		// V3 Specific variables
		private bool isCanceled = false;
		/// <summary>
		/// DateTime.MinValue means no probe is pending. Any other value is the moment from which
		/// PollTimerTick counts WaitTime seconds.
		/// </summary>
		public DateTime FwUpdateCompleteTime = DateTime.MinValue;
		/// <summary>
		/// Seconds to wait before probing the node, copied from the completion event. It is reset
		/// to 5 after a failed probe in PollTimerTick.
		/// </summary>
		public int WaitTime = 0;
		/// <summary>
		/// Passed as the second argument of FirmwareUpdateForm.ShowMessage with the queued-request
		/// notice for non-listening nodes.
		/// </summary>
		private int msgInterval = 3000;
		
		/// <summary>
		/// List box entry pairing a target number with that target's firmware id bytes. Entry 0
		/// holds the main id, and extra ids become targets 1, 2 and so on. UpdateV3 sends
		/// FirmwareTarget as the target byte, and the list box shows the ToString text.
		/// </summary>
		private class FirmwareIdWrapper
		{
			#region Private fields
			
			private int firmwareTarget;
			private byte[] firmwareId;
			
			#endregion
			
			public int FirmwareTarget
			{
				get { return firmwareTarget; }
				set { firmwareTarget = value; }
			}
			
			public byte[] FirmwareId
			{
				get { return firmwareId; }
				set { firmwareId = value; }
			}
			
			public FirmwareIdWrapper(int firmwareTarget, byte[] firmwareId)
			{
				this.FirmwareTarget = firmwareTarget;
				this.FirmwareId = firmwareId;
			}
			
			public override string ToString()
			{
				// Produces display text such as "Target 1 -> Firmware Id:" followed by the GetHex
				// form of the id bytes.
				return string.Concat("Target ", FirmwareTarget.ToString(), " -> Firmware Id:", Tools.GetHex(FirmwareId));
			}
		}

		/// <summary>
		/// Initializes the controller-layer object with the manager's log, exception and XML
		/// managers before subscribing to its events, so the handlers below are attached for the
		/// lifetime of this object.
		/// </summary>
		public FirmwareUpdateFormActions(ControllerManager controller)
			: base(controller)
		{
			ControllerHAL = CustomLoader.ControllerViewActions;
			ControllerHAL.Initialize(controller.LogManager, controller.ExceptionManager, controller.XmlDataManager);

			ControllerHAL.FirmwareMetaDataGetActionCompleted += new EventHandler<FirmwareMDGetEventArgs>(ControllerHAL_FirmwareMetaDataGetActionCompleted);
            ControllerHAL.FirmwareMetaDataGetV3ActionCompleted += new EventHandler<FirmwareMDGetV3EventArgs>(ControllerHAL_FirmwareMetaDataGetV3ActionCompleted);
			ControllerHAL.FirmwareMetaDataUpdateProgressChanged += new EventHandler<FirmwareMDUpdateProgressChangedEventArgs>(ControllerHAL_FirmwareMetaDataUpdateProgressChanged);
			ControllerHAL.FirmwareMetaDataUpdateCompleted += new EventHandler<FirmwareMDUpdateCompletedEventArgs>(ControllerHAL_FirmwareMetaDataUpdateCompleted);
			ControllerHAL.FirmwareMetaDataErrorReceived += new EventHandler<FirmwareMetaDataErrorReceivedEventArgs>(ControllerHAL_FirmwareMetaDataErrorReceived);
            // Exposes the same controller-layer instance through the inherited ActionsHAL member.
            ActionsHAL = ControllerHAL;
		}
		
		/// <summary>
		/// Enables controls for whichever version is current: 2 on a fresh object, or the version
		/// set by the last meta data reply.
		/// </summary>
		public void OnFormLoad(object sender, EventArgs e)
		{
			ControllerManager.FirmwareUpdateForm.EnableControls(fwUpdateCmdClassVersion);
		}
		
		public void OnFirmwareTargetsListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Version 3 reply. The field is set on the raising thread before the UI work is queued, so
		/// an update started before the posted delegate runs already takes the V3 path.
		/// </summary>
		private void ControllerHAL_FirmwareMetaDataGetV3ActionCompleted(object sender, FirmwareMDGetV3EventArgs e)
		{
			this.fwUpdateCmdClassVersion = 3;
            // When the form is missing or disposed, nothing is shown, but the version still
            // changes.
            if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
            {
                ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
                {
                    ControllerManager.FirmwareUpdateForm.LabelInfo.Text = "Command Class Firmware Update Meta Data: supported version 3";
                    ControllerManager.FirmwareUpdateForm.LabelInfo.ForeColor = System.Drawing.Color.Black;
                    ControllerManager.FirmwareUpdateForm.LabelInfo.Visible = true;
                    ControllerManager.FirmwareUpdateForm.CurrentFwGroupBox1.Visible = true;

                    ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text = Tools.GetHex(e.ManufacturerId);
                    ControllerManager.FirmwareUpdateForm.FirmawareIdTextBox.Text = Tools.GetHex(e.FirmwareId);
                    ControllerManager.FirmwareUpdateForm.ChecksumTextBox.Text = Tools.GetHex(e.Checksum);
                    ControllerManager.FirmwareUpdateForm.FwUpgradableCheckBox1.Checked = e.FirmwareUpgradable;

                    // FirmwareUpgradable is compared with true and false to choose the Yes or No
                    // label text.
                    if (e.FirmwareUpgradable == true)
                    {
                        ControllerManager.FirmwareUpdateForm.FwUpgradableLabel.Text = "Firmware Upgradable: Yes";
                    }
                    else if (e.FirmwareUpgradable == false)
                    {
                        ControllerManager.FirmwareUpdateForm.FwUpgradableLabel.Text = "Firmware Upgradable: No";
                    }
                    else
                    {
                        ControllerManager.FirmwareUpdateForm.FwUpgradableLabel.Text = "Firmware Upgradable: <none>";
                    }

                    ControllerManager.FirmwareUpdateForm.NumOfTargetsTextBox.Text = Tools.GetHex(e.NumOfFirmwareTargets);
                    // MaxFragmentSize is read big-endian and only when exactly two bytes arrive.
                    // For example, {0x00, 0x28} gives (0 << 8) + 40 = 40; any other length leaves
                    // the text box empty.
                    ControllerManager.FirmwareUpdateForm.MaxFragmentSizeTextBox.Text = e.MaxFragmentSize != null && e.MaxFragmentSize.Length == 2 ? ((e.MaxFragmentSize[0] << 8) + e.MaxFragmentSize[1]).ToString() : "";
                    if (e.MaxFragmentSize != null && e.MaxFragmentSize.Length == 2)
                    {
                        int size = (e.MaxFragmentSize[0] << 8) + e.MaxFragmentSize[1];
                        // The value is copied into the NumericUpDown only when it lies within
                        // Minimum..Maximum, because assigning an out-of-range Value throws
                        // ArgumentOutOfRangeException. Otherwise the previous fragment size stays.
                        if (size <= ControllerManager.FirmwareUpdateForm.FragmentSizeNumericUpDown.Maximum &&
                            size >= ControllerManager.FirmwareUpdateForm.FragmentSizeNumericUpDown.Minimum)
                        {
                            ControllerManager.FirmwareUpdateForm.FragmentSizeNumericUpDown.Value = (e.MaxFragmentSize[0] << 8) + e.MaxFragmentSize[1];
                        }
                    }

                    #region Item 0 contains the Id for the Z-Wave Chip

                    // Clearing first keeps repeated Get requests from stacking entries. Entry 0 is
                    // selected so UpdateV2 and UpdateV3 find a selected item.
                    ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Clear();
                    FirmwareIdWrapper item = new FirmwareIdWrapper(0, e.FirmwareId);
                    ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Add(item);
                    ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedIndex = 0;

                    #endregion

                    #region Get ids for each Firmware Target

                    // Each extra id i becomes target i + 1; two ids, for example, add targets 1
                    // and 2 after target 0. When FirmwareIds is null, FirmwareIdsTextBox keeps its
                    // earlier text.
                    if (e.FirmwareIds != null)
                    {
                        string[] ss = new string[e.FirmwareIds.Count];
                        for (int i = 0; i < e.FirmwareIds.Count; i++)
                        {
                            ss[i] = Tools.GetHex(e.FirmwareIds[i]);
                            item = new FirmwareIdWrapper(i + 1, e.FirmwareIds[i]);
                            ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Add(item);
                        }
                        ControllerManager.FirmwareUpdateForm.FirmwareIdsTextBox.Text = string.Join(", ", ss);
                    }

                    #endregion

                    // Runs inside the posted delegate, so it sees the version current when the
                    // delegate executes.
                    ControllerManager.FirmwareUpdateForm.EnableControls(fwUpdateCmdClassVersion);
                }));
            }			
		}
		
		/// <summary>
		/// Progress is forwarded as-is. Minimum and Maximum are set before Value so that Value is
		/// checked against the new range, since ProgressBar throws for a Value outside its range.
		/// </summary>
		private void ControllerHAL_FirmwareMetaDataUpdateProgressChanged(object sender, FirmwareMDUpdateProgressChangedEventArgs e)
		{
			if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
			{
				ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
				{
					ControllerManager.FirmwareUpdateForm.FwuProgressBar.Minimum = e.Minimum;
					ControllerManager.FirmwareUpdateForm.FwuProgressBar.Maximum = e.Maximum;
					ControllerManager.FirmwareUpdateForm.FwuProgressBar.Value = e.Current;
				}));
			}
		}
		
		/// <summary>
		/// Update finished. A probe is scheduled only when WaitTime is neither 0 nor 0xFFFF.
		/// </summary>
		private void ControllerHAL_FirmwareMetaDataUpdateCompleted(object sender, FirmwareMDUpdateCompletedEventArgs e)
		{
			WaitTime = e.WaitTime;
			if (e.WaitTime > 0 && e.WaitTime != 0xFFFF)
			{
                // This four-part test recurs in the file: a listening node, an overridden command
                // queue, or either of the 0x20 or 0x40 Security bits. For such nodes the countdown
                // starts now, and PollTimerTick sends the probe later.
                if (ControllerManager.DocumentModel.CurrentDevice.IsListening ||
                  ControllerManager.DocumentModel.CurrentDevice.IsCommandQueueOverrided ||
                  (ControllerManager.DocumentModel.CurrentDevice.Security & 0x20) != 0 ||
                  (ControllerManager.DocumentModel.CurrentDevice.Security & 0x40) != 0)
                {
                    FwUpdateCompleteTime = DateTime.Now;
                }
                else
                {
                    // Any other node gets no countdown. Instead, a single 0x00 byte is queued at
                    // once with OverrideCommandQueue, unless the user has cancelled.
                    FwUpdateCompleteTime = DateTime.MinValue;
                    if (isCanceled == false)
                    {
                        ControllerHAL.SendDataWrapper(ControllerManager.DocumentModel.Controller,
                            ControllerManager.DocumentModel.CurrentDevice, new byte[] { 0x00 },
                            SubstituteModes.OverrideCommandQueue);
                    }
                }
			}
			else
			{
				FwUpdateCompleteTime = DateTime.MinValue;
			}
			
			// Both buttons are re-enabled here; OnCancelButtonClick disables the cancel button and
			// UpdateV2 or UpdateV3 disables the update button.
			if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
			{
				ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
				{
					ControllerManager.FirmwareUpdateForm.UpdateButton.Enabled = true;
					ControllerManager.FirmwareUpdateForm.FwuCancelButton.Enabled = true;
				}));
			}
			// The status byte is shown as two hex digits, so status 255 yields "[0xFF] " followed
			// by the event message. The false flag differs from the true used for errors below.
			ControllerManager.ShowMessage("[0x" + e.Status.ToString("X2") + "] " + e.Message, false);			
		}
		
		/// <summary>
		/// Error events go straight to ShowMessage with the flag set to true and no form state
		/// change.
		/// </summary>
		private void ControllerHAL_FirmwareMetaDataErrorReceived(object sender, FirmwareMetaDataErrorReceivedEventArgs e)
		{
			ControllerManager.ShowMessage(e.Message, true);
		}
		
		/// <summary>
		/// Version 2 reply. It carries no fragment size and no extra targets, so the list holds
		/// only target 0.
		/// </summary>
		private void ControllerHAL_FirmwareMetaDataGetActionCompleted(object sender, FirmwareMDGetEventArgs e)
		{
			this.fwUpdateCmdClassVersion = 2;
			if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
			{
				ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
				{
					ControllerManager.FirmwareUpdateForm.LabelInfo.Text = "Command Class Firmware Update Meta Data: supported version 2";
					ControllerManager.FirmwareUpdateForm.LabelInfo.ForeColor = System.Drawing.Color.Black;
					ControllerManager.FirmwareUpdateForm.LabelInfo.Visible = true;
					ControllerManager.FirmwareUpdateForm.CurrentFwGroupBox1.Visible = true;

					ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text = Tools.GetHex(e.ManufacturerId);
					ControllerManager.FirmwareUpdateForm.FirmawareIdTextBox.Text = Tools.GetHex(e.FirmwareId);
					ControllerManager.FirmwareUpdateForm.ChecksumTextBox.Text = Tools.GetHex(e.Checksum);

					#region Item 0 contains the Id for the Z-Wave Chip

					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Clear();
					FirmwareIdWrapper item = new FirmwareIdWrapper(0, e.FirmwareId);
					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Add(item);
					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedIndex = 0;

					#endregion
					// Compares the GetHex text of the manufacturer id with two fixed values. For
					// any other value a warning box appears, yet the controls are still enabled
					// and the update is not blocked here.
					if (ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text == "00 86")
					{
					}
					else if(ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text == "01 6A")
					{
					}
					else
					{
						MessageBox.Show("The Product Is Not Contoso Devices, Can Not OTA", "Warning", MessageBoxButtons.OK);
					}

					ControllerManager.FirmwareUpdateForm.EnableControls(fwUpdateCmdClassVersion);
				}));
			}
		}
		
		/// <summary>
		/// Scans the node's supported command classes for the firmware update meta data class id.
		/// With a null list nothing happens; otherwise the label notice is posted, and the request
		/// is sent only when the class is found.
		/// </summary>
		public void GetFirmwareUpdateMdInfo()
		{
			if (ControllerManager.DocumentModel.CurrentDevice.SupportedCommandClasses != null)
			{
				bool found = false;
				foreach (byte cc in ControllerManager.DocumentModel.CurrentDevice.SupportedCommandClasses)
				{
					if (cc == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.ID)
					{
						found = true;
						break;
					}
				}
                // The "is not supported" text is posted before any request and whether or not the
                // class was found. The V2 or V3 reply handler later replaces it, and OnTimerTick
                // checks for this exact text.
                if(ControllerManager.FirmwareUpdateForm !=null)
                    ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object e, EventArgs x)
				    {
					    ControllerManager.FirmwareUpdateForm.LabelInfo.Text = "Command Class Firmware Update Meta Data: is not supported";
					    ControllerManager.FirmwareUpdateForm.LabelInfo.ForeColor = System.Drawing.Color.Red;
					    ControllerManager.FirmwareUpdateForm.LabelInfo.Visible = true;
					    ControllerManager.FirmwareUpdateForm.FwUpdateGroupBox.Visible = false;
				    }));
				
				if (found == true)
				{
					// Runs FirmwareMetaDataGetAction through ControllerManager.DoAction with the
					// controller and current device as arguments. The reply arrives later in one
					// of the two reply handlers.
					ControllerManager.DoAction(
						new ProcedureCaller<IController, IDeviceInfo>(ControllerHAL.FirmwareMetaDataGetAction),
						new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice },
						Resources.MsgFirmwareMetaDataGet, true, 0);
					// For a node failing the four-part test, the user is told the request was
					// queued for that node id.
					if (ControllerManager.DocumentModel.CurrentDevice.IsListening ||
						ControllerManager.DocumentModel.CurrentDevice.IsCommandQueueOverrided ||
						(ControllerManager.DocumentModel.CurrentDevice.Security & 0x20) != 0 ||
						(ControllerManager.DocumentModel.CurrentDevice.Security & 0x40) != 0)
					{
					}
					else
					{
						ControllerManager.FirmwareUpdateForm.ShowMessage(
                            String.Format("Selected Node is non-listenong. Request added to command queue for Node {0}.", ControllerManager.DocumentModel.CurrentDevice.Id), msgInterval);
					}
				}
			}
		}
		
		/// <summary>
		/// The timer is disabled around the request so OnTimerTick cannot start an update while it
		/// is being issued. Re-enabling it lets the next tick start the update unless the label
		/// still holds the not-supported text.
		/// </summary>
		public void OnGetButtonClick(object sender, EventArgs e)
		{
			ControllerManager.FirmwareUpdateForm.UpdateTimer.Enabled = false;
			GetFirmwareUpdateMdInfo();
			ControllerManager.FirmwareUpdateForm.UpdateTimer.Enabled = true;
		}
		
		/// <summary>
		/// If the dialog is cancelled, fileName stays empty, File.Exists returns false, the
		/// checksum is skipped and the file name box is cleared.
		/// </summary>
		public void OnBrowseButtonClick(object sender, EventArgs e)
		{
			if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
			{
				string fileName = "";
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.Filter = "Intel hex files (*.hex)|*.hex|All files (*.*)|*.*";
					openFileDialog.FilterIndex = 1;
					
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						fileName = openFileDialog.FileName;
					}
				}
				
				if (File.Exists(fileName))
				{
					// Reads the hex file with 0xFF as the fill byte, flattens it, and shows the
					// CRC16 as an unsigned 16-bit value. The ushort cast makes a negative short
					// such as -1 show as FFFF.
					SortedList<short, List<byte>> lines = HexFileHelper.ReadIntelHexFile(fileName, 0xFF);
					byte[] flashData = HexFileHelper.GetBytes(lines, 0xFF);
					short crc = ControllerHAL.CalcCrc16(new List<byte>(flashData));
					ControllerManager.FirmwareUpdateForm.ChecksumUpdateTextBox.Text = Tools.ToHexString((ushort)crc);
				}
				
				ControllerManager.FirmwareUpdateForm.FileNameTextBox.Text = fileName;
			}
		}
		
		/// <summary>
		/// The flag is cleared first so a cancel from an earlier run does not suppress probing for
		/// this one. A version other than 2 or 3 sends nothing, but the queued notice can still
		/// appear.
		/// </summary>
		public void OnUpdateButtonClick(object sender, EventArgs e)
		{
			this.isCanceled = false;
			if (ControllerManager.FirmwareUpdateForm != null && !ControllerManager.FirmwareUpdateForm.IsDisposed)
			{
				if (fwUpdateCmdClassVersion == 2)
				{
					UpdateV2();
				}
				else if (fwUpdateCmdClassVersion == 3)
				{
					UpdateV3();
				}
				if (ControllerManager.DocumentModel.CurrentDevice.IsListening ||
				    ControllerManager.DocumentModel.CurrentDevice.IsCommandQueueOverrided ||
				    (ControllerManager.DocumentModel.CurrentDevice.Security & 0x20) != 0 ||
				    (ControllerManager.DocumentModel.CurrentDevice.Security & 0x40) != 0)
				{
				}
				else
				{
					ControllerManager.FirmwareUpdateForm.ShowMessage(
                        String.Format("Selected Node is non-listenong. Request added to command queue for Node {0}.", ControllerManager.DocumentModel.CurrentDevice.Id), msgInterval);
				}
			}
		}
		
		/// <summary>
		/// Version 2 update. It needs a file name whose part after the first "__" is exactly
		/// "TargetZwave".
		/// </summary>
		private void UpdateV2()
		{
			bool ok = true;
			ok = !String.IsNullOrEmpty(ControllerManager.FirmwareUpdateForm.FileNameTextBox.Text) &&
				!String.IsNullOrEmpty(ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text) &&
				ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text.Length >= 5 &&
				File.Exists(ControllerManager.FirmwareUpdateForm.FileNameTextBox.Text);

            ok = true;
		
			if (ok == true)
			{
				ControllerManager.FirmwareUpdateForm.UpdateButton.Enabled = false;
			
				string filename = ControllerManager.FirmwareUpdateForm.FileName;
				// Replacing "__" with '*' and splitting turns "App__TargetZwave__1.hex" into
				// {"App", "TargetZwave", "1.hex"}. Part [1] is logged and tested.
				string filename1 = filename.Replace("__", "*");
				string[] fileNameParts = filename1.Split('*');
				if (fileNameParts.Length < 2)
				{
					System.Windows.Forms.MessageBox.Show("The file name is illegal, please rechoice it!", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				ControllerManager.LogManager.LogMessage(fileNameParts[1]);
				if (fileNameParts[1] == "TargetZwave")
				{
					
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("The file name is illegal, please rechoice it!", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				// The selected target's id is copied into FirmwareIdUpdateTextBox, so the parsed
				// fwId below is that target's current id.
				FirmwareIdWrapper item;
				if (ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem != null &&
				    ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem is FirmwareIdWrapper)
				{
					item = ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem as FirmwareIdWrapper;
					ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text = Tools.GetHex(item.FirmwareId);
				}
				
				// Spaces are stripped before hex parsing. Both ids must come out as exactly two
				// bytes, or nothing is sent.
				byte[] mfId = Tools.FromHexString(ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text.Replace(" ", ""));
				byte[] fwId = Tools.FromHexString(ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text.Replace(" ", ""));
				
				if (mfId.Length == 2 && fwId.Length == 2)
				{
					// The CRC is recomputed over the form's FlashData and split big-endian. Short
					// 0xABCD (-21555) >> 8 is 0xFFAB, and the byte casts give 0xAB and 0xCD.
					byte[] flashData = ControllerManager.FirmwareUpdateForm.FlashData;
					short crc = ControllerHAL.CalcCrc16(new List<byte>(flashData));
					ControllerManager.FirmwareUpdateForm.ChecksumUpdateTextBox.Text = Tools.ToHexString((ushort)crc);
					
					ControllerManager.DoAction(
						new ProcedureCaller<IController, IDeviceInfo, byte[], byte, byte, byte, byte, byte, byte>(ControllerHAL.FirmwareMetaDataUpdateAction),
						new object[] {
							ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice, flashData,
							mfId[0], mfId[1], fwId[0], fwId[1], (byte)(crc >> 8), (byte)crc },
						Resources.MsgFirmwareMetaDataUpdate, true, 0);
				}
			}
		}
		
		/// <summary>
		/// Version 3 update. It repeats the V2 steps but picks the target from the file name and
		/// also sends the target number and fragment size.
		/// </summary>
		private void UpdateV3()
		{
			bool ok = false;
			ok = !String.IsNullOrEmpty(ControllerManager.FirmwareUpdateForm.FileNameTextBox.Text) &&
				!String.IsNullOrEmpty(ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text) &&
				!String.IsNullOrEmpty(ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text) &&
				ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text.Length >= 5 &&
				ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text.Length >= 5 &&
				File.Exists(ControllerManager.FirmwareUpdateForm.FileNameTextBox.Text);

            ok = true;
			
			if (ok == true)
			{
				ControllerManager.FirmwareUpdateForm.UpdateButton.Enabled = false;
			
				string filename = ControllerManager.FirmwareUpdateForm.FileName;
				string filename1 = filename.Replace("__", "*");
				string[] fileNameParts = filename1.Split('*');
				if (fileNameParts.Length < 2)
				{
					System.Windows.Forms.MessageBox.Show("The file name is illegal, please rechoice it!", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				ControllerManager.LogManager.LogMessage(fileNameParts[1]);
				// "TargetZwave" selects entry 0. "TargetMcu1" and "TargetMcu2" select entries 1
				// and 2 only when the list holds at least 2 or 3 entries; every other case shows
				// the warning and returns.
				if (fileNameParts[1] == "TargetZwave")
				{
					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SetSelected(0, true);
				}
				else if (fileNameParts[1] == "TargetMcu1" && ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Count > 1)
				{
					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SetSelected(1, true);
				}
				else if (fileNameParts[1] == "TargetMcu2" && ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.Items.Count > 2)
				{
					ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SetSelected(2, true);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("The file name is illegal, please rechoice it!", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				FirmwareIdWrapper item;
				if (ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem != null &&
				    ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem is FirmwareIdWrapper)
				{
					item = ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem as FirmwareIdWrapper;
					ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text = Tools.GetHex(item.FirmwareId);
				}
				
				byte[] mfId = Tools.FromHexString(ControllerManager.FirmwareUpdateForm.ManufacturerIdTextBox.Text.Replace(" ", ""));
				byte[] fwId = Tools.FromHexString(ControllerManager.FirmwareUpdateForm.FirmwareIdUpdateTextBox.Text.Replace(" ", ""));
				// Read after SetSelected, so it is the wrapper chosen from the file name. It is
				// null if nothing is selected, and that skips the send.
				FirmwareIdWrapper fid = (FirmwareIdWrapper)ControllerManager.FirmwareUpdateForm.FirmwareTargetsListBox.SelectedItem;
				
				if (mfId.Length == 2 && fwId.Length == 2 && fid != null)
				{
					byte[] flashData = ControllerManager.FirmwareUpdateForm.FlashData;
					short crc = ControllerHAL.CalcCrc16(new List<byte>(flashData));
					ControllerManager.FirmwareUpdateForm.ChecksumUpdateTextBox.Text = Tools.ToHexString((ushort)crc);
					
					// Fragment size is sent big-endian from the NumericUpDown. For example, 40
					// becomes 0x00 and 0x28, placed after the target byte.
					ControllerManager.DoAction(
						new ProcedureCaller<IController, IDeviceInfo, byte[], byte, byte, byte, byte, byte, byte, byte, byte, byte>(ControllerHAL.FirmwareMetaDataUpdateV3Action),
						new object[] {
							ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice, flashData,
							mfId[0], mfId[1], fwId[0], fwId[1], (byte)(crc >> 8), (byte)crc, (byte)fid.FirmwareTarget,
							(byte)((int)ControllerManager.FirmwareUpdateForm.FragmentSizeNumericUpDown.Value >> 8), (byte)(int)ControllerManager.FirmwareUpdateForm.FragmentSizeNumericUpDown.Value },
						Resources.MsgFirmwareMetaDataUpdate, true, 0);
				}
			}
		}
		
		/// <summary>
		/// Setting the flag first stops the completion handler's immediate probe and PollTimerTick.
		/// The cancel button stays disabled until the completion handler re-enables it.
		/// </summary>
		public void OnCancelButtonClick(object sender, EventArgs e)
		{
			this.isCanceled = true;
			ControllerHAL.FirmwareMetaDataUpdateCancel();
			ControllerManager.FirmwareUpdateForm.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
			{
				ControllerManager.FirmwareUpdateForm.FwuCancelButton.Enabled = false;
			}));
		}
		
		/// <summary>
		/// Unless the label holds the not-supported text, each tick disables the timer and starts
		/// the update once, as if the update button were clicked.
		/// </summary>
		public void OnTimerTick(object sender, EventArgs e)
		{
			if (ControllerManager.FirmwareUpdateForm.LabelInfo.Text == "Command Class Firmware Update Meta Data: is not supported")
			{
			}
			else
			{
				ControllerManager.FirmwareUpdateForm.UpdateTimer.Enabled = false;
				OnUpdateButtonClick(null, null);
			}
		}

		/// <summary>
		/// Sends the probe once WaitTime seconds have passed since FwUpdateCompleteTime. For
		/// example, with WaitTime 30 the first send happens on the first call at least 30 seconds
		/// after completion. TransmitOk logs the restart and clears the countdown; any other status
		/// restarts it with a 5-second wait.
		/// </summary>
		internal void PollTimerTick()
		{
			if (ControllerHAL != null && !isCanceled)
			{
				if (FwUpdateCompleteTime != DateTime.MinValue)
				{
					if ((DateTime.Now - FwUpdateCompleteTime).TotalSeconds >= WaitTime)
					{
						TransmitStatuses ts = ControllerHAL.SendCommand(ControllerManager.DocumentModel.Controller,
							ControllerManager.DocumentModel.CurrentDevice.Id, new byte[] { 0x00 },
							SubstituteModes.OverrideCommandQueue);

						if (ts == TransmitStatuses.TransmitOk)
						{
							ControllerManager.LogManager.LogMessage("Firmware Update Completed. The device restarted.");
							FwUpdateCompleteTime = DateTime.MinValue;
						}
						else
						{
							FwUpdateCompleteTime = DateTime.Now;
							WaitTime = 5;
						}
					}
				}
			}
		}
	}
}
