/*
 * Runs the main window's lifecycle and menu handlers on top of ControllerManager and its
 * DocumentModel. Loading reloads settings, restores the docked layout through
 * DeserializeDockContent and tries to reconnect to the stored LastUsedDevice. Closing shuts down
 * the ERTT form and the controller, writes the per-device command class bytes back into settings,
 * finalizes the HAL, saves the layout and then saves settings. The Settings dialog path releases
 * the current controller, detects a new one from the dialog's choices and either sets it up or
 * clears LastUsedDevice with a message. The command class buffer lives in
 * DocumentModel.ExternalCommandClassesStorage and is persisted through StoragePerPort keyed by the
 * device string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.Framework;
using Pridevex.Framework.Diagnostics;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Dispatchers;
using Pridevex.PCController.Layout;
using Pridevex.PCController.Models;
using Pridevex.PCController.Models.DataClassesForCommunication;
using Pridevex.PCController.Properties;
using Pridevex.PCController.UI;
using Pridevex.ZWave;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.SerialPortApplication;
using Pridevex.ZWave.SerialPortTransport;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.PCController.Actions
{
	/// <summary>
	/// Holds the main form's handlers; the constructor subscribes to ControllerChanged so the
	/// status bar labels follow every controller change in the model.
	/// </summary>
	public class MainFormActions : PCController.Classes.BaseAction
	{
		public MainFormActions(ControllerManager controller)
			: base(controller)
		{
			controller.DocumentModel.ControllerChanged += DocumentModel_ControllerChanged;

		}

		#region Event Handlers

		/// <summary>
		/// Clears the status text, then shows the controller's home id as hex and its node id
		/// padded to three digits (id 1 shows "001"); with no controller both labels are emptied.
		/// </summary>
		private void DocumentModel_ControllerChanged(object sender, EventArgs e)
		{
			this.ControllerManager.MainForm.LabelStatusText = "";
			if (null != ControllerManager.DocumentModel.Controller)
			{
				this.ControllerManager.MainForm.LabelHomeIdText = Tools.GetHex(ControllerManager.DocumentModel.Controller.HomeId);
				this.ControllerManager.MainForm.LabelNodeIdText = ControllerManager.DocumentModel.Controller.Id.ToString("000");
			}
			else
			{
				this.ControllerManager.MainForm.LabelHomeIdText = "";
				this.ControllerManager.MainForm.LabelNodeIdText = "";
			}
		}

		public void OnFormLoad(object sender, EventArgs e)
		{
			// Reloading first makes LastUsedDevice and CommandClassesStore reflect the saved
			// values before the layout and reconnect steps read them.
			Properties.Settings.Default.Reload();
			// The layout manager calls DeserializeDockContent back for each saved pane id to
			// rebuild the docked forms.
			LayoutManager.OnLoad(this.ControllerManager, new WeifenLuo.WinFormsUI.Docking.DeserializeDockContent(DeserializeDockContent));

			if (!string.IsNullOrEmpty(Properties.Settings.Default.LastUsedDevice))
			{
				// When the store has no entry for this device, a fresh 2000-byte buffer is used
				// instead.
				if (!StoragePerPort.GetData(Properties.Settings.Default.CommandClassesStore, Properties.Settings.Default.LastUsedDevice, ref ControllerManager.DocumentModel.ExternalCommandClassesStorage))
					this.ControllerManager.DocumentModel.ExternalCommandClassesStorage = new byte[2000];
				IController device = null;
				// The device is assigned inside the delegate run by DoAction and checked here once
				// DoAction returns.
				this.ControllerManager.DoAction(delegate(object o, EventArgs eargs)
				{
					device = this.ControllerManager.Actions.CommonActions.DetectDevice(Properties.Settings.Default.LastUsedDevice, Properties.Settings.Default.LastUsedDevice.StartsWith("socket:///"));
				}, null, PCController.Properties.Resources.MsgSettingsDetectInterface, false);

				// Only a device whose library passes IsControllerLibrary is set up; on startup any
				// other result is dropped without a message, unlike the Settings path.
				if (device != null && IsControllerLibrary(device.Version.Library))
				{
					// The model takes the device first, then CommonActions.SetUpController runs
					// against that model.
					this.ControllerManager.DocumentModel.SetUpController(device);
					this.ControllerManager.Actions.CommonActions.SetUpController();
				}
			}
		}

		/// <summary>
		/// Order matters here: the ERTT form and an open controller are closed, the buffer is
		/// stored under LastUsedDevice, the HAL is finalized, the layout is saved, and settings are
		/// saved last so the updated CommandClassesStore is persisted.
		/// </summary>
		public void OnFormClosing(object sender, EventArgs e)
		{
			// Close the ERTT Form if opened by a key combination, else we will return an exception
			if (null != ControllerManager.ErttForm)
			{
				ControllerManager.ErttForm.Close();
			}

			IController ctrl = ControllerManager.DocumentModel.Controller;
			if (null != ctrl)
			{
				if (ctrl.ConnectionStatus == ConnectionStatuses.Opened)
				{
					ctrl.Close();
				}
			}

			if (null != ControllerManager.DocumentModel.ExternalCommandClassesStorage)
			{
				if (null != Properties.Settings.Default.LastUsedDevice)
				{
					// StoreData returns the whole updated store string, which replaces the
					// setting.
					Properties.Settings.Default.CommandClassesStore = StoragePerPort.StoreData(Properties.Settings.Default.CommandClassesStore,
						Properties.Settings.Default.LastUsedDevice, ControllerManager.DocumentModel.ExternalCommandClassesStorage);
				}
			}

			// Close logs opened for a selected COM port
			ControllerManager.Actions.CommonActions.FinalizeEntryPointHAL();

			LayoutManager.OnClose(ControllerManager);
			Properties.Settings.Default.Save();
		}

		public void OnKeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+E opens the ERTT view, the same as OnErttClick.
			if (e.Control && (e.KeyCode == Keys.E))
			{
				ControllerManager.ShowView(typeof(ErttForm), true);
			}
		}

		public void OnErttClick(object sender, EventArgs e)
		{
			ControllerManager.ShowView(typeof(ErttForm), true);
		}

		#endregion

		#region View menu

		public void OnTopologyMapToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Each view-menu handler passes its item's Checked state as ShowView's flag, so the
			// item acts as a show/hide toggle.
			ControllerManager.ShowView(typeof(RoutingTableForm), ControllerManager.MainForm.TopologyMapToolStripMenuItem.Checked);
		}

		public void OnPollToolStripMenuItemClick(object sender, EventArgs e)
		{
			ControllerManager.ShowView(typeof(PollForm), ControllerManager.MainForm.PollToolStripMenuItem.Checked);
		}

		public void OnFirmwareUpdateToolStripMenuItemClick(object sender, EventArgs e)
		{
			ControllerManager.ShowView(typeof(FirmwareUpdateForm), ControllerManager.MainForm.FirmwareUpdateToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Maps a saved pane id (a form type's full name) to a new form instance and stores that
        /// instance on ControllerManager so other code reaches the same object. Ids for
        /// CommandClassForm, AssociationsForm, SetupRouteForm and any unknown id return null, so
        /// those panes are not recreated from the saved layout.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.IDockContent DeserializeDockContent(string stringId)
        {
            WeifenLuo.WinFormsUI.Docking.IDockContent result = null;

            if (stringId == typeof(NodeForm).FullName)
            {
                ControllerManager.NodeForm = new NodeForm(); 
                result = ControllerManager.NodeForm as WeifenLuo.WinFormsUI.Docking.IDockContent;
            }
            else if (stringId == typeof(ControllerForm).FullName)
            {
                ControllerManager.ControllerForm = new ControllerForm(); 
                result = ControllerManager.ControllerForm as WeifenLuo.WinFormsUI.Docking.IDockContent;
            }
            else if (stringId == typeof(CommandClassForm).FullName)
            { }
            else if (stringId == typeof(AssociationsForm).FullName)
            { }
            else if (stringId == typeof(SetupRouteForm).FullName)
            { }
            else if (stringId == typeof(LogForm).FullName)
            {
                ControllerManager.LogForm = new LogForm(); 
                result = ControllerManager.LogForm as WeifenLuo.WinFormsUI.Docking.IDockContent;
            }
            else if (stringId == typeof(FirmwareUpdateForm).FullName)
            {
                ControllerManager.FirmwareUpdateForm = new FirmwareUpdateForm(); 
                result = ControllerManager.FirmwareUpdateForm as WeifenLuo.WinFormsUI.Docking.IDockContent;
            }

            return result;
        }

		#endregion


		#region About menu

		public void OnAboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The About box is modal and disposed once it closes.
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog();
			aboutBox.Dispose();
		}

		#endregion


		#region Help menu

		public void OnIndexToolStripMenuItemClick(object sender, EventArgs e)
		{
		}

		public void OnSearchToolStripMenuItemClick(object sender, EventArgs e)
		{
		}

		public void OnContentsToolStripMenuItemClick(object sender, EventArgs e)
		{
		}

		#endregion

		#region Window menu

		public void OnAssociationsToolStripMenuItemClick(object sender, EventArgs e)
		{
            // Same Checked-driven toggle as the view-menu handlers.
            ControllerManager.ShowView(typeof(AssociationsForm), ControllerManager.MainForm.AssociationsToolStripMenuItem.Checked);
		}

		public void OnCmdClassToolStripMenuItemClick(object sender, EventArgs e)
		{
            ControllerManager.ShowView(typeof(CommandClassForm), ControllerManager.MainForm.CmdClassToolStripMenuItem.Checked);
		}

		public void OnControllerToolStripMenuItemClick(object sender, EventArgs e)
		{
            ControllerManager.ShowView(typeof(ControllerForm), ControllerManager.MainForm.ControllerToolStripMenuItem.Checked);
		}

		public void OnNodeToolStripMenuItemClick(object sender, EventArgs e)
		{
            ControllerManager.ShowView(typeof(NodeForm), ControllerManager.MainForm.NodeToolStripMenuItem.Checked);
		}

		public void OnSetupRouteToolStripMenuItemClick(object sender, EventArgs e)
		{
            ControllerManager.ShowView(typeof(SetupRouteForm), ControllerManager.MainForm.SetupRouteToolStripMenuItem.Checked);
		}

        public void OnLogToolStripMenuItemClick(object sender, EventArgs e)
        {
            ControllerManager.ShowView(typeof(LogForm), ControllerManager.MainForm.LogToolStripMenuItem.Checked);
        }

		#endregion


		#region File menu

		public void OnExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Opens the Settings dialog wired to the interface listing and detection handlers; on OK
		/// it saves the delay setting, stores the current device's buffer, finalizes the HAL,
		/// releases the controller, detects a new device and sets it up or reports why not.
		/// </summary>
		public void OnSettingsToolStripMenuItemClick(object sender, EventArgs e)
		{
			IController device = null;
			SettingsForm settingsForm = new SettingsForm();
			settingsForm.OnLoadInterfaces += new EventHandler(this.SettingsOnLoadInterfaces);
			settingsForm.OnDetectInterface += new EventHandler(this.SettingsOnDetectInterface);

			// Only a socket URI is prefilled; a stored serial or USB device leaves the URI box
			// empty and the remote box unchecked.
			if (!string.IsNullOrEmpty(Properties.Settings.Default.LastUsedDevice) && Properties.Settings.Default.LastUsedDevice.StartsWith("socket:///"))
			{
				settingsForm.UriTextBox.Text = Properties.Settings.Default.LastUsedDevice;
				settingsForm.CbIsRemoteSerialApi.Checked = true;
			}
			else
			{
				settingsForm.UriTextBox.Text = "";
				settingsForm.CbIsRemoteSerialApi.Checked = false;
			}
			settingsForm.DelayToggleBasicGetNumericUpDown.Value = Properties.Settings.Default.DelayToggleBasicGet;

			// On Cancel nothing is saved and the current connection is left as it is.
			if (settingsForm.ShowDialog(ControllerManager.MainForm) == DialogResult.OK)
			{
				Properties.Settings.Default.DelayToggleBasicGet = (int)settingsForm.DelayToggleBasicGetNumericUpDown.Value;
				// The outgoing device's buffer is stored before LastUsedDevice or the buffer can
				// be replaced below.
				if (null != ControllerManager.DocumentModel.ExternalCommandClassesStorage)
				{
					if (null != Properties.Settings.Default.LastUsedDevice)
					{
						Properties.Settings.Default.CommandClassesStore = StoragePerPort.StoreData(Properties.Settings.Default.CommandClassesStore,
							Properties.Settings.Default.LastUsedDevice, ControllerManager.DocumentModel.ExternalCommandClassesStorage);
					}
				}
				// Close logs opened for a selected COM port
				ControllerManager.Actions.CommonActions.FinalizeEntryPointHAL();

				// The model has no controller from here until a new one is set up, so a failed
				// detection leaves the application disconnected.
				if (null != ControllerManager.DocumentModel.Controller)
				{
					ControllerManager.DocumentModel.Controller.Close();
					ControllerManager.DocumentModel.Controller.Dispose();
					ControllerManager.DocumentModel.Controller = null;
				}
				this.ControllerManager.DoAction(delegate(object o, EventArgs eargs)
				{
					try
					{
						if (null != this.ControllerManager.DocumentModel.Controller)
						{
							this.ControllerManager.DocumentModel.Controller.Close();
						}
						if (settingsForm.SelectedDeviceId == null && !string.IsNullOrEmpty(settingsForm.UriTextBox.Text) && settingsForm.UriTextBox.Text.Contains("socket:///"))
						{
							device = this.ControllerManager.Actions.CommonActions.DetectDevice(settingsForm.UriTextBox.Text, settingsForm.CbIsRemoteSerialApi.Checked);
						}
						else if (settingsForm.SelectedDeviceId != null)
						{
							device = this.ControllerManager.Actions.CommonActions.DetectDevice(settingsForm.SelectedDeviceId, false);
						}
						else if (settingsForm.InterfacesListBox.SelectedItem != null && settingsForm.InterfacesListBox.SelectedItem.ToString().Contains("\\\\?\\usb#vid_"))
						{
							device = this.ControllerManager.Actions.CommonActions.DetectDevice(settingsForm.InterfacesListBox.SelectedItem.ToString(), false);
						}
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}, null, PCController.Properties.Resources.MsgSettingsDetectInterface, false);

				if (device != null && IsControllerLibrary(device.Version.Library))
				{
					// The new device's SerialPort becomes LastUsedDevice, so its buffer is looked
					// up under that key and the next start reconnects to it.
					Properties.Settings.Default.LastUsedDevice = device.SerialPort;
					if (!StoragePerPort.GetData(Properties.Settings.Default.CommandClassesStore, 
						Properties.Settings.Default.LastUsedDevice, ref ControllerManager.DocumentModel.ExternalCommandClassesStorage))
					{
						ControllerManager.DocumentModel.ExternalCommandClassesStorage = new byte[2000];
					}

					this.ControllerManager.DocumentModel.SetUpController(device);
					this.ControllerManager.Actions.CommonActions.SetUpController();
				}

				else if (device != null)
				{
					// A device that is not a controller library is forgotten so the next start
					// does not try to reconnect to it.
					Properties.Settings.Default.LastUsedDevice = null;
					MessageBox.Show(PCController.Properties.Resources.MsgNoControllerLibrary, PCController.Properties.Resources.CaptionZWaveController);
				}
				else
				{
					Properties.Settings.Default.LastUsedDevice = null;
					MessageBox.Show(PCController.Properties.Resources.MsgNoControllerDevice, PCController.Properties.Resources.CaptionZWaveController);
				}
			}
			settingsForm.Dispose();
		}

		#endregion
		#region Security Menu and Status bar

		public void OnSecurityTestSchemaClick(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Only when frames are queued, shows a modal tree with one entry per non-listening node id
		/// padded to three digits (node 5 shows "005"); each node's Tag holds its queue and each
		/// child's Tag its QueueAction.
		/// </summary>
		public void OnCommandQueueStatusLabelClick(object sender, EventArgs e)
		{
			if (ControllerManager.FramesToSend.Count > 0)
			{
				ControllerManager.QueueActionsForm = new QueueActionsForm();
				ControllerManager.QueueActionsForm.TreeViewActions.Nodes.Clear();
				foreach (byte listingNodeId in ControllerManager.FramesToSend.Keys)
				{
					var node = ControllerManager.QueueActionsForm.TreeViewActions.Nodes.Add("Non-listening Node: " + listingNodeId.ToString().PadLeft(3,'0'));
					Queue<QueueAction> qActs = ControllerManager.FramesToSend[listingNodeId];
					node.Tag = qActs;
					foreach (QueueAction qAct in qActs)
					{
						var actNode = node.Nodes.Add("Action: " + qAct.ActionName);
						actNode.Tag = qAct;
					}
				}
				ControllerManager.QueueActionsForm.ShowDialog(ControllerManager.MainForm);
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Probes every PnP serial port with DetectDevice and keeps the ports that return a device,
		/// keyed by DeviceID; the current controller is closed before the scan and reopened on its
		/// own SerialPort after it. SortedList.Add throws if the same DeviceID appears twice.
		/// </summary>
		private void SettingsOnDetectInterface(object sender, EventArgs e)
		{
			if (sender is SettingsForm)
			{
				SettingsForm form;
				IController device = null;
				form = sender as SettingsForm;
				SortedList<string, IController> detectedControllers = new SortedList<string, IController>();

				this.ControllerManager.DoAction(delegate(object o, EventArgs eargs)
				{
					try
					{
						if (null != this.ControllerManager.DocumentModel.Controller)
						{
							this.ControllerManager.DocumentModel.Controller.Close();
						}
						List<Win32PnPEntityClass> list = ComputerSystemHardwareHelper.GetWin32PnPEntityClassSerialPortDevices();
						foreach (Win32PnPEntityClass serialPort in list)
						{
							device = this.ControllerManager.Actions.CommonActions.DetectDevice(serialPort.DeviceID, false);
							if (device != null)
							{
								detectedControllers.Add(serialPort.DeviceID, device);
							}
						}
						if (null != this.ControllerManager.DocumentModel.Controller)
						{
							this.ControllerManager.DocumentModel.Controller.Open(this.ControllerManager.DocumentModel.Controller.SerialPort);
						}
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}, null, PCController.Properties.Resources.MsgSettingsDetectInterface, false);

				this.LoadInterfaces(form, detectedControllers);
			}
		}

		/// <summary>
		/// Lists interfaces without probing: the empty map means no entry gets a detected
		/// controller.
		/// </summary>
		private void SettingsOnLoadInterfaces(object sender, EventArgs e)
		{
			if (sender is SettingsForm)
			{
				SettingsForm form = sender as SettingsForm;
				this.LoadInterfaces(form, new SortedList<string, IController>());
			}
		}

		/// <summary>
		/// Rebuilds the dialog's list: each PnP serial port is wrapped with its detected
		/// controller, if any, and the port of the current controller is preselected. With no
		/// serial ports the list is disabled and the no-interfaces message shown.
		/// </summary>
		private void LoadInterfaces(SettingsForm form, SortedList<string, IController> detectedControllers)
		{
			List<Win32PnPEntityClass> serialPortsList = ComputerSystemHardwareHelper.GetWin32PnPEntityClassSerialPortDevices();

			form.InterfacesListBox.Items.Clear();
			form.InterfacesListBox.Enabled = true;
			form.NoCommInterfacesLabel.Text = "";
			if (serialPortsList != null && serialPortsList.Count > 0)
			{
				foreach (Win32PnPEntityClass serialPort in serialPortsList)
				{
					IController controller = null;
					if (detectedControllers.ContainsKey(serialPort.DeviceID))
					{
						controller = detectedControllers[serialPort.DeviceID];
					}

					int index = form.InterfacesListBox.Items.Add(
						new Pridevex.PCController.Classes.DeviceWrapper(serialPort, controller));

					if (this.ControllerManager.DocumentModel.Controller != null
					&& this.ControllerManager.DocumentModel.Controller.SerialPort == serialPort.DeviceID)
					{
						form.InterfacesListBox.SelectedIndex = index;
					}
				}
			}
			else
			{
				form.InterfacesListBox.Enabled = false;
				form.NoCommInterfacesLabel.Text = PCController.Properties.Resources.MsgNoCommInterfaces;
			}
			// USB port names are appended after the serial entries in every case.
			form.InterfacesListBox.Items.AddRange(UsbPort.GetPortNames());
		}
		#endregion
	}
}
