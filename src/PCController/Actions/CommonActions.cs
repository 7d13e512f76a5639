/*
 * Loads the connected controller's state and turns its included nodes into the lists the forms
 * show. SetUpController is the entry point: it opens a log, pauses CustomLoader's ACH processing,
 * reads nodes and capabilities through ControllerManager.DoAction, and may enable SUC on a
 * near-empty primary network. It then initialises CustomLoader (InitializeEntryPointHAL), rebuilds
 * the document model lists (FillDataSources), notifies the ERTT actions and resumes ACH
 * processing. CustomLoader calls back into GetSelectedDevices to read the node grid's selection,
 * and FinalizeEntryPointHAL closes CustomLoader. DetectDevice stands apart: it probes a port with
 * a throwaway controller.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Pridevex.PCController.Classes;
using EndPointHAL = Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.PCController.Controllers;
using Pridevex.ZWave.Devices;
using System.Windows.Forms;
using Pridevex.ZWave.XmlSerialization;

namespace Pridevex.PCController.Actions
{
    public class CommonActions : BaseAction
    {

        /// <summary>
        /// True until the first SetUpController call completes its SUC check, so automatic SUC
        /// enabling is tried at most once per instance.
        /// </summary>
        private bool isStartUp = true;

        public CommonActions(ControllerManager controller)
            : base(controller)
        {

        }

        /// <summary>
        /// Rebuilds the device lists from the controller's IncludedNodes. Every list is cleared
        /// first, so repeated calls replace the contents rather than append. PollDevices and
        /// AssociativeGroups are cleared here but not refilled.
        /// </summary>
        private void FillDataSources()
        {
            ControllerManager.DocumentModel.Devices.Clear();
            ControllerManager.DocumentModel.PollDevices.Clear();
            ControllerManager.DocumentModel.AssociativeDevices.Clear();
            ControllerManager.DocumentModel.AssociativeGroups.Clear();
            ControllerManager.DocumentModel.RoutesCollection.ClearRoutes();

            Pridevex.ZWave.Application.GenericDevice genericDevice;
            foreach (IDeviceInfo device in ControllerManager.DocumentModel.Controller.IncludedNodes)
            {
                // The display type comes from the XML generic-device table, preferring Text and
                // falling back to Name; an unknown generic class gets a "Generic Device:" label
                // plus its hex code.
                genericDevice = ControllerManager.XmlDataManager.FindGenericDevice(device.Generic);
                if (genericDevice != null)
                {
                    device.Type = (String.IsNullOrEmpty(genericDevice.Text) ? genericDevice.Name : genericDevice.Text);
                }
                else
                {
                    device.Type = "Generic Device:" + Framework.Tools.GetHex(device.Generic);
                }

                // The role type runs after the generic lookup and overwrites its label for these
                // three roles; other roles keep the generic label.
                switch (device.RoleType)
                {
                    case Pridevex.ZWave.Enums.RoleTypes.SLAVE_ALWAYS_ON:
                        device.Type = "Switch ON/OFF (Z-Wave+, Role Type: AOS)"; // special case
                        break;
                    case Pridevex.ZWave.Enums.RoleTypes.REPORTING_SLAVE:
                        device.Type = "Sensor PIR (Z-Wave+, Role Type: RSS)";// special case
                        break;
                    case Pridevex.ZWave.Enums.RoleTypes.LISTENING_SLAVE:
                        device.Type = "DoorLock KeyPad (Z-Wave+, Role Type: LSS)";// special case
                        break;
                }

                ControllerManager.DocumentModel.AddDevice(device);

                // A device goes into AssociativeDevices only if it has a command class list and
                // the store reports the Association class for its node id.
                if (device.SupportedCommandClasses != null &&
                    ControllerManager.DocumentModel.Controller.CommandClassesStore.IsSupported(device.Id, ControllerManager.XmlDataManager.GetCommandClassKey("COMMAND_CLASS_ASSOCIATION")))
                {
                    ControllerManager.DocumentModel.AssociativeDevices.Add(device);
                }

                // Binary and multilevel sensors become route sources. The next check marks
                // switches, controllers, repeaters, entry control and thermostats as destinations,
                // and these generic keys do not overlap.
                if (device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SENSOR_BINARY") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SENSOR_MULTILEVEL"))
                {
                    ControllerManager.DocumentModel.RoutesCollection.AddSourceRoute(device);
                }

                if (device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SWITCH_BINARY") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SWITCH_MULTILEVEL") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_STATIC_CONTROLLER") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_GENERIC_CONTROLLER") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_REPEATER_SLAVE") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_ENTRY_CONTROL") ||
                    device.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_THERMOSTAT"))
                {
                    ControllerManager.DocumentModel.RoutesCollection.AddDestinationRoute(device);
                }
            }
        }

        /// <summary>
        /// Ordering matters here. The controller data must be loaded before FillDataSources reads
        /// IncludedNodes, and ACH processing stays paused from before the load until after
        /// CustomLoader is initialised and the lists are rebuilt.
        /// </summary>
        public void SetUpController()
        {
            ControllerManager.LogManager.CreateLogFile(ControllerManager.DocumentModel.Controller.SerialPort, ControllerManager.AppDataPath, ControllerManager.UserDataPath);

            CustomLoader.Instance.PauseProcessACH();
            ControllerManager.DoAction(delegate(object e, EventArgs x)
            {
                try
                {
                    // A port left in OpenedError is reopened on its stored serial port before any
                    // command is sent.
                    if (ControllerManager.DocumentModel.Controller.ConnectionStatus == Pridevex.ZWave.Enums.ConnectionStatuses.OpenedError)
                    {
                        ControllerManager.DocumentModel.Controller.Open(ControllerManager.DocumentModel.Controller.SerialPort);
                    }
                    // The command class and role type stores are loaded before GetNodes, because
                    // FillDataSources later queries CommandClassesStore for each node.
                    ControllerManager.DocumentModel.Controller.CommandClassesStore.Load();
                    ControllerManager.DocumentModel.Controller.RoleTypesStore.Load();
                    ControllerManager.DocumentModel.Controller.GetNodes();
                    ControllerManager.DocumentModel.Controller.GetCapabilities();
                    ControllerManager.DocumentModel.Controller.GetControllerCapabilities();
                    ControllerManager.DocumentModel.Controller.Memory.GetId();
                    ControllerManager.DocumentModel.Controller.GetSUCNodeID();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            , null, Properties.Resources.MsgLoadingNodes, false);
            // SUC is enabled only when the controller is not secondary, reports fewer than two
            // included nodes (for example just itself) and this is the first setup. A null
            // IncludedNodes skips the step.
            if ((ControllerManager.DocumentModel.Controller.NetworkRole & Pridevex.ZWave.Enums.ControllerRoles.Secondary) == 0)
            {
                if (ControllerManager.DocumentModel.Controller.IncludedNodes != null)
                {
                    if (ControllerManager.DocumentModel.Controller.IncludedNodes.Count < 2)
                    {
                        if (isStartUp)
                        {
                            ControllerManager.Actions.ControllerFormActions.EnableSucSis(Pridevex.ZWave.Enums.ControllerRoles.SUC);
                        }
                    }
                }
            }
            if (isStartUp)
            {
                isStartUp = false;
            }
            ControllerManager.LogManager.LogMessage("Controller Network Role: " + ControllerManager.DocumentModel.Controller.NetworkRole.ToString());
            InitializeEntryPointHAL();
            FillDataSources();
            ControllerManager.Actions.ErttFormActions.OnControllerChanged();
            CustomLoader.Instance.ResumeProcessACH();
        }

        /// <summary>
        /// Hands the controller, the last used device setting and the shared managers to the
        /// CustomLoader singleton. It also registers GetSelectedDevices as its selection callback.
        /// </summary>
        private void InitializeEntryPointHAL()
        {
            ControllerManager.DoAction(delegate(object e, EventArgs x)
            {
                try
                {
                    CustomLoader.Instance.MainForm = ControllerManager.MainForm;
                    CustomLoader.Instance.Initialize(ControllerManager.DocumentModel.Controller, Properties.Settings.Default.LastUsedDevice, ControllerManager.LogManager, ControllerManager.ExceptionManager, ControllerManager.XmlDataManager);
                    CustomLoader.Instance.GetSelectedNodesCallback = new GetSelectedNodes(GetSelectedDevices);
                    // InjectUIControl adds to the main form's first menu item and dock panel, so
                    // it is queued onto the UI thread with BeginInvoke.
                    ControllerManager.MainForm.BeginInvoke((EventHandler)delegate
                        {
                            CustomLoader.Instance.InjectUIControl((ToolStripMenuItem)ControllerManager.MainForm.MenuMain.Items[0], ControllerManager.MainForm.DockPanelMain);
                        }
                    );
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            , null, Properties.Resources.MsgLoadingNodes, false);
        }
        public void FinalizeEntryPointHAL()
        {
            ControllerManager.DoAction(delegate(object e, EventArgs x)
            {
                try
                {
                    CustomLoader.Instance.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            , null, Properties.Resources.MsgLoadingNodes, false);
        }

        /// <summary>
        /// Probes a port by opening a new controller and asking for its version. The controller is
        /// closed in the finally block on both paths, so a non-null result is already closed and
        /// has to be reopened before use. Any exception from Open or GetVersion makes the method
        /// return null.
        /// </summary>
        public IController DetectDevice(string deviceId, bool isRemoteSerialApi)
        {
            bool failed = false;

            IController controller = null;
            controller = ControllerManager.ZWaveManager.ApplicationLayer.CreateController();

            try
            {
                controller.Open(deviceId);
                controller.GetVersion();
            }
            catch (Exception)
            {
                failed = true;
            }
            finally
            {
                if (controller != null)
                {
                    controller.Close();
                }
            }

            if (failed)
            {
                return null;
            }
            return controller;
        }

        /// <summary>
        /// Returns the devices bound to the selected rows of the node grid, in SelectedRows order.
        /// Rows whose bound item is not an IDeviceInfo are skipped, and with excludeConnectedDevice
        /// set the node whose Id equals the controller's own Id is left out.
        /// </summary>
        public List<IDeviceInfo> GetSelectedDevices(bool excludeConnectedDevice)
        {
            List<IDeviceInfo> returned = new List<IDeviceInfo>();
            foreach (var selected in ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.SelectedRows)
            {
                IDeviceInfo device = ((DataGridViewRow)selected).DataBoundItem as IDeviceInfo;
                if (device != null)
                {
                    if (!excludeConnectedDevice || device.Id != ControllerManager.DocumentModel.Controller.Id)
                    {
                        returned.Add(device);
                    }
                }
            }

            return returned;
        }
    }
}
