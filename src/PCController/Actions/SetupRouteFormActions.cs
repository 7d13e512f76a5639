/*
 * Drives the Setup Route window: it assigns a return route from a selected source node to a
 * selected destination node, or deletes the source's return routes. Both list views share the
 * document model's RoutesCollection, and the buttons read its SelectedSourceRoute and
 * SelectedDestinationRoute. ProcessReturnRoute runs inside ControllerManager.DoAction. It either
 * calls the controller at once or wraps the call in a QueueAction stored per source node,
 * depending on the source device's flags. The form is hidden instead of closed, so the same
 * instance and its bindings survive between openings.
 */
using System;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using System.Windows.Forms;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.PCController.Properties;

namespace Pridevex.PCController.Actions
{
    public class SetupRouteFormActions : BaseAction
    {
        /// <summary>
        /// These private delegate types let QueueAction call AssignReturnRoute and
        /// RemoveReturnRoute later. The object arrays built below must list controller, source id
        /// and destination id in this parameter order.
        /// </summary>
        private delegate void AssignReturnRouteDelegate(Pridevex.ZWave.Devices.IController controller, byte sourceId, byte destinationId);
        private delegate void RemoveReturnRouteDelegate(Pridevex.ZWave.Devices.IController controller, byte sourceId);
        /// <summary>
        /// Parameterless signature so the state refresh can be re-posted to the UI thread with
        /// BeginInvoke.
        /// </summary>
        private delegate void OnDocumentModelStateChangedDelegate();

        public SetupRouteFormActions(ControllerManager controller)
            : base(controller)
        {
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            ControllerManager.SetupRouteForm.vcSourceListView.DataSource = ControllerManager.DocumentModel.RoutesCollection;
            ControllerManager.SetupRouteForm.vcDestinationListView.DataSource = ControllerManager.DocumentModel.RoutesCollection;
            // Runs once on load so the buttons and lists start in a state that matches the current
            // controller and selection.
            this.OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Cancelling the close and hiding the form keeps it alive for reuse. The menu item's check
        /// mark is cleared so it shows the window as hidden.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            ControllerManager.MainForm.SetupRouteToolStripMenuItem.Checked = false;
            ControllerManager.SetupRouteForm.Hide();
            e.Cancel = true;
        }

        public void OnDocumentModelStateChanged(object sender, EventArgs e)
        {
            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Enables the controls from the model: both lists need a controller, and the Assign and
        /// Delete buttons also need a selected source and a selected destination. Calls from a
        /// non-UI thread are re-posted with BeginInvoke and return at once, so the control updates
        /// happen only on the UI thread. A null or disposed form is ignored.
        /// </summary>
        private void OnDocumentModelStateChanged()
        {
            if (ControllerManager.SetupRouteForm != null && !ControllerManager.SetupRouteForm.IsDisposed)
            {
                if (ControllerManager.SetupRouteForm.InvokeRequired)
                {
                    ControllerManager.SetupRouteForm.BeginInvoke(new OnDocumentModelStateChangedDelegate(OnDocumentModelStateChanged));
                    return;
                }

                ControllerManager.SetupRouteForm.vcAssignToolStripButton.Enabled = (ControllerManager.DocumentModel.Controller != null
                                                                                && ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute != null
                                                                                && ControllerManager.DocumentModel.RoutesCollection.SelectedDestinationRoute != null);
                ControllerManager.SetupRouteForm.vcDeleteToolStripButton.Enabled = (ControllerManager.DocumentModel.Controller != null
                                                                                && ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute != null
                                                                                && ControllerManager.DocumentModel.RoutesCollection.SelectedDestinationRoute != null);
                ControllerManager.SetupRouteForm.vcSourceListView.Enabled = (ControllerManager.DocumentModel.Controller != null);
                ControllerManager.SetupRouteForm.vcDestinationListView.Enabled = (ControllerManager.DocumentModel.Controller != null);
            }
        }

        public void OnAssignButtonClick(object sender, EventArgs e)
        {
            ProcessReturnRoute(true);
        }

        public void OnDeleteButtonClick(object sender, EventArgs e)
        {
            ProcessReturnRoute(false);
        }

        /// <summary>
        /// Assign needs both a source and a destination selected, while delete needs only a source;
        /// without them nothing happens.
        /// </summary>
        private void ProcessReturnRoute(bool isAssign)
        {
            if (isAssign)
            {
                if (ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute != null
                    && ControllerManager.DocumentModel.RoutesCollection.SelectedDestinationRoute != null)
                {
                    ControllerManager.DoAction(delegate(object e, EventArgs x)
                    {
                        Pridevex.ZWave.Devices.IController controller = ControllerManager.DocumentModel.Controller;
                        try
                        {
                            Pridevex.ZWave.Devices.IDeviceInfo device = ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device;
                            // The call runs at once when the source is listening, has its command
                            // queue overridden, or has bit 32 or 64 of Security set. A node with
                            // none of these is queued instead. For example, a non-listening node
                            // with Security 0 gets a QueueAction under its own node id.
                            if (device.IsListening || device.IsCommandQueueOverrided || (device.Security & 32) != 0 || (device.Security & 64) != 0)
                            {
                                this.AssignReturnRoute(controller, device.Id, ControllerManager.DocumentModel.RoutesCollection.SelectedDestinationRoute.Device.Id);
                            }
                            else
                            {
                                // The node ids are copied into the argument array now, so the
                                // queued call uses the nodes selected at click time even if the
                                // selection changes before it runs.
                                QueueAction queueAction = new QueueAction(
                                                                            new SetupRouteFormActions.AssignReturnRouteDelegate(this.AssignReturnRoute),
                                                                            new object[]
                                                                            {
									                                            controller, device.Id, ControllerManager.DocumentModel.RoutesCollection.SelectedDestinationRoute.Device.Id
								                                            },
                                                                            Resources.MsgAssignReturnRoute,
                                                                            false,
                                                                            0,
                                                                            "Assign Return Route",
                                                                            0);
                                ControllerManager.AddQueueCommand(ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device.Id, queueAction);
                                ControllerManager.LogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Assign Return Route", ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device.Id));
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    , null, Resources.MsgAssignReturnRoute, false);
                }
            }
            else
            {
                if (ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute != null)
                {
                    ControllerManager.DoAction(delegate(object e, EventArgs x)
                    {
                        Pridevex.ZWave.Devices.IController controller = ControllerManager.DocumentModel.Controller;
                        try
                        {
                            Pridevex.ZWave.Devices.IDeviceInfo device = ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device;
                            // Same immediate-or-queued rule as the assign branch, applied to the
                            // source node only.
                            if (device.IsListening || device.IsCommandQueueOverrided || (device.Security & 32) != 0 || (device.Security & 64) != 0)
                            {
                                this.RemoveReturnRoute(controller, device.Id);
                            }
                            else
                            {
                                QueueAction queueAction = new QueueAction(
                                                                            new SetupRouteFormActions.RemoveReturnRouteDelegate(this.RemoveReturnRoute),
                                                                            new object[]
                                                                            {
									                                            controller, device.Id
								                                            },
                                                                            Resources.MsgAssignReturnRoute,
                                                                            false,
                                                                            0,
                                                                            "Remove Return Route",
                                                                            0);
                                ControllerManager.AddQueueCommand(ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device.Id, queueAction);
                                ControllerManager.LogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Remove Return Route", ControllerManager.DocumentModel.RoutesCollection.SelectedSourceRoute.Device.Id));
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    , null, Resources.MsgAssignReturnRoute, false);
                }
            }
        }

        /// <summary>
        /// Reopens a port in OpenedError before deleting. Failures go to the ExceptionManager and
        /// are not rethrown, so a queued removal does not raise an error to its caller.
        /// </summary>
        private void RemoveReturnRoute(Pridevex.ZWave.Devices.IController controller, byte sourceId)
        {
            try
            {
                if (controller.ConnectionStatus == Pridevex.ZWave.Enums.ConnectionStatuses.OpenedError)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.DeleteReturnRoute(sourceId);
            }
            catch (Exception ex)
            {
                ControllerManager.ExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Deletes the source's existing return routes before assigning the new one, so the node
        /// ends up with the route to the chosen destination. There is no reopen or catch here, so
        /// exceptions reach the caller; on the immediate path they propagate through the DoAction
        /// delegate.
        /// </summary>
        private void AssignReturnRoute(Pridevex.ZWave.Devices.IController controller, byte sourceId, byte destinationId)
        {
            controller.DeleteReturnRoute(sourceId);
            controller.AssignReturnRoute(sourceId, destinationId);

        }
    }
}
