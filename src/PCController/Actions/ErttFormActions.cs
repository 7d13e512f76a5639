/*
 * Drives the reliability test form. OnFormLoad fills the test-command list, sets defaults and
 * creates the ErttManager once. OnStartClick turns the form's settings into node ids, transmit
 * options and counts, then starts or stops that manager. PollTimerTick copies the manager's
 * counters and per-node results back into labels and grid rows. When the module drives
 * transmission, results arrive through Controller_SerialApiTestEvent, which feeds them to the same
 * manager and stops it once the reported state is not 2. OnFormLoad has to run before
 * OnStartClick, because the manager only exists after it.
 */
using System;
using System.Collections.Generic;
using Pridevex.PCController.Controllers;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.Actions
{
    public class ErttFormActions : BaseAction
    {
        public ErttFormActions(Pridevex.PCController.Controllers.ControllerManager controller)
            : base(controller)
        {

        }

        #region Local variables

        /// <summary>
        /// Created on the first OnFormLoad and kept for the life of this object, so a reloaded form
        /// reuses the same manager. The poll and event handlers skip their work while it is still
        /// null.
        /// </summary>
        private ErttManager ErttManager;

        #endregion

        #region Form events

        public void OnFormLoad(object sender, EventArgs e)
        {
            ControllerManager.ErttForm.RetransmissionCheckBox.Checked = true;
            ControllerManager.ErttForm.CbTestCmd.Items.Clear();
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendData ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendDataMeta ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendData with Basic Set toggle ON/OFF between rounds ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendDataMeta with Basic Set toggle ON/OFF between rounds ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendData with one group result frame (serial) at every round end ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendDataMeta with one group result frame (serial) at every round end ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendData with Basic Set toggle ON/OFF and one group result frame (serial) between rounds ");
            ControllerManager.ErttForm.CbTestCmd.Items.Add("sendDataMeta with Basic Set toggle ON/OFF and one group result frame (serial) between rounds ");
            // Index 2 is the third entry. OnStartClick sends it as command byte 3 (SelectedIndex +
            // 1), so the order of the items above decides which byte each entry sends.
            ControllerManager.ErttForm.CbTestCmd.SelectedIndex = 2;
            // Enables or disables the module-controlled group according to whether the connected
            // controller supports the serial API test command.
            OnControllerChanged();
            if (ErttManager == null)
                ErttManager = new ErttManager(ControllerManager.LogManager, ControllerManager.ExceptionManager);
        }

        public void TxControlledByModuleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Delay, length and command only matter when the module runs the test, so all three
            // follow this box.
            ControllerManager.ErttForm.TxDelayNumericUpDown.Enabled = ControllerManager.ErttForm.TxControlledByModuleCheckBox.Checked;
            ControllerManager.ErttForm.PLengthNumericUpDown2.Enabled = ControllerManager.ErttForm.TxControlledByModuleCheckBox.Checked;
            ControllerManager.ErttForm.CbTestCmd.Enabled = ControllerManager.ErttForm.TxControlledByModuleCheckBox.Checked;
        }
        /// <summary>
        /// Starts the reliability test, or stops it when it is running
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnStartClick(object sender, EventArgs e)
        {
            // One button toggles the test: a stopped manager starts with the current settings, and
            // a running one is stopped in the else branch.
            if (!ErttManager.IsRunning)
            {
                //Start test, but (if required) first give warning about disabling retransmission
                if (!ControllerManager.ErttForm.RetransmissionCheckBox.Checked)
                {
                    System.Windows.Forms.DialogResult akToDisable = System.Windows.Forms.DialogResult.OK;
                    akToDisable = System.Windows.Forms.MessageBox.Show(ControllerManager.MainForm, "WARNING: By disabling re-transmission you are about to make simulations of your Z-Wave communication" + "\n" + "\n" + "that differs from the way an operational Z-Wave Network functions. " + "\n" + "\n" + "Only serialapi_controller_static_single library must be used in this configuration." + "\n" + "\n" + "In an ordinary Z-Wave Network" + "\n" + "\n" + "every command is re-transmitted up to 2 times if necessary. Please consult the User's Guide to the" + "\n" + "\n" + "Z-Wave Reliability Test Tool for more information. Press OK to continue" + "\n" + "\n", "Enhanced Reliability Test Tool", MessageBoxButtons.OKCancel);
                    if (akToDisable == System.Windows.Forms.DialogResult.Cancel)
                    {
                        //User want not have re-transmission disabled
                        return;
                    }
                }
                // Clears the previous run's rows and UART count before the new node list is built.
                ControllerManager.ErttForm.ReportDataGridView.Rows.Clear();
                ControllerManager.ErttForm.UartErrorsLabel.Text = "0";
                // Without a connected controller nothing starts, even though the grid and UART
                // label have already been reset.
                if (ControllerManager.DocumentModel != null &&
                    ControllerManager.DocumentModel.Controller != null &&
                    ControllerManager.DocumentModel.Controller.ConnectionStatus == Pridevex.ZWave.Enums.ConnectionStatuses.Connected)
                {
                    List<IDeviceInfo> includedNodes = ControllerManager.Actions.CommonActions.GetSelectedDevices(true);
                    // With no device selected, the test falls back to every included node of the
                    // controller.
                    if (includedNodes.Count == 0)
                    {
                        includedNodes = ControllerManager.DocumentModel.Controller.IncludedNodes;
                    }
                    byte[] list = new byte[includedNodes.Count];
                    for (int i = 0; i < list.Length; i++)
                    {
                        list[i] = includedNodes[i].Id;
                        // Node ids are shown zero-padded to three digits, e.g. 5 becomes "005".
                        // The last two columns start at 0 and are refreshed by PollTimerTick.
                        ControllerManager.ErttForm.ReportDataGridView.Rows.Add(list[i].ToString("000"), includedNodes[i].Type, 0, 0);
                        // The raw id byte is kept in Tag, so PollTimerTick can look up that node's
                        // result without parsing the cell text.
                        ControllerManager.ErttForm.ReportDataGridView.Rows[ControllerManager.ErttForm.ReportDataGridView.Rows.Count-1].Tag = list[i];
                    }
                    // Maps the radio buttons to 0 (value 0), 1 (value 255) or 2 (the 0/255
                    // option). If none is checked, the value stays 0.
                    int basicValue = 0;
                    if (ControllerManager.ErttForm.BasicSetVal0RadioButton.Checked)
                        basicValue = 0;
                    else if (ControllerManager.ErttForm.BasicSetVal255RadioButton.Checked)
                        basicValue = 1;
                    else if (ControllerManager.ErttForm.BasicSetVal0255RadioButton.Checked)
                        basicValue = 2;
                    // ACK is always requested. Retransmission on adds AUTO_ROUTE, off adds
                    // EXPLORE, and low power is ORed on top, e.g. ACK|AUTO_ROUTE|LOW_POWER when
                    // both boxes are checked.
                    TransmitOptions txOption = TransmitOptions.TRANSMIT_OPTION_ACK;
                    if (ControllerManager.ErttForm.RetransmissionCheckBox.Checked)
                        txOption |= TransmitOptions.TRANSMIT_OPTION_AUTO_ROUTE;
                    else
                        txOption |= TransmitOptions.TRANSMIT_OPTION_EXPLORE;
                    if (ControllerManager.ErttForm.LowPowerCheckBox.Checked)
                        txOption |= TransmitOptions.TRANSMIT_OPTION_LOW_POWER;
                    Int32 iNumTests = (Int32)ControllerManager.ErttForm.TestIterationsNumericUpDown.Value;
                    // Running forever is expressed as Int32.MaxValue iterations rather than as a
                    // separate flag.
                    if (ControllerManager.ErttForm.RunForewerCheckBox.Checked)
                        iNumTests = Int32.MaxValue;
                    if (ControllerManager.ErttForm.TxControlledByModuleCheckBox.Checked)
                    {
                        // Removing before adding keeps exactly one subscription however often the
                        // test is started. Removing a handler that is not attached does nothing.
                        ControllerManager.DocumentModel.Controller.SerialApiTestEvent -= new Pridevex.ZWave.Events.SerialApiTestEventHandler(Controller_SerialApiTestEvent);
                        ControllerManager.DocumentModel.Controller.SerialApiTestEvent += new Pridevex.ZWave.Events.SerialApiTestEventHandler(Controller_SerialApiTestEvent);
                    }
                    // The combo index is shifted by one, so entries 0..7 send command bytes 1..8.
                    // Delay and length are passed even when the module does not control
                    // transmission.
                    ErttManager.Start(ControllerManager.DocumentModel.Controller,
                                       list,
                                       basicValue,
                                       txOption,
                                       iNumTests,
                                       ControllerManager.ErttForm.StopOnErrorCheckBox.Checked,
                                       ControllerManager.ErttForm.TxControlledByModuleCheckBox.Checked,
                                       (Byte)(ControllerManager.ErttForm.CbTestCmd.SelectedIndex + 1),
                                       (Int32)ControllerManager.ErttForm.TxDelayNumericUpDown.Value,
                                       (Int32)ControllerManager.ErttForm.PLengthNumericUpDown2.Value);
                }
            }
            else
            {
                // A module-driven test is halted by sending a test command with all-zero
                // parameters and an empty payload. In that mode the manager itself is only stopped
                // when Controller_SerialApiTestEvent sees a state other than 2.
                if (ErttManager.IsTxControlledByModule)
                {
                    try
                    {
                        ControllerManager.DocumentModel.Controller.SendZWaveTest(0, 0, 0, 0, TransmitOptions.TRANSMIT_OPTION_NONE, 0, new byte[0]);
                    }
                    catch (Exception ex)
                    {
                        // Send failures are registered rather than rethrown, and nothing on this
                        // path stops the manager.
                        ControllerManager.ExceptionManager.RegisterException(ex);
                    }
                }
                else
                {
                    ErttManager.Stop();
                }
            }
        }

        private void Controller_SerialApiTestEvent(SerialApiTestEventArgs args)
        {
            if (ErttManager != null)
            {
                // State 2 carries results: a round report passes the round's failed nodes, and any
                // other report passes one node's transmit status.
                if (args.TestState == 2)
                {
                    //Normal State
                    if (args.IsRoundReport)
                        ErttManager.AddTestResult(args.RoundFailedNodes);
                    else
                        ErttManager.AddTestResult(args.TestNodeId, args.TxStatus);
                }
                else
                {
                    // Any other state stops the test. Stop is posted to the form's thread with
                    // BeginInvoke, and is skipped once the form is disposed, since BeginInvoke
                    // needs a live window handle.
                    if (ControllerManager.ErttForm != null && !ControllerManager.ErttForm.IsDisposed)
                        ControllerManager.ErttForm.BeginInvoke(new EventHandler(
                            (object x, EventArgs y) =>
                            {
                            ErttManager.Stop();
                            }));
                }
            }
        }

        internal void PollTimerTick()
        {
            if (ErttManager != null)
            {
                // Settings stay locked while a run is in progress and unlock on the first tick
                // after it ends.
                ControllerManager.ErttForm.SetupPanel.Enabled = !ErttManager.IsRunning;
                ControllerManager.ErttForm.StopOnErrorCheckBox.Enabled = !ErttManager.IsRunning;
                ControllerManager.ErttForm.UartErrorsLabel.Text = ErttManager.PacketUARTErrors.ToString();
                ControllerManager.ErttForm.PacketReceivedLabel.Text = ErttManager.PacketSendSuccess.ToString();
                ControllerManager.ErttForm.PacketSentLabel.Text = ErttManager.PacketsSend.ToString();
                foreach (DataGridViewRow row in ControllerManager.ErttForm.ReportDataGridView.Rows)
                {
                    // Only rows created by OnStartClick carry a byte Tag. Any other rows are left
                    // untouched.
                    if (row.Tag != null && row.Tag is byte)
                    {
                        byte id = (byte)row.Tag;
                        Pridevex.PCController.Classes.TestRes res = ErttManager.GetTestRes(id);
                        // Columns 2 and 3 hold the last state and error count, which were seeded
                        // with 0 when the row was added.
                        row.Cells[2].Value = res.LastState.ToString();
                        row.Cells[3].Value = res.Errors.ToString();
                    }
                }
            }
        }

        internal void OnControllerChanged()
        {
            // If the form is missing or the controller is not connected, the group keeps its
            // current enabled state.
            if (ControllerManager.ErttForm != null &&
                ControllerManager.DocumentModel != null &&
                ControllerManager.DocumentModel.Controller != null &&
                ControllerManager.DocumentModel.Controller.ConnectionStatus == Pridevex.ZWave.Enums.ConnectionStatuses.Connected)
            {
                if (ControllerManager.DocumentModel.Controller.IsSupportedSerialApiCommand(Pridevex.ZWave.ZWaveDefinitions.FUNC_ID_ZW_SERIAL_API_TEST))
                {
                    ControllerManager.ErttForm.TxControlGroup(true);
                }
                else
                {
                    ControllerManager.ErttForm.TxControlGroup(false);
                }
            }
        }
        #endregion
    }
}
