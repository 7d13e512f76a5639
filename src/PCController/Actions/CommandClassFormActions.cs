/*
 * Drives the command-class form. It fills a combo box with the command classes the selected device
 * reports, lists the commands of the chosen class, and shows that command's parameters in a
 * property grid. It then sends the assembled frame to the device in one of three ways.
 * Device-selection events from the document model's currency manager rebuild the class list, and
 * each selection change re-runs the check that enables the send buttons. Calls that arrive off the
 * UI thread are re-posted with BeginInvoke. All three send handlers read the selections through
 * PrepareCommandData, build bytes with FillCommandData and hand the HAL method to
 * ControllerManager.DoAction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Application = Pridevex.ZWave.Application;
using Pridevex.PCController.Properties;


namespace Pridevex.PCController.Actions
{
    /// <summary>
    /// Binds the command-class form's UI events to the HAL object in CommandClassHAL. Every control
    /// is reached through ControllerManager.CommandClassForm, so that form must exist before any
    /// handler here runs.
    /// </summary>
    public class CommandClassFormActions : BaseAction
    {
        /// <summary>
        /// Taken from CustomLoader and initialized in the constructor. The send handlers pass its
        /// methods to DoAction as delegates, and the send-mode combo writes its SendMode.
        /// </summary>
        public CommandClassViewActions CommandClassHAL;

        /// <summary>
        /// Constructs actions and initializes properties.
        /// </summary>
        public CommandClassFormActions(ControllerManager controller)
            : base(controller)
        {
            CommandClassHAL = CustomLoader.CommandClassViewActions;
            // The HAL must get the log, exception and XML managers before any send.
            // AddQueueCommandCallback routes its queue requests back into
            // controller.AddQueueCommand.
            CommandClassHAL.Initialize(
                controller.LogManager, controller.ExceptionManager, controller.XmlDataManager);
            CommandClassHAL.AddQueueCommandCallback = new ActionsHAL.AddQueueCommandDelegate(
                controller.AddQueueCommand);
        }

        /// <summary>
        /// Handles form loading
        /// </summary>
        public void OnFormLoad(object sender, EventArgs e)
        {
            // Starts on the first send mode. If OnSendModeSelectedIndexChanged is wired to this
            // combo, the change also copies index 0 into CommandClassHAL.SendMode.
            ControllerManager.CommandClassForm.vcSendModeComboBox.SelectedIndex = 0;

            // The mode combo and its label are shown only when the HAL reports send-mode controls;
            // the index is still set either way.
            ControllerManager.CommandClassForm.vcSendModeComboBox.Visible = CommandClassHAL.HasSendModeControls();
            ControllerManager.CommandClassForm.vcSendModeLabel.Visible = CommandClassHAL.HasSendModeControls();

            // All three currency-manager events go to the same rebuild handler. A single device
            // change can raise more than one of them and so rebuild the list more than once.
            ControllerManager.DocumentModel.DevicesCurrencyManager.ListChanged += new ListChangedEventHandler(DevicesCollection_SelectedDeviceChanged);
            ControllerManager.DocumentModel.DevicesCurrencyManager.CurrentChanged += new EventHandler(DevicesCollection_SelectedDeviceChanged);
            ControllerManager.DocumentModel.DevicesCurrencyManager.PositionChanged += new EventHandler(DevicesCollection_SelectedDeviceChanged);

            // Sets the initial enabled state before any selection exists, so the send buttons
            // start disabled.
            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Handles drop-down for command classes combo-box
        /// </summary>
        public void OnCommandClassesComboBox_DropDown(object sender, EventArgs e)
        {
            // The list is built lazily here only when it is empty. Otherwise it is refreshed by
            // device changes or by Reload XML.
            if (ControllerManager.CommandClassForm.vcCommandClassesComboBox.Items.Count == 0)
            {
                ReBuildList();
            }
        }

        /// <summary>
        /// Handles form closing.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form is hidden instead, so the form and its event
            // subscriptions survive to be shown again. The menu check mark is cleared to match the
            // hidden form.
            ControllerManager.MainForm.CmdClassToolStripMenuItem.Checked = false;
            ControllerManager.CommandClassForm.Hide();
            e.Cancel = true;
        }

        public void OnDocumentModelStateChanged(object sender, EventArgs e)
        {
            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Lets the parameterless overload re-post itself to the UI thread.
        /// </summary>
        delegate void OnDocumentModelStateChangedDelegate();

        private void OnDocumentModelStateChanged()
        {
            // Guards against model events that arrive after the form was disposed; in that case
            // nothing is updated.
            if (ControllerManager.CommandClassForm != null &&
                !ControllerManager.CommandClassForm.IsDisposed)
            {
                if (ControllerManager.CommandClassForm.InvokeRequired)
                {
                    // BeginInvoke queues the same method on the UI thread and returns at once, so
                    // the controls change later, not before this call returns.
                    ControllerManager.CommandClassForm.BeginInvoke(new OnDocumentModelStateChangedDelegate(OnDocumentModelStateChanged));
                }
                else
                {
                    // A DevicesCurrencyManager Position of -1 means no device is selected. Both
                    // the controller and a selected device are needed to use the selectors and the
                    // grid.
                    ControllerManager.CommandClassForm.vcCommandClassesComboBox.Enabled = 
                        (ControllerManager.DocumentModel.Controller != null &&
                        ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1);

                    ControllerManager.CommandClassForm.vcCommandNameComboBox.Enabled =
                        (ControllerManager.DocumentModel.Controller != null &&
                        ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1);

                    ControllerManager.CommandClassForm.vcParametersGrid.Enabled =
                        (ControllerManager.DocumentModel.Controller != null &&
                        ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1);

                    // Sending additionally needs a class and a command chosen. The Meta and CRC16
                    // buttons copy this result, so all three send buttons are enabled or disabled
                    // together.
                    ControllerManager.CommandClassForm.vcSendButton.Enabled =
                       (ControllerManager.DocumentModel.Controller != null
                        && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1
                        && ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem != null
                        && ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem != null);

                    ControllerManager.CommandClassForm.vcSendMetaButton.Enabled =
                        ControllerManager.CommandClassForm.vcSendButton.Enabled;

                    ControllerManager.CommandClassForm.vcSendCRC16Button.Enabled =
                        ControllerManager.CommandClassForm.vcSendButton.Enabled;
                }
            }
        }

        /// <summary>
        /// Handles changing of send mode for commands
        /// </summary>
        public void OnSendModeSelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's index is used directly as the mode number, so the order of the combo's
            // items must match the HAL's mode numbering.
            CommandClassHAL.SendMode = ControllerManager.CommandClassForm.vcSendModeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Handles changing of selected command class
        /// </summary>
        public void OnCommandClassesSelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the commands and the grid first so a command from the previous class cannot
            // stay selected. If the new selection is not a CommandClass, the command list stays
            // empty.
            ControllerManager.CommandClassForm.vcCommandNameComboBox.Items.Clear();
            ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject = null;
            if (ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem != null &&
                ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem is Application.CommandClass)
            {
                Application.CommandClass commandClass = ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem as Application.CommandClass;
                if (commandClass.Command != null)
                {
                    foreach (Application.Command command in commandClass.Command)
                    {
                        ControllerManager.CommandClassForm.vcCommandNameComboBox.Items.Add(command);
                    }
                }
            }

            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Handles changing of selected command
        /// </summary>
        public void OnCommandSelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty collection is still assigned when no command or no parameters exist. This
            // lets PrepareCommandData find a ParameterWrapperCollection, so parameterless commands
            // can be sent.
            ParameterWrapperCollection parameters = new ParameterWrapperCollection();
            ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject = null;
            if (ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem != null &&
                ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem is Application.Command)
            {
                Application.Command command = ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem as Application.Command;
                if (command.Param != null)
                {
                    foreach (Application.Param param in command.Param)
                    {
                        // Each declared Param becomes an editable value in declaration order. That
                        // order is kept by ToParamValueList and passed to FillParameters when the
                        // frame is built.
                        parameters.Add(Application.ParamValue.CreateParamValue(param));
                    }
                }
            }
            ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject = parameters;
            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Handles Reload XML button click
        /// </summary>
        public void OnCommandReloadXmlClick(object sender, EventArgs e)
        {
            // The XML is reloaded before the rebuild, and the rebuild clears commands and the
            // grid. This drops any selection that still refers to objects from the old XML.
            ControllerManager.ReloadXml();
            ReBuildList();
        }

        /// <summary>
        /// Handles Send button click
        /// </summary>
        public void OnCommandSendClick(object sender, EventArgs e)
        {
            Application.CommandClass cmdClass;
            Application.Command cmd;
            List<Application.ParamValue> parameterValues;

            // Every output is null unless the class, command and parameter grid all hold objects
            // of the expected types, which turns the send into a no-op.
            PrepareCommandData(out cmdClass, out cmd, out parameterValues);

            if (cmdClass != null && cmd != null &&
                ControllerManager.DocumentModel.CurrentDevice != null)
            {
                byte[] data = FillCommandData(cmdClass, cmd, parameterValues);

                // The object array must follow the FunctionCaller's generic parameter order:
                // controller, device, data, substitute mode. Here substitution is fixed to Off,
                // and the function ID is FUNC_ID_ZW_SEND_DATA.
                ControllerManager.DoAction(
                     new FunctionCaller<bool, Pridevex.ZWave.Devices.IController, Pridevex.ZWave.Devices.IDeviceInfo, byte[], SubstituteModes>(
                              CommandClassHAL.SendDataWrapper),
                     new object[4] { ControllerManager.DocumentModel.Controller,
                         ControllerManager.DocumentModel.CurrentDevice, data, SubstituteModes.Off },
                     Resources.MsgSendCommand, true, (byte)FunctionIDs.FUNC_ID_ZW_SEND_DATA);
            }
        }

        /// <summary>
        /// Fills out byte array with command data 
        /// </summary>
        private byte[] FillCommandData(Application.CommandClass cmdClass, Application.Command cmd, List<Application.ParamValue> parameterValues)
        {
            byte[] data = null;

            // A null result is treated as "no parameter bytes", not as an error.
            byte[] dataParam = ControllerManager.XmlDataManager.FillParameters(parameterValues);
            if (dataParam != null)
            {
                // The frame is the class key, then the command key, then the parameter bytes. For
                // example, class key 5, command key 2 and parameter bytes {7, 9} give the four
                // bytes {5, 2, 7, 9}.
                data = new byte[2 + dataParam.Length];
                data[0] = cmdClass.KeyId;
                data[1] = cmd.KeyId;

                System.Array.Copy(dataParam, 0, data, 2, dataParam.Length);
            }
            else
            {
                // Without parameter bytes the frame is just the two keys.
                data = new byte[2] { cmdClass.KeyId, cmd.KeyId };
            }

            return data;
        }

        private void PrepareCommandData(out Application.CommandClass cmdClass,
            out Application.Command cmd, out List<Application.ParamValue> parameterValues)
        {
            // The outputs are reset first so callers can detect an incomplete selection by testing
            // for null.
            cmdClass = null;
            cmd = null;
            parameterValues = null;
            ParameterWrapperCollection parameters = null;

            if (ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem != null &&
                ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem is Application.CommandClass &&
                ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem != null &&
                ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem is Application.Command &&
                ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject != null &&
                ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject is ParameterWrapperCollection)
            {
                cmdClass = (Application.CommandClass)ControllerManager.CommandClassForm.vcCommandClassesComboBox.SelectedItem;
                cmd = (Application.Command)ControllerManager.CommandClassForm.vcCommandNameComboBox.SelectedItem;
                parameters = (ParameterWrapperCollection)ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject;

                if (parameters != null)
                {
                    // Converts the grid's wrappers back into ParamValue objects for
                    // FillParameters.
                    parameterValues = parameters.ToParamValueList();
                }
            }
        }

        /// <summary>
        /// Handles SendMeta button click
        /// </summary>
        public void OnCommandSendMetaClick(object sender, EventArgs e)
        {
            Application.CommandClass cmdClass;
            Application.Command cmd;
            List<Application.ParamValue> parameterValues;

            PrepareCommandData(out cmdClass, out cmd, out parameterValues);

            if (cmdClass != null && cmd != null &&
                ControllerManager.DocumentModel.CurrentDevice != null)
            {
                byte[] data = FillCommandData(cmdClass, cmd, parameterValues);

                // Same payload as Send, but through SendMetaCommand, which returns
                // TransmitStatuses. It takes three arguments with no substitute mode and reports
                // FUNC_ID_ZW_SEND_DATA_META.
                ControllerManager.DoAction(
                    new FunctionCaller<TransmitStatuses, Pridevex.ZWave.Devices.IController, Pridevex.ZWave.Devices.IDeviceInfo, byte[]>(
                        CommandClassHAL.SendMetaCommand),
                        new object[3] { ControllerManager.DocumentModel.Controller,
                                    ControllerManager.DocumentModel.CurrentDevice, data },
                        Resources.MsgSendCommand, true, (byte)FunctionIDs.FUNC_ID_ZW_SEND_DATA_META);
            }
        }

        /// <summary>
        /// Handles SendCRC16 button click
        /// </summary>
        public void OnCommandSendCRC16Click(object sender, EventArgs e)
        {
            Application.CommandClass cmdClass;
            Application.Command cmd;
            List<Application.ParamValue> parameterValues;

            PrepareCommandData(out cmdClass, out cmd, out parameterValues);

            if (cmdClass != null && cmd != null &&
                ControllerManager.DocumentModel.CurrentDevice != null)
            {
                byte[] data = FillCommandData(cmdClass, cmd, parameterValues);

                // Same shape as the Meta send, but calls SendCRC16Command and reports
                // FUNC_ID_ZW_SEND_DATA as its function ID.
                ControllerManager.DoAction(
                    new FunctionCaller<TransmitStatuses, Pridevex.ZWave.Devices.IController, Pridevex.ZWave.Devices.IDeviceInfo, byte[]>(
                        CommandClassHAL.SendCRC16Command),
                        new object[3] { ControllerManager.DocumentModel.Controller,
                                    ControllerManager.DocumentModel.CurrentDevice, data },
                        Resources.MsgSendCommand, true, (byte)FunctionIDs.FUNC_ID_ZW_SEND_DATA);
            }
        }

        /// <summary>
        /// Handles changing of selected device
        /// </summary>
        private void DevicesCollection_SelectedDeviceChanged(object sender, EventArgs e)
        {
            // Wired to ListChanged, CurrentChanged and PositionChanged in OnFormLoad.
            ReBuildList();
        }

        delegate void ReBuildListDelegate();

        /// <summary>
        /// Builds list of command classes.
        /// </summary>
        private void ReBuildList()
        {
            // Currency-manager events may be raised off the UI thread. The call is then queued to
            // the form's thread and the list is rebuilt later.
            if (ControllerManager.CommandClassForm.InvokeRequired)
            {
                ControllerManager.CommandClassForm.BeginInvoke(new ReBuildListDelegate(ReBuildList));
            }
            else
            {
                BuildList();
            }
        }

        /// <summary>
        /// Builds list of command classes.
        /// </summary>
        private void BuildList()
        {
            // All three controls are cleared so nothing from the previous device remains. With no
            // current device, or no supported-class list, the class combo stays empty.
            ControllerManager.CommandClassForm.vcCommandClassesComboBox.Items.Clear();
            ControllerManager.CommandClassForm.vcCommandNameComboBox.Items.Clear();
            ControllerManager.CommandClassForm.vcParametersGrid.SelectedObject = null;

            if (ControllerManager.DocumentModel.CurrentDevice != null)
            {
                byte[] parametersId = new byte[0];
                if (ControllerManager.DocumentModel.CurrentDevice.SupportedCommandClasses != null)
                {
                    byte nodeId = ControllerManager.DocumentModel.CurrentDevice.Id;
                    // The key for COMMAND_CLASS_BASIC is looked up by name from the XML data
                    // rather than fixed in code.
                    byte commandClassId = ControllerManager.XmlDataManager.GetCommandClassKey("COMMAND_CLASS_BASIC");

                    // If the controller's store does not list this class for the node, it is
                    // passed as an extra so it appears ahead of the device's own classes.
                    // Otherwise only the reported classes are shown.
                    if (!ControllerManager.DocumentModel.Controller.CommandClassesStore.IsSupported(nodeId, commandClassId))
                    {
                        FillCC(ControllerManager.DocumentModel.CurrentDevice.SupportedCommandClasses, commandClassId);
                    }
                    else
                    {
                        FillCC(ControllerManager.DocumentModel.CurrentDevice.SupportedCommandClasses);
                    }
                }
            }
        }

        /// <summary>
        /// Adds extra class IDs first, then the device's list. An ID of 0 is skipped, and each ID
        /// may map to several CommandClass entries, all of which are added. Duplicates are not
        /// filtered, so an ID in both arrays would be listed twice.
        /// </summary>
        private void FillCC(byte[] cmdClasses, params byte[] addCmdClasses)
        {
            byte cmdClassId;
            List<Application.CommandClass> commandClass;

            if ((addCmdClasses != null) && (addCmdClasses.Length > 0))
            {
                foreach (byte addCmdClassId in addCmdClasses)
                {
                    cmdClassId = addCmdClassId;
                    if (cmdClassId > 0)
                    {
                        commandClass = ControllerManager.XmlDataManager.FindCommandClasses(cmdClassId);
                        if (commandClass != null)
                        {
                            foreach (Application.CommandClass commandClassLoaded in commandClass)
                            {
                                ControllerManager.CommandClassForm.vcCommandClassesComboBox.Items.Add(commandClassLoaded);
                            }
                        }
                    }
                }
            }

            // cmdClasses is enumerated without a null check; BuildList calls this only after
            // checking SupportedCommandClasses for null.
            foreach (byte cmdClass in cmdClasses)
            {
                cmdClassId = cmdClass;
                if (cmdClassId > 0)
                {
                    commandClass = ControllerManager.XmlDataManager.FindCommandClasses(cmdClassId);
                    if (commandClass != null)
                    {
                        foreach (Application.CommandClass commandClassLoaded in commandClass)
                        {
                            ControllerManager.CommandClassForm.vcCommandClassesComboBox.Items.Add(commandClassLoaded);
                        }
                    }
                }
            }
        }
    }
}
