/*
 * Connects the node window of the controller app to the node-level network operations and keeps
 * the document model's device list, the associative-device list and the route lists in step with
 * what those operations report. The constructor takes the shared NodesViewActions instance, hands
 * it the manager's logging, queue and XML services, and subscribes to its ItemChanged and
 * NodeAdded events. Button handlers pass work to ControllerManager.DoAction or, for some devices,
 * to the per-node command queue, and then apply the result through AddControllerNode or
 * RemoveControllerNodeInternal. nodesAddedFailedList is the state shared between the add handlers,
 * the node-status callback and AddControllerNode. OnFormLoad must run before the grid, tree view
 * and button states work, because it creates the columns, binds the data and first sets which
 * buttons are enabled.
 */
namespace Pridevex.PCController.Actions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Pridevex.Framework;
    using Pridevex.Framework.UI.Controls;
    using Pridevex.PCController.Classes;
    using Pridevex.PCController.Controllers;
    using Pridevex.PCController.Properties;
    using Pridevex.ZWave.Application;
    using Pridevex.ZWave.CommandClasses;
    using Pridevex.ZWave.Devices;
    using Pridevex.ZWave.Enums;
    using Pridevex.ZWave.Events;
    using Pridevex.ZWave.SerialPortApplication;
    using Pridevex.ZWave.ZWaveHAL;
    using Pridevex.ZWave.ZWaveHAL.Actions;

    /// <summary>
    /// Action set behind the node form: form events, toolbar commands, and the document-model
    /// updates that follow node inclusion, exclusion and replacement.
    /// </summary>
    public class NodeFormActions : BaseAction
    {
        #region Fields

        /// <summary>
        /// Node-operation layer taken from CustomLoader in the constructor. Every network request
        /// in this class goes through one of its methods.
        /// </summary>
        private NodesViewActions NodesHAL;
        /// <summary>
        /// Ids of nodes reported with NodeStatuses.Failed. The add handlers clear it before they
        /// start, OnControllerNodeStatusChanged fills it, and AddControllerNode reads it to skip
        /// those nodes. Ids can appear more than once, which only matters to Contains, so it does
        /// no harm.
        /// </summary>
        private List<byte> nodesAddedFailedList = new List<byte>();

        #endregion Fields

        #region Constructors

        public NodeFormActions(ControllerManager controller)
            : base(controller)
        {
            // The order of these steps matters. Initialize and both callbacks must be set before
            // any action runs, so that queued commands reach the manager's queue. The events must
            // be wired before the first add, or its NodeAdded would be missed.
            NodesHAL = CustomLoader.NodesViewActions;
            NodesHAL.Initialize(controller.LogManager, controller.ExceptionManager, controller.XmlDataManager);
            NodesHAL.AddQueueCommandCallback = controller.AddQueueCommand;
            NodesHAL.ExecuteQueueCommandCallback = controller.ExecuteQueueCommand;
            NodesHAL.ItemChanged += NodesHAL_ItemChanged;
            NodesHAL.NodeAdded += NodesHAL_NodeAdded;
            // Gives the same instance to the base class as ActionsHAL, so base-class code and this
            // class work on one object.
            ActionsHAL = NodesHAL;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// This is how newly included devices reach the document model. The add handlers ignore
        /// their own return values and rely on this event instead.
        /// </summary>
        private void NodesHAL_NodeAdded(object sender, NodeEventArgs e)
        {
            AddControllerNode(e.Device);
        }

        /// <summary>
        /// Puts an updated device object into the document model in place of the old one at the
        /// same list position, so the grid and tree show the new data without losing the user's
        /// selection. It also refreshes the node's entry in the associative list.
        /// </summary>
        void NodesHAL_ItemChanged(object sender, EventArgs e)
        {
            int currentIndex = -1;
            if (sender != null)
            {
                if (sender is IDeviceInfo)
                {
                    IDeviceInfo receivedNode = (IDeviceInfo)sender;
                    // Only nodes with a known command class list are checked for association
                    // support. RemoveAssociativeDevice runs before Add so that a repeated update
                    // cannot add the same node twice.
                    if (receivedNode.SupportedCommandClasses != null)
                    {
                        if (ControllerManager.DocumentModel.Controller.CommandClassesStore.IsSupported(receivedNode.Id, ControllerManager.XmlDataManager.GetCommandClassKey("COMMAND_CLASS_ASSOCIATION")))
                        {
                            ControllerManager.DocumentModel.RemoveAssociativeDevice(receivedNode.Id);
                            ControllerManager.DocumentModel.AssociativeDevices.Add(receivedNode);
                            ControllerManager.DocumentModel.SetDocumentModelStateChanged();
                        }
                    }

                    // Linear search for the position of the received id. When the id is not
                    // present, the loop runs to the end and currentIndex is left at Count-1. For
                    // example, with ids [1,5,7] and a received 5 the index is 1, but with a
                    // received 9 it is 2. An empty list leaves it at -1.
                    foreach (IDeviceInfo di in ControllerManager.DocumentModel.Devices)
                    {
                        currentIndex++;
                        if (di.Id == receivedNode.Id)
                        {
                            break;
                        }
                    }
					// This second id check rejects the "not found" case from the loop. In the
					// example with received 9, Devices[2].Id is 7, so nothing is replaced.
					if (currentIndex > -1 && ControllerManager.DocumentModel.Devices[currentIndex].Id == receivedNode.Id)
					{
                        // The indexes of the selected rows are saved before the list changes, so
                        // the same rows can be selected again after the replacement.
                        DataGridViewSelectedRowCollection rows = ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.SelectedRows;
                        List<int> indexes = new System.Collections.Generic.List<int>();
                        foreach (DataGridViewRow row in rows)
                        {
                            indexes.Add(row.Index);
                        }
						// The element is replaced by RemoveAt and then Insert at the same index,
						// so the order of the list is kept. The currency position is then moved to
						// the replaced device, which makes it current and fires CurrentChanged,
						// and that refreshes the button states.
						ControllerManager.DocumentModel.Devices.RemoveAt(currentIndex);
						ControllerManager.DocumentModel.Devices.Insert(currentIndex,receivedNode);
						ControllerManager.DocumentModel.DevicesCurrencyManager.Position = currentIndex;
                        // Selects each row whose index was selected before. The match is by row
                        // index, not by device, and that works because the replaced device has the
                        // same index.
                        foreach (DataGridViewRow row in ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.Rows)
                        {
                            row.Selected = indexes.Contains(row.Index);
                        }
					}
                }
            }
        }
        #region Form Events
        /// <summary>
        /// Sets up the node grid and the info tree, then hooks currency changes. It must run on the
        /// UI thread, because BindData captures that thread's synchronization context.
        /// </summary>
        public void OnFormLoad(object sender, EventArgs e)
        {
            ControllerManager.NodeForm.nodeGridViewControl.btndSetSUC.Text = "Set SUC/SIS";
            DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            // The two image columns show an image from the grid control's shared Images list when
            // the bound value is true: index 0 for Listening and index 1 for Virtual.
            DataGridViewBitImageColumn isListening = new DataGridViewBitImageColumn();
            DataGridViewCheckBoxColumn isCommandQueueOverrided = new DataGridViewCheckBoxColumn();
            DataGridViewBitImageColumn isVirtual = new DataGridViewBitImageColumn();
            id.Name = "colId";
            id.HeaderText = "Id";
            id.DataPropertyName = "Id";
            id.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            type.Name = "colType";
            type.HeaderText = "Type";
            type.DataPropertyName = "Type";
            type.MinimumWidth = 100;
            type.FillWeight = 100F;
            type.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            isListening.Name = "colIsListening";
            isListening.HeaderText = "Listening";
            isListening.DataPropertyName = "IsListening";
            isListening.Images = ControllerManager.NodeForm.nodeGridViewControl.Images;
            isListening.TrueImageIndex = 0;
            isListening.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            isListening.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            isListening.MinimumWidth = 30;

            isCommandQueueOverrided.Name = "colCommandQueueOverrided";
            isCommandQueueOverrided.HeaderText = "Queue Overrided";
            isCommandQueueOverrided.DataPropertyName = "CommandQueueOverrided";
            isCommandQueueOverrided.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            isCommandQueueOverrided.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            // ThreeState lets the check box show an indeterminate state as well as checked and
            // unchecked.
            isCommandQueueOverrided.ThreeState = true;
            isCommandQueueOverrided.MinimumWidth = 30;

            isVirtual.Name = "colIsVirtual";
            isVirtual.HeaderText = "Virtual";
            isVirtual.DataPropertyName = "IsVirtual";
            isVirtual.Images = ControllerManager.NodeForm.nodeGridViewControl.Images;
            isVirtual.TrueImageIndex = 1;
            isVirtual.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            isVirtual.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            isVirtual.MinimumWidth = 30;
       
            // AutoGenerateColumns is off, so only the five columns added below appear, whatever
            // other properties the device type has. Their order (Id 0, Type 1, Listening 2, Queue
            // Overrided 3, Virtual 4) is the index that CellContentClick relies on.
            ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.AutoGenerateColumns = false;

            ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.Columns.AddRange(new DataGridViewColumn[]{
                id, type, isListening,isCommandQueueOverrided, isVirtual
            });
            BindData();

            // The tree view is bound to the same Devices list as the grid. It builds each node's
            // subtree on demand through CreatePrefetchedObject, using images 2 to 4 from the
            // grid's image list.
            ControllerManager.NodeForm.vcNodeInfoTreeView.ImageList = ControllerManager.NodeForm.nodeGridViewControl.Images;
            ControllerManager.NodeForm.vcNodeInfoTreeView.DataSource = ControllerManager.DocumentModel.Devices;
            ControllerManager.NodeForm.vcNodeInfoTreeView.CreatePrefetchedObject = CreatePrefetchedObject;
            // Any change of the current device re-runs the button-state logic. The direct call
            // after it sets the first state before any change has happened.
            ControllerManager.DocumentModel.DevicesCurrencyManager.CurrentChanged += new EventHandler(DevicesCurrencyManager_CurrentChanged);
            OnDocumentModelStateChanged();
        }

        void DevicesCurrencyManager_CurrentChanged(object sender, System.EventArgs e)
        {
            OnDocumentModelStateChanged();
        }

        /// <summary>
        /// Column 3 is the Queue Overrided check box, given OnFormLoad's column order. It acts on
        /// the current device, not on the clicked row, and it flips the flag only for devices that
        /// are not listening. Clicks on listening devices change nothing.
        /// </summary>
        public void CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                if (!ControllerManager.DocumentModel.CurrentDevice.IsListening)
                {
                    bool currentValue = ControllerManager.DocumentModel.CurrentDevice.IsCommandQueueOverrided;
                    ControllerManager.DocumentModel.CurrentDevice.CommandQueueOverrided = !currentValue;
                }
            }
        }

        private void BindData()
        {
            // The UI thread's SynchronizationContext is stored on the Devices list in Ctx before
            // the grid binds to it. That is why BindData is only called from OnFormLoad.
            ControllerManager.DocumentModel.Devices.Ctx = System.Threading.SynchronizationContext.Current;
            ControllerManager.NodeForm.nodeGridViewControl.nodesGridView.DataSource = ControllerManager.DocumentModel.Devices;
        }

        /// <summary>
        /// Builds the tree-view subtree for one device. The root is labelled like "Id: 5; Binary
        /// Switch", and there is one child for each parameter decoded from a rebuilt NODE_INFO
        /// frame. Parameters that have a GroupName are placed under a group node with that name,
        /// which is created the first time it is needed.
        /// </summary>
        private PrefetchedObject CreatePrefetchedObject(object currentObject)
        {
            IDeviceInfo di = (IDeviceInfo)currentObject;
            List<ParamValue> paramValues = GetNodeInfoPayloadValues(di);
            PrefetchedObject root = new PrefetchedObject();
            root.Text = string.Format("Id: {0}; {1}", di.Id, di.Type);
            root.ImageIndex = 2;

            foreach (var control in paramValues)
            {
                PrefetchedObject item = new PrefetchedObject();
                item.ImageIndex = 3;
                // Label rule by the number of text values. With exactly one, the child reads
                // "Name: text". With more than one, it shows the raw bytes as hex and lists each
                // text as a sub-child. With none, it shows only the hex bytes.
                if (control.TextValueList.Count == 1)
                {
                    item.Text = string.Format("{0}: {1}", control.ParamDefinition.Text, control.TextValueList[0]);
                }
                else if (control.TextValueList.Count > 1)
                {
                    item.Text = string.Format("{0}: {1}", control.ParamDefinition.Text, Tools.GetHex(control.ByteValueList.ToArray()));
                    foreach (var subItemText in control.TextValueList)
                    {
                        PrefetchedObject subItem = new PrefetchedObject();
                        subItem.Text = subItemText;
                        subItem.ImageIndex = 4;
                        item.Children.Add(subItem);
                    }
                }
                else
                {
                    item.Text = string.Format("{0}: {1}", control.ParamDefinition.Text, Tools.GetHex(control.ByteValueList.ToArray()));
                }
                if (!string.IsNullOrEmpty(control.ParamDefinition.GroupName))
                {
                    // The group is looked up by Text across the whole subtree, root included. Any
                    // node whose text equals the group name, even a parameter item, would be used
                    // as the group.
                    PrefetchedObject group = FindPrefetchedObject(root, control.ParamDefinition.GroupName);
                    if (group != null)
                    {
                        group.Children.Add(item);
                    }
                    else
                    {
                        group = new PrefetchedObject();
                        group.ImageIndex = 3;
                        group.Text = control.ParamDefinition.GroupName;
                        group.Children.Add(item);
                        root.Children.Add(group);
                    }
                }
                else
                {
                    root.Children.Add(item);
                }
            }
            return root;
        }

        /// <summary>
        /// Depth-first, pre-order search by Text. It returns the first node that matches, checking
        /// the node itself before its children, and returns null when nothing in the subtree
        /// matches.
        /// </summary>
        private PrefetchedObject FindPrefetchedObject(PrefetchedObject node, string name)
        {
            PrefetchedObject result = null;
            if (node.Text == name)
                return node;
            else if (node.Children != null && node.Children.Count > 0)
            {
                foreach (PrefetchedObject po in node.Children)
                {
                    result = FindPrefetchedObject(po, name);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds a NODE_INFO frame from the stored device fields and decodes it with the XML
        /// command definitions. The frame is the class key, the command key, then Capability,
        /// Security, Reserved, Generic and Specific, then the supported command class bytes. For
        /// example, a device with two classes gives a 9-byte frame.
        /// </summary>
        private List<ParamValue> GetNodeInfoPayloadValues(IDeviceInfo device)
        {

            CommandClass returnedClass = ControllerManager.XmlDataManager.FindCommandClass("ZWAVE_CMD_CLASS", 0x01);
            Command nodeReport = ControllerManager.XmlDataManager.FindCommand("ZWAVE_CMD_CLASS", 0x01, "NODE_INFO");

            List<byte> nodeInfoPayloads = new List<byte>();
            nodeInfoPayloads.Add(returnedClass.KeyId);
            nodeInfoPayloads.Add(nodeReport.KeyId);
            nodeInfoPayloads.AddRange(new byte[]{ device.Capability, device.Security, device.Reserved, device.Generic, device.Specific });
            // A device without a class list still gives a 7-byte frame, which decodes to just the
            // header fields.
            if (device.SupportedCommandClasses != null)
            {
                nodeInfoPayloads.AddRange(device.SupportedCommandClasses);
            }
            CommandClassValue[] ccValues = null;
            ControllerManager.XmlDataManager.ParseApplicationObject(nodeInfoPayloads.ToArray(), ref ccValues);
            // Only the first decoded command value is used. When parsing leaves ccValues null, an
            // empty list is returned, and the tree then shows only the root.
            if (ccValues != null)
            {
                return ccValues[0].CommandValue.ParamValues;
            }
            return new List<ParamValue>();
        }

        /// <summary>
        /// Closing is cancelled and the form is hidden, so the same NodeForm instance is kept and
        /// shown again later. The menu check mark is cleared to match the hidden state.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            ControllerManager.MainForm.NodeToolStripMenuItem.Checked = false;
            ControllerManager.NodeForm.Hide();
            e.Cancel = true;
        }

        public void OnDocumentModelStateChanged(object sender, EventArgs e)
        {
            OnDocumentModelStateChanged();
        }
        #endregion
        private delegate void OnDocumentModelStateChangedDelegate();
        /// <summary>
        /// Recomputes which toolbar buttons and views are enabled from the controller's presence,
        /// its NetworkRole and the current device. When called from another thread, it posts itself
        /// to the form's UI thread with BeginInvoke and returns at once.
        /// </summary>
        private void OnDocumentModelStateChanged()
        {
            if (ControllerManager.NodeForm != null && !ControllerManager.NodeForm.IsDisposed)
            {
                if (ControllerManager.NodeForm.InvokeRequired)
                {
                    ControllerManager.NodeForm.BeginInvoke(new OnDocumentModelStateChangedDelegate(OnDocumentModelStateChanged));
                    return;
                }

                ControllerManager.NodeForm.vcSetSucSisToolStripButton.Visible = true;
                // Add, add network-wide, remove, remove-failed and replace-failed all share one
                // role test. A controller must exist, and either none of its NetworkRole bits
                // overlap ControllerRoles.NONE or it has the SIS bit.
                ControllerManager.NodeForm.vcAddNodeToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ((ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.NONE) == 0 || (ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.SIS) != 0);
                ControllerManager.NodeForm.vcAddNodeNetworkWideToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ((ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.NONE) == 0 || (ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.SIS) != 0);
                ControllerManager.NodeForm.vcRemoveNodeToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ((ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.NONE) == 0 || (ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.SIS) != 0);
                ControllerManager.NodeForm.vcNodesListView.Enabled = ControllerManager.DocumentModel.Controller != null;
                ControllerManager.NodeForm.vcNodeInfoTreeView.Enabled = ControllerManager.DocumentModel.Controller != null;

                // For commands that act on one node, Position > -1 also requires a current device.
                // Position is -1 when there is none, for example when the list is empty.
                ControllerManager.NodeForm.vcRemoveFailedNodeToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ((ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.NONE)==0 || (ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.SIS)!=0) && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1;
                ControllerManager.NodeForm.vcIsFailedNodeToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1;
                ControllerManager.NodeForm.vcReplaceFailedNodeToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ((ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.NONE)==0 || (ControllerManager.DocumentModel.Controller.NetworkRole & ControllerRoles.SIS)!=0) && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1;

                ControllerManager.NodeForm.vcSetAllOffToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null;
                ControllerManager.NodeForm.vcSetAllOnToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null;

                ControllerManager.NodeForm.vcSetOffToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1;
                ControllerManager.NodeForm.vcSetOnToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1;
                ControllerManager.NodeForm.vcToolStripMain.Enabled = ControllerManager.DocumentModel.Controller != null;
            }
        }

        /// <summary>
        /// Asks the controller to update the current node's neighbor list, running inside DoAction
        /// with a progress message. If the port is closed it is opened first.
        /// </summary>
        public void OnRequestNodeNeighborUpdateClick(object sender, EventArgs e)
        {
            ControllerManager.DoAction(new EventHandler(
                    delegate
                    {
                       if (ControllerManager.DocumentModel.Controller != null)
                       {
                           if (ControllerManager.DocumentModel.Controller.ConnectionStatus == ConnectionStatuses.Closed)
                           {
                               ControllerManager.DocumentModel.Controller.Open(ControllerManager.DocumentModel.Controller.SerialPort);
                           }
                           // The request is refused when no device is selected or the selected
                           // device is the controller itself. In that case a message asks the user
                           // to pick another node.
                           if (ControllerManager.DocumentModel.CurrentDevice != null && ControllerManager.DocumentModel.CurrentDevice.Id != ControllerManager.DocumentModel.Controller.Id)
                           {
                               // Done and Failed are reported at once, and any other status is
                               // reported as a failure. Started shows nothing here, because the
                               // outcome comes later through the neighbor event.
                               switch (ControllerManager.DocumentModel.Controller.RequestNodeNeighborUpdate(ControllerManager.DocumentModel.CurrentDevice.Id))
                               {
                                   case RequestNeighborUpdateStatuses.Done:
                                       ControllerManager.ShowMessage("Request Neighbors Update Done", false);
                                       break;
                                   case RequestNeighborUpdateStatuses.Failed:
                                       ControllerManager.ShowMessage("Request Neighbor Update Failed", false);
                                       break;
                                   case RequestNeighborUpdateStatuses.Started:
                                       // Result delayed to event
                                       // Will handle node neighbor event instead
                                       break;
                                   default:
                                       ControllerManager.ShowMessage("Request Neighbor Update Failed", false);
                                       break;
                               }
                           }
                           else
                           {
                               ControllerManager.ShowMessage("Cannot perform 'Request Neighbor Update' to the selected node. Please select another Node in the Node list.", true);
                           }
                       }
                    }
                ), null, "Requesting Neighbor Update...");
        }

        public void OnAddNodeClick(object sender, EventArgs e)
        {
            // Clears failures left from earlier inclusions, so that a node id that failed before
            // is not skipped by AddControllerNode this time. This method does not add the returned
            // device to the model itself.
            nodesAddedFailedList.Clear();
            IDeviceInfo added = (IDeviceInfo)ControllerManager.DoAction(new FunctionCaller<IDeviceInfo, IController>(NodesHAL.AddNodeAction), new object[] { ControllerManager.DocumentModel.Controller }, Resources.MsgAddNode, true, (byte)FunctionIds.ControllerAdd);
        }

        public void OnAddNodeWithSecurityOptionClick(object sender, EventArgs e)
        {
            nodesAddedFailedList.Clear();
            // Same as OnAddNodeClick, except that it also passes the state of the security check
            // box, which is read from FirmwareUpdateForm and not from the node form.
            IDeviceInfo added = (IDeviceInfo)ControllerManager.DoAction(new FunctionCaller<IDeviceInfo, IController, bool>(NodesHAL.AddNodeAction), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.FirmwareUpdateForm.ChkSecurity.Checked }, Resources.MsgAddNode, true, (byte)FunctionIds.ControllerAdd);
        }

        public void OnNetworkWideInclusionClick(object sender, EventArgs e)
        {
            ControllerManager.DoAction(new Action<IController>(OnNetworkWideInclusionInner), new object[] { ControllerManager.DocumentModel.Controller }, Resources.MsgAddNodeNWI, true, (byte)FunctionIds.ControllerAdd);
        }

        /// <summary>
        /// Runs inside DoAction and keeps calling NetworkWideInclusionAction until the progress
        /// action is cancelled. The flag is reset first, so a cancel left over from an earlier
        /// action does not end this loop before it starts. Each included node reaches the model
        /// through NodeAdded.
        /// </summary>
        public void OnNetworkWideInclusionInner(IController controller)
        {
            nodesAddedFailedList.Clear();
            IDeviceInfo added = null;
            ControllerManager.ProgressActionCanceled = false;
            while (!ControllerManager.ProgressActionCanceled)
            {
                added = NodesHAL.NetworkWideInclusionAction(ControllerManager.DocumentModel.Controller);
            }
        }

        public void OnRemoveNodeClick(object sender, EventArgs e)
        {
            // The action returns the removed node's id, and 0 means no node was removed. The model
            // is cleaned up only for a nonzero id.
            byte removedNodeId = (byte)ControllerManager.DoAction(new FunctionCaller<byte, IController>(NodesHAL.RemoveNodeAction), new object[] { ControllerManager.DocumentModel.Controller }, Resources.MsgRemoveNode, true, (byte)FunctionIds.ControllerRemove);
            if (removedNodeId > 0)
            {
                RemoveControllerNodeInternal(removedNodeId);
            }
        }

        /// <summary>
        /// Requests node information for the current device, either now or later through the node's
        /// command queue.
        /// </summary>
        public void OnNodeInfoClick(object sender, EventArgs e)
        {
            IDeviceInfo currentNode = ControllerManager.DocumentModel.CurrentDevice;
            QueueAction requestNodeInfoAction = new QueueAction(new FunctionCaller<IDeviceInfo, IController, byte, IDeviceInfo>(NodesHAL.NodeInfoAction), new object[] { ControllerManager.DocumentModel.Controller, currentNode.Id, currentNode }, Resources.MsgGetNodeReport, true, (byte)FunctionIds.ApplicationNodeInfo, "Request Node Information", 0);
            // The request is sent now and waited for if the device is listening, has its queue
            // overridden, or has either of the Security bits 0x20 or 0x40 set. Otherwise it is
            // added to the command queue for that node id and the fact is logged.
            if (currentNode.IsListening || currentNode.IsCommandQueueOverrided || (currentNode.Security & 0x20) != 0 || (currentNode.Security & 0x40) != 0)
            {
                IDeviceInfo reponse = (IDeviceInfo)ControllerManager.DoAction(requestNodeInfoAction);
                currentNode = reponse;
            }
            else
            {
                ControllerManager.AddQueueCommand(currentNode.Id, requestNodeInfoAction);
                ControllerManager.LogManager.LogMessage(string.Format("Request Node Information added to command queue for Node {0}.", currentNode.Id));
            }
        }

        public void OnSetOnClick(object sender, EventArgs e)
        {
            SendBasicSetOnOff(true, GetSelectedDevices());
        }
        /// <summary>
        /// Passes false to CommonActions.GetSelectedDevices, while the basic-toggle handler passes
        /// true.
        /// </summary>
        private List<IDeviceInfo> GetSelectedDevices()
        {
            return ControllerManager.Actions.CommonActions.GetSelectedDevices(false);
        }
        public void OnSetOffClick(object sender, EventArgs e)
        {
            SendBasicSetOnOff(false, GetSelectedDevices());
        }

        /// <summary>
        /// Set All On and Set All Off go to SendSwitchOnOff, which targets every device in the
        /// model. Set On and Set Off go only to the selected devices.
        /// </summary>
        public void OnSetAllOnClick(object sender, EventArgs e)
        {
            SendSwitchOnOff(true);
        }

        public void OnSetAllOffClick(object sender, EventArgs e)
        {
            SendSwitchOnOff(false);
        }

        /// <summary>
        /// Replaces the current device through the controller. When the action returns the new
        /// device, its failed marking in the grid is cleared and it is added again through
        /// AddControllerNode, which first removes the old entry with the same id.
        /// </summary>
        public void OnReplaceFailedNodeClick(object sender, EventArgs e)
        {
            if (ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1)
            {
                byte nodeId = ((IDeviceInfo)ControllerManager.DocumentModel.DevicesCurrencyManager.Current).Id;
                IDeviceInfo added = (IDeviceInfo)ControllerManager.DoAction(new FunctionCaller<IDeviceInfo, IController, byte>(NodesHAL.ReplaceFailedNodeAction), new object[] { ControllerManager.DocumentModel.Controller, nodeId }, Resources.MsgReplaceFailedNode, true, 0); // no specific command
                if (added != null)
                {
                    ControllerManager.NodeForm.nodeGridViewControl.UnMarkFailedNode(added.Id);
                    AddControllerNode(added);
                }
            }
        }

        /// <summary>
        /// Only marks the node as failed in the grid when the controller says it has failed. The
        /// model is not changed, and a false result leaves any existing marking as it is.
        /// </summary>
        public void OnIsFailedNodeClick(object sender, EventArgs e)
        {
            if (ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1)
            {
                byte nodeId = ((IDeviceInfo)ControllerManager.DocumentModel.DevicesCurrencyManager.Current).Id;
                bool result = (bool)ControllerManager.DoAction(new FunctionCaller<bool, IController, byte>(NodesHAL.IsFailedNodeAction), new object[] { ControllerManager.DocumentModel.Controller, nodeId }, Resources.MsgIsFailedNode, true, 0); // no specific command
                if (result)
                {
                    ControllerManager.NodeForm.nodeGridViewControl.MarkFailedNode(nodeId);
                }
            }
        }

        /// <summary>
        /// After a successful removal, the same model cleanup as a normal exclusion runs for the
        /// node id.
        /// </summary>
        public void OnRemoveFailedNodeClick(object sender, EventArgs e)
        {
            if (ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1)
            {
                byte nodeId = ((IDeviceInfo)ControllerManager.DocumentModel.DevicesCurrencyManager.Current).Id;
                bool result = (bool)ControllerManager.DoAction(new FunctionCaller<bool, IController, byte>(NodesHAL.RemoveFailedNodeAction), new object[] { ControllerManager.DocumentModel.Controller, nodeId }, Resources.MsgRemoveFailedNode, true, (byte)FunctionIds.ControllerRemove);
                if (result)
                {
                    RemoveControllerNodeInternal(nodeId);
                }
            }
        }

        public void OnSetWakeUpIntervalClick(object sender, EventArgs e)
        {
            int wakeUpIntervalInSeconds;
            // The interval is accepted only when the text parses as an integer from 0 up to
            // 279619. For example, "3600" passes, while "-1", "279620" or "abc" do nothing.
            if (int.TryParse(ControllerManager.NodeForm.vcWakeUpIntervalToolStripTextBox.Text, out wakeUpIntervalInSeconds) && wakeUpIntervalInSeconds >= 0 && wakeUpIntervalInSeconds < 279620)
            {
                // The action does not send anything itself. It builds a QueueAction that is then
                // put in the command queue of the current device, so it goes out later through
                // that node's queue.
                QueueAction response = (QueueAction)ControllerManager.DoAction(new FunctionCaller<QueueAction, IController, IDeviceInfo, string, int>(NodesHAL.SetWakeUpIntervalAction), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice, Resources.MsgSetWakeUpInterval, wakeUpIntervalInSeconds }, Resources.MsgSetWakeUpInterval, true, (byte)FunctionIds.ApplicationCommand);
                if (response != null)
                {
                    ControllerManager.AddQueueCommand(ControllerManager.DocumentModel.CurrentDevice.Id, response);
                    ControllerManager.LogManager.LogMessage(string.Format("Set Wake Up Interval added to command queue for Node {0}.", ControllerManager.DocumentModel.CurrentDevice.Id));
                }
            }
        }

        public void OnBasicToggleToolStripButtonClick(object sender, EventArgs e)
        {
            List<IDeviceInfo> nodes = ControllerManager.Actions.CommonActions.GetSelectedDevices(true);
            // Passes the button's checked state and the DelayToggleBasicGet setting to
            // BasicGetAction. The progress text depends on whether the toggle test task is already
            // open: "Finalizing" when it is, "Starting" when it is not.
            ControllerManager.DoAction(new ProcedureCaller<IController, IList<IDeviceInfo>, bool, int>(NodesHAL.BasicGetAction), new object[] { ControllerManager.DocumentModel.Controller, nodes, ControllerManager.NodeForm.vcBasicToggleToolStripButton.Checked, Settings.Default.DelayToggleBasicGet },
                CustomLoader.Instance.BasicGetToggleTestTask.IsOpen? "Finalizing toggle test" : "Starting toggle test", true, 0);

            
        }
        public void OnSetSucToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The SUC and SIS handlers differ only in the final byte argument, 0 here and 1 in the
            // SIS handler. Both run CommonActions.SetUpController after DoAction returns.
            ControllerManager.DoAction(new ProcedureCaller<IController, IDeviceInfo, byte>(NodesHAL.SetSucNodeId), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice, (byte)0 }, Resources.MsgEnableSucSis,
                true, (byte)FunctionIds.ControllerSetSucNodeId);
            
            ControllerManager.Actions.CommonActions.SetUpController();
        }

        public void OnSetSisToolStripMenuItemClick(object sender, EventArgs e)
        {
            ControllerManager.DoAction(new ProcedureCaller<IController, IDeviceInfo, byte>(NodesHAL.SetSucNodeId), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentDevice, (byte)1 }, Resources.MsgEnableSucSis,
                true, (byte)FunctionIds.ControllerSetSucNodeId);
            
            ControllerManager.Actions.CommonActions.SetUpController();
        }

        public void OnNopToolStripButtonClick(object sender, EventArgs e)
        {
            IDeviceInfo selectedDevice = null;
            byte selectedNodeId = 0;
            if (selectedNodeId > 0)
            {
                QueueAction sendNopAction = new QueueAction(new ProcedureCaller<IController, byte, string>(NodesHAL.NopAction), new object[] { ControllerManager.DocumentModel.Controller, selectedNodeId, Resources.ErrNopSendFail },
                    Resources.MsgSendNop, true, (byte)FunctionIds.ApplicationCommand, "NOP", 0);
                // A null device, a listening one, a queue-overridden one, or one with either
                // Security bit 0x20 or 0x40 set gets the NOP sent now. Others have it queued under
                // their node id.
                if (selectedDevice == null || selectedDevice.IsListening || selectedDevice.IsCommandQueueOverrided || (selectedDevice.Security & 0x20) != 0 || (selectedDevice.Security & 0x40) != 0)
                {
                    IDeviceInfo reponse = (IDeviceInfo)ControllerManager.DoAction(sendNopAction);
                }
                else
                {
                    ControllerManager.AddQueueCommand(selectedDevice.Id, sendNopAction);
                    ControllerManager.LogManager.LogMessage(string.Format("NOP added to command queue for Node {0}.", selectedDevice.Id));
                }
            }
        }

        //
        // Controller Actions
        //
        public void RemoveControllerNode(byte removedNodeId)
        {
            // Public way in for other classes. It applies the same cleanup as the remove handlers.
            RemoveControllerNodeInternal(removedNodeId);
        }

        /// <summary>
        /// Removes every trace of a node from the document model: the toggle test task, the device
        /// list, the associative list and both source and destination routes. Id 0 is ignored.
        /// </summary>
        private void RemoveControllerNodeInternal(byte removedNodeId)
        {
            if (removedNodeId > 0)
            {
                CustomLoader.Instance.BasicGetToggleTestTask.RemoveNode(removedNodeId);
                ControllerManager.DocumentModel.RemoveDevice(removedNodeId);
                // The associative groups on show belong to the current associative device. They
                // are cleared only when that device is the one being removed.
                if (ControllerManager.DocumentModel.CurrentAssociativeDevice != null && ControllerManager.DocumentModel.CurrentAssociativeDevice.Id == removedNodeId)
                {
                    ControllerManager.DocumentModel.AssociativeGroups.Clear();
                }
                ControllerManager.DocumentModel.RemoveAssociativeDevice(removedNodeId);
                ControllerManager.DocumentModel.RoutesCollection.RemoveSourceRoute(removedNodeId);
                ControllerManager.DocumentModel.RoutesCollection.RemoveDestinationRoute(removedNodeId);
            }
        }

        /// <summary>
        /// Puts an included or replaced device into the document model, unless its id was reported
        /// failed during the current inclusion. The old entry with that id is removed first, even
        /// when the new one is skipped as failed.
        /// </summary>
        public void AddControllerNode(IDeviceInfo addedNode)
        {
            if (addedNode != null)
            {
                ControllerManager.DocumentModel.RemoveDevice(addedNode.Id);

                // Any id listed in nodesAddedFailedList stops every step below and leads to the
                // "failed" log message.
                if (!nodesAddedFailedList.Contains(addedNode.Id))
                {
                    // Type comes from the generic device definition, using its Text or else its
                    // Name, and only when the node has no Type yet. An unknown generic type always
                    // sets the Type to "Generic Device:" followed by the hex value.
                    GenericDevice gd = ControllerManager.XmlDataManager.FindGenericDevice(addedNode.Generic);
                    if (gd != null)
                    {
                        if (string.IsNullOrEmpty(addedNode.Type))
                        {
                            addedNode.Type = string.IsNullOrEmpty(gd.Text) ? gd.Name : gd.Text;
                        }
                    }
                    else
                    {
                        addedNode.Type = "Generic Device:" + Tools.GetHex(addedNode.Generic);
                    }

                    // For the three role types listed, a fixed label replaces whatever Type was
                    // set above. Any other role type keeps that Type.
                    switch(addedNode.RoleType)
                    {
                        case RoleTypes.REPORTING_SLAVE:
                            addedNode.Type = "Sensor PIR (Z-Wave+, Role Type: RSS)";
                            break;
                        case RoleTypes.LISTENING_SLAVE:
                            addedNode.Type = "DoorLock KeyPad (Z-Wave+, Role Type: LSS)";
                            break;
                        case RoleTypes.SLAVE_ALWAYS_ON:
                            addedNode.Type = "Switch ON/OFF (Z-Wave+, Role Type: AOS)";
                            break;
                    }
                    ControllerManager.DocumentModel.AddDevice(addedNode);

                    // Nodes that support the association command class also go into the
                    // associative device list. This checks only the controller's store, not the
                    // node's own class list.
                    if (addedNode.SupportedCommandClasses != null)
                    {
                        if (ControllerManager.DocumentModel.Controller.CommandClassesStore.IsSupported(addedNode.Id, ControllerManager.XmlDataManager.GetCommandClassKey("COMMAND_CLASS_ASSOCIATION")))
                        {

                            ControllerManager.DocumentModel.AssociativeDevices.Add(addedNode);
                        }
                    }

                    // Binary and multilevel sensors, and any node whose class list contains
                    // ZWAVEPLUS_INFO, become route sources. A node can match both this test and
                    // the destination test below, and then it is added to both lists.
                    if ((addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SENSOR_BINARY")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SENSOR_MULTILEVEL")
                        || (addedNode.SupportedCommandClasses != null && Array.IndexOf<byte>(addedNode.SupportedCommandClasses, ControllerManager.XmlDataManager.GetCommandClassKey("COMMAND_CLASS_ZWAVEPLUS_INFO")) > -1)))
                    {
                        ControllerManager.DocumentModel.RoutesCollection.AddSourceRoute(addedNode);
                    }
                    // Switches, controllers, repeaters and thermostats become route destinations.
                    if (addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SWITCH_BINARY")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_SWITCH_MULTILEVEL")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_STATIC_CONTROLLER")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_GENERIC_CONTROLLER")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_REPEATER_SLAVE")
                        || addedNode.Generic == ControllerManager.XmlDataManager.GetGenericDeviceKey("GENERIC_TYPE_THERMOSTAT")
                        )
                    {
                        ControllerManager.DocumentModel.RoutesCollection.AddDestinationRoute(addedNode);
                    }
                }
            }

            // The log line reports success only for a non-null node that is not in the failed
            // list. A null node also logs the failure message.
            if (addedNode != null && !nodesAddedFailedList.Contains(addedNode.Id))
                ControllerManager.LogManager.LogMessage("Node added to the network...");
            else
                ControllerManager.LogManager.LogMessage("Add Node to the network failed...");
        }

        /// <summary>
        /// Sends on or off to every device in the model's Devices list, not only the selected ones,
        /// as one DoAction.
        /// </summary>
        private void SendSwitchOnOff(bool isOn)
        {
            ControllerManager.DoAction(new ProcedureCaller<IController, IList<IDeviceInfo>, bool>(NodesHAL.SendSwitchOnOffAction), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.Devices, isOn }, Resources.MsgSetOn,
                true, (byte)FunctionIds.ApplicationCommand);
        }

        /// <summary>
        /// Same operation as SendSwitchOnOff, but it goes to the given device list and uses the
        /// basic set action.
        /// </summary>
        private void SendBasicSetOnOff(bool isOn, List<IDeviceInfo> selectedNodes)
        {
            ControllerManager.DoAction(new ProcedureCaller<IController, IList<IDeviceInfo>, bool>(NodesHAL.SendBasicSetOnOffAction), new object[] { ControllerManager.DocumentModel.Controller, selectedNodes, isOn }, Resources.MsgSetOn,
                true, (byte)FunctionIds.ApplicationCommand);
        }

        //
        // Event Delegate
        //
        public void OnControllerNodeStatusChanged(NodeStatusChangedEventArgs args)
        {
            // Every status update is shown in the main form's status label. Only Failed has any
            // further effect.
            ControllerManager.MainForm.LabelStatusText = args.Status.ToString();
            switch (args.Status)
            {
                case NodeStatuses.Learned:
                    break;
                case NodeStatuses.Ok:
                    break;
                case NodeStatuses.Failed:
                    ControllerManager.LogManager.LogOperationFailure(string.Format("NodesStatuses.Failed received Node:{0}...", args.SourceNodeId));
                    // Records the failed node id, so that a later AddControllerNode for it is
                    // skipped and logged as failed until the next add action clears the list.
                    nodesAddedFailedList.Add(args.SourceNodeId);
                    break;
                case NodeStatuses.Moved:
                    break;
                case NodeStatuses.Deleted:
                    break;
                case NodeStatuses.Dead:
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
