/*
 * Connects the associations window to the Z-Wave association layer and to the shared document
 * model. The constructor sets up an AssociationsViewActions object with the controller's managers
 * and command queue, and listens for its association reports. Those reports rebuild
 * DocumentModel.AssociativeGroups, which the groups tree view is bound to. Selecting a source
 * device in the grid clears the groups and queues a request for them, while the create and remove
 * buttons queue commands for the selected device and group. OnDocumentModelStateChanged recomputes
 * which controls are enabled and moves itself onto the form's UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

using Pridevex.PCController.Properties;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.PCController.Actions
{
	public class AssociationsFormActions : BaseAction
	{
		#region Constructor

		public AssociationsFormActions(ControllerManager controller)
			: base(controller)
		{
			// The association layer comes from CustomLoader, gets the controller's log, exception
			// and XML managers, and sends its queued commands through controller.AddQueueCommand.
			this.AssociationsHAL = CustomLoader.AssociationsViewActions;
			this.AssociationsHAL.Initialize(controller.LogManager, controller.ExceptionManager, controller.XmlDataManager);
			this.AssociationsHAL.AddQueueCommandCallback     = new ActionsHAL.AddQueueCommandDelegate(controller.AddQueueCommand);

			// Association replies from a device arrive through this handler and are merged into
			// the document model.
			this.AssociationsHAL.AssociationReport += new EventHandler<AssociationReportEventArgs>(this.AssociationsHAL_AssociationReport);

			// The same object is also stored as the base class ActionsHAL, so code that only sees
			// BaseAction reaches this association layer.
			this.ActionsHAL = this.AssociationsHAL;
		}

		#endregion

		#region Variables

		public AssociationsViewActions AssociationsHAL;

		#endregion

		#region Form Events

		/// <summary>
		/// Merges one association report into the groups list. If a group with the reported id
		/// exists, its device list is emptied and then refilled; otherwise a new group is created
		/// and appended. Example: with groups 1 and 2 present, a report for group 2 listing nodes 3
		/// and 5 leaves group 1 untouched and sets group 2 to [3, 5].
		/// </summary>
		private void AssociationsHAL_AssociationReport(object sender, AssociationReportEventArgs e)
		{
			AssociativeGroup group = null;

			// clear the groups
			foreach (AssociativeGroup g in this.ControllerManager.DocumentModel.AssociativeGroups)
			{
				if (g.GroupId == e.Data.groupingIdentifier)
				{
					group = g;
					group.DeviceIds.Clear();
					break;
				}
			}

			// create the group
			if (group == null)
			{
				// A report for group 1 that finds no existing group 1 empties the whole list
				// first, so the new group 1 starts a fresh list; a list holding only group 4 ends
				// up holding just group 1.
				if (e.Data.groupingIdentifier == 1) this.ControllerManager.DocumentModel.AssociativeGroups.Clear();
				group = this.ControllerManager.DocumentModel.CreateAssociativeGroup();
				ControllerManager.DocumentModel.AssociativeGroups.Add(group);
			}

			// update the group
			group.GroupId = e.Data.groupingIdentifier;
			// A report with no node ids still keeps the group, with an empty device list.
			if (e.Data.nodeid != null)
			{
				foreach (byte deviceId in e.Data.nodeid)
				{
					group.DeviceIds.Add(deviceId);
				}
			}
		}

		/// <summary>
		/// Runs when the form loads. It builds the source grid's columns, binds the grid, hooks up
		/// the groups tree view and then sets the initial enabled state of the controls.
		/// </summary>
		public void OnFormLoad(object sender, EventArgs e)
		{
			// columns for listview
			DataGridViewTextBoxColumn colId   = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
			DataGridViewBitImageColumn colIsListening = new DataGridViewBitImageColumn();

			DataGridViewBitImageColumn colIsVirtual    = new DataGridViewBitImageColumn();

			colId.Name = "colId";
			colId.HeaderText = "Id";
			colId.DataPropertyName = "Id";
			colId.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

			colType.Name = "colType";
			colType.HeaderText = "Type";
			colType.DataPropertyName = "Type";
			colType.MinimumWidth = 100;
			colType.FillWeight = 100;

			colIsListening.Name = "colIsListening";
			colIsListening.HeaderText = "Listening";
			colIsListening.DataPropertyName = "IsListening";
			// Both bit-image columns share the grid control's image list. TrueImageIndex 0 marks
			// listening devices and 1 marks virtual ones.
			colIsListening.Images = this.ControllerManager.AssociationsForm.associationGridViewControl.Images;
			colIsListening.TrueImageIndex = 0;
			colIsListening.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

			colIsVirtual.Name = "colIsVirtual";
			colIsVirtual.HeaderText = "Virtual";
			colIsVirtual.DataPropertyName = "IsVirtual";
			colIsVirtual.Images = this.ControllerManager.AssociationsForm.associationGridViewControl.Images;
			colIsVirtual.TrueImageIndex = 1;
			colIsVirtual.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

			// associations list
			this.ControllerManager.AssociationsForm.vcSourceListView.AutoGenerateColumns = false;
			// AutoGenerateColumns is switched off, so only these four columns appear, each filled
			// from its DataPropertyName.
			this.ControllerManager.AssociationsForm.vcSourceListView.Columns.AddRange(new DataGridViewColumn[] {
					colId,
					colType,
					colIsListening,
					colIsVirtual
			});


			// bind
			this.BindData();

			// The tree uses the same image list as the grid, indexed by the ImageIndex values set
			// in CreatePrefetchedObject.
			this.ControllerManager.AssociationsForm.vcGroupsTreeView.ImageList = this.ControllerManager.AssociationsForm.associationGridViewControl.Images;
			// The three callbacks are assigned before DataSource, so they are already in place
			// when the tree receives the groups list. They tell the tree how to label a node and
			// where a group's child device ids come from.
			this.ControllerManager.AssociationsForm.vcGroupsTreeView.CreatePrefetchedObject = new TreeView2D.CreatePrefetchedObjectDelegate(this.CreatePrefetchedObject);
			this.ControllerManager.AssociationsForm.vcGroupsTreeView.GetInnerCurrencyManager = new TreeView2D.GetInnerCurrencyManagerDelegate(this.GetInnerCurrencyManager);
			this.ControllerManager.AssociationsForm.vcGroupsTreeView.GetInnerDataSource = new TreeView2D.GetInnerDataSourceDelegate(this.GetInnerDataSource);
			this.ControllerManager.AssociationsForm.vcGroupsTreeView.DataSource = this.ControllerManager.DocumentModel.AssociativeGroups;

			// enable or disable
			this.OnDocumentModelStateChanged();
		}

		/// <summary>
		/// Returns the label and image for one tree node. A byte device id becomes "Node: 5" with
		/// image 1, and a group becomes "Group: 2" with image 2. Any other object gets an empty
		/// PrefetchedObject.
		/// </summary>
		private PrefetchedObject CreatePrefetchedObject(Object obj)
		{
			PrefetchedObject r = new PrefetchedObject();
			if (obj is Byte)
			{
				r.Text = String.Format("Node: {0}", ((Byte)obj).ToString());
				r.ImageIndex = 1;
			}
			else if (obj is AssociativeGroup)
			{
				r.Text = String.Format("Group: {0}", ((AssociativeGroup)obj).GroupId.ToString());
				r.ImageIndex = 2;
			}
			return r;
		}

		/// <summary>
		/// Only groups have a child currency manager. For a device id or any other object this
		/// returns null.
		/// </summary>
		private CurrencyManager GetInnerCurrencyManager(Object obj)
		{
			CurrencyManager r = null;
			if (obj is AssociativeGroup)
			{
				r = ((AssociativeGroup) obj).DeviceIdsCurrencyManager;
			}
			return r;
		}

		/// <summary>
		/// Supplies a group's DeviceIds as the child list of its tree node. Device ids get null and
		/// so have no children.
		/// </summary>
		private IBindingList GetInnerDataSource(Object obj)
		{
			IBindingList r = null;
			if (obj is AssociativeGroup)
			{
				r = ((AssociativeGroup) obj).DeviceIds;
			}
			return r;
		}

		/// <summary>
		/// A click on a cell is treated as a selection change, and the selected device's groups are
		/// reloaded.
		/// </summary>
		public void nodesGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			this.AssociativeDevicesCurrencyManager_PositionChanged(sender, EventArgs.Empty);
		}

		public void nodesGridView_KeyUp(object sender, KeyEventArgs e)
		{
			// Only keys that move the row selection trigger a reload; other keys are ignored.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
			{
				this.AssociativeDevicesCurrencyManager_PositionChanged(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Empties the groups list and queues a request for the current source device's groups. The
		/// replies come back through AssociationsHAL_AssociationReport and refill the list. Nothing
		/// happens when no source device is selected.
		/// </summary>
		private void AssociativeDevicesCurrencyManager_PositionChanged(object sender, EventArgs e)
		{
			if (ControllerManager.DocumentModel.CurrentAssociativeDevice != null)
			{
				this.ControllerManager.DocumentModel.AssociativeGroups.Clear();

				// request the groups
				this.ControllerManager.DoAction(new ProcedureCaller<IController, IDeviceInfo, String>(this.AssociationsHAL.RequestAssociationsAction),
					                          new Object[] { this.ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.CurrentAssociativeDevice, Resources.MsgGetGroupingsFrame },
					                          Resources.MsgGetGroupingsFrame,
					                          true,
					                          (byte)CommandClasses.Clear);
			}
		}

		/// <summary>
		/// Must run on the UI thread, because it captures that thread's SynchronizationContext for
		/// the device list. OnFormLoad calls it from the form's load event.
		/// </summary>
		private void BindData()
		{
			//Setting the SynchronizationContext to enable addition of devices from other threads to update the DataGridView
			//Requires the data source to be a System.ComponentModel.BindingList<IDeviceInfo>()
			ControllerManager.DocumentModel.AssociativeDevices.Ctx = SynchronizationContext.Current;
			this.ControllerManager.AssociationsForm.vcSourceListView.DataSource = ControllerManager.DocumentModel.AssociativeDevices;
		}

		/// <summary>
		/// Closing only hides the form and cancels the close, so the same form instance can be
		/// shown again. The main menu item is unchecked to match.
		/// </summary>
		public void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			ControllerManager.MainForm.AssociationsToolStripMenuItem.Checked = false;
			ControllerManager.AssociationsForm.Hide();
			e.Cancel = true;
		}

		public void OnDocumentModelStateChanged(object sender, EventArgs e)
		{
			this.OnDocumentModelStateChanged();
		}

		public void groupTreeView_AfterSelect(object sender, EventArgs e)
		{
			this.OnDocumentModelStateChanged();
		}

		/// <summary>
		/// Enables each control from the current model state. When called from another thread, it
		/// queues itself on the form with BeginInvoke and returns. A missing or disposed form is
		/// skipped.
		/// </summary>
		private void OnDocumentModelStateChanged()
		{
			if (this.ControllerManager.AssociationsForm != null && !this.ControllerManager.AssociationsForm.IsDisposed)
			{
				if (this.ControllerManager.AssociationsForm.InvokeRequired)
				{
					ControllerManager.AssociationsForm.BeginInvoke(new OnDocumentModelStateChangedDelegate(OnDocumentModelStateChanged));
				}
				else
				{
					this.ControllerManager.AssociationsForm.vcAssignCheckBox.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.CurrentAssociativeDevice != null && ControllerManager.DocumentModel.CurrentAssociativeGroup != null;
					// Create also needs DevicesCurrencyManager.Position above -1, which is the
					// same check OnCreateToolStripButtonClick makes before it passes
					// CurrentDevice.
					this.ControllerManager.AssociationsForm.vcCreateToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1 && ControllerManager.DocumentModel.CurrentAssociativeDevice != null && ControllerManager.DocumentModel.CurrentAssociativeGroup != null;
					this.ControllerManager.AssociationsForm.vcGroupsTreeView.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.CurrentAssociativeDevice != null;
					// Remove also needs the current group's CurrentDeviceId to be non-zero.
					this.ControllerManager.AssociationsForm.vcRemoveToolStripButton.Enabled = ControllerManager.DocumentModel.Controller != null && ControllerManager.DocumentModel.CurrentAssociativeDevice != null && ControllerManager.DocumentModel.CurrentAssociativeGroup != null && ControllerManager.DocumentModel.CurrentAssociativeGroup.CurrentDeviceId != 0;
					// The source list is usable whenever a controller is present, even before any
					// device is chosen.
					this.ControllerManager.AssociationsForm.vcSourceListView.Enabled = ControllerManager.DocumentModel.Controller != null;
				}
			}
		}

		private delegate void OnDocumentModelStateChangedDelegate();

		/// <summary>
		/// Repeats the enable checks before queuing, so the command is sent only with a source
		/// device, a group and a selected device row. The assign checkbox state and two messages
		/// are passed to CreateAssociationAction.
		/// </summary>
		public void OnCreateToolStripButtonClick(object sender, EventArgs e)
		{
			if (ControllerManager.DocumentModel.DevicesCurrencyManager.Position > -1 &&
				ControllerManager.DocumentModel.CurrentAssociativeDevice != null &&
				ControllerManager.DocumentModel.CurrentAssociativeGroup != null)
			{
				this.ControllerManager.DoAction(new ProcedureCaller<IController,
					                                  IDeviceInfo,
					                                  AssociativeGroup,
					                                  IDeviceInfo,
					                                  bool,
					                                  String,
					                                  String>(this.AssociationsHAL.CreateAssociationAction),
					                          new Object[] { 
					                              ControllerManager.DocumentModel.Controller, 
					                              ControllerManager.DocumentModel.CurrentAssociativeDevice,
					                              ControllerManager.DocumentModel.CurrentAssociativeGroup,
					                              ControllerManager.DocumentModel.CurrentDevice, 
					                              this.ControllerManager.AssociationsForm.vcAssignCheckBox.Checked,
					                              Resources.MsgCreateAssociation, 
					                              Resources.MsgGetGroupingsFrame 
					                          },
					                          Resources.MsgCreateAssociation,
					                          true,
					                          (byte)CommandClasses.Clear);
			}

		}

		/// <summary>
		/// Queues removal of the group's current device id from the source device's association
		/// group, passing the assign checkbox state. Nothing is queued when that device id or the
		/// group id equals Settings.Default.ControllerDeviceId, or when no source device is
		/// selected.
		/// </summary>
		public void OnRemoveToolStripButtonClick(object sender, EventArgs e)
		{
			if (ControllerManager.DocumentModel.CurrentAssociativeGroup.CurrentDeviceId != Settings.Default.ControllerDeviceId &&
				ControllerManager.DocumentModel.CurrentAssociativeDevice != null &&
				ControllerManager.DocumentModel.CurrentAssociativeGroup.GroupId != Settings.Default.ControllerDeviceId)
				this.ControllerManager.DoAction(new ProcedureCaller<IController,
					                              IDeviceInfo,
					                              AssociativeGroup,
					                              bool,
					                              String,
					                              String>(this.AssociationsHAL.RemoveAssociationAction),
					                         new Object[] { 
					                              ControllerManager.DocumentModel.Controller, 
					                              ControllerManager.DocumentModel.CurrentAssociativeDevice,
					                              ControllerManager.DocumentModel.CurrentAssociativeGroup,
                                  this.ControllerManager.AssociationsForm.vcAssignCheckBox.Checked,
                                  Resources.MsgRemoveAssociation, 
					                              Resources.MsgGetGroupingsFrame 
					                          },
					                          Resources.MsgRemoveAssociation,
					                          true,
					                          (byte)CommandClasses.Clear);

		}

		#endregion
	}
}
