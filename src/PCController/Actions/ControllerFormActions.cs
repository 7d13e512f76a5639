/*
 * Runs the controller window. It keeps the window's buttons, role radio buttons and info tree in
 * step with the document model. It also runs controller operations through
 * ControllerManager.DoAction: reset, learn mode, network update, new primary, controller shift,
 * SUC/SIS role, and reading or writing command classes in device memory. Each operation passes a
 * small private wrapper that calls the IController, then checks the boxed result before logging or
 * showing a message; most call ReloadController on success. mNetworkRole is shared: the radio
 * buttons set it, each refresh overwrites it from the controller's role, and the Assign button
 * sends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pridevex.Framework;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Properties;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.PCController.Actions
{
	public class ControllerFormActions : BaseAction
	{
		#region Fields

		/// <summary>
		/// Read and write both use this offset, so loading and saving address the same bytes of
		/// controller memory.
		/// </summary>
		private const ushort CommandClassesMemoryOffset = 0;
		/// <summary>
		/// Holds the role chosen in the radio buttons. Nothing is sent to the controller until the
		/// Assign button calls EnableSucSis with it.
		/// </summary>
		private ControllerRoles mNetworkRole = ControllerRoles.NONE;

		#endregion Fields

		#region Constructors

		public ControllerFormActions(ControllerManager controller)
			: base(controller)
		{
		}

		#endregion Constructors

		#region Form Events

		public void OnFormLoad(object sender, EventArgs e)
		{
			// Any change to the device list redraws the window, and the direct call fills it at
			// once for the model as it already is.
			ControllerManager.DocumentModel.DevicesCurrencyManager.ListChanged += new ListChangedEventHandler(DevicesCurrencyManager_ListChanged);
			OnDocumentModelStateChanged();
		}

		private void DevicesCurrencyManager_ListChanged(object sender, ListChangedEventArgs e)
		{
			OnDocumentModelStateChanged();
		}

		public void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			ControllerManager.ShowView(typeof(ControllerForm), false);
			// Cancelling the close only hides the window through ShowView, which also unchecks its
			// menu item, so the same form instance is shown again later.
			e.Cancel = true;
		}

		public void OnDocumentModelStateChanged(object sender, EventArgs e)
		{
			OnDocumentModelStateChanged();
		}

		private void OnDocumentModelStateChanged()
		{
			ControllerForm form = ControllerManager.ControllerForm;
			if (form != null && !form.IsDisposed)
			{
				// Model events can come from worker threads, so the call is posted to the UI
				// thread and returns there; controls are only touched on the thread that owns
				// them.
				if (form.InvokeRequired)
				{
					form.BeginInvoke(new MethodInvoker(OnDocumentModelStateChanged));
					return;
				}

				IController controller = ControllerManager.DocumentModel.Controller;
				// Every control is enabled only while a controller exists.
				bool hasController = controller != null;
				form.vcResetToolStripButton.Enabled = hasController;
				form.vcStartLearnModeToolStripButton.Enabled = hasController;
				form.vcRequestUpdateToolStripButton.Enabled = hasController;
				form.vcCreateNewPrimaryToolStripButton.Enabled = hasController;
				form.vcShiftToolStripButton.Enabled = hasController;
				form.vcCmdAssign.Enabled = hasController;
				form.controllerViewControl.vcSucRadioButton.Enabled = hasController;
				form.controllerViewControl.vcSisRadioButton.Enabled = hasController;
				form.controllerViewControl.vcNoneRadioButton.Enabled = hasController;
				form.controllerViewControl.vcBtnLoadCClassesFromDeviceMemory.Enabled = hasController;
				form.controllerViewControl.vcBtnSaveCClassesToDeviceMemory.Enabled = hasController;

				TreeView tree = form.vcControllerInfoTreeView;
				tree.BeginUpdate();
				// The tree is rebuilt from scratch each time, so with no controller it stays
				// empty.
				tree.Nodes.Clear();
				if (hasController)
				{
					tree.Nodes.Add("Home Id: " + Tools.GetHex(controller.HomeId));
					tree.Nodes.Add("Node Id: " + controller.Id.ToString("000"));
					tree.Nodes.Add("Library: " + controller.Version.Library);
					tree.Nodes.Add("Version: " + controller.Version.Version);
					tree.Nodes.Add("Network Role: " + controller.NetworkRole);
					tree.Nodes.Add("SUC Node Id: " + controller.SucNodeId.ToString("000"));
					TreeNode commandClasses = tree.Nodes.Add("Command Classes");
					foreach (byte commandClassId in GetStoredCommandClasses())
					{
						List<Pridevex.ZWave.Application.CommandClass> found = ControllerManager.XmlDataManager.FindCommandClasses(commandClassId);
						// The first matching name from the XML data is used; an id with no entry
						// is shown as its hex value.
						commandClasses.Nodes.Add(found != null && found.Count > 0 ? found[0].Name : "Command Class: " + Tools.GetHex(commandClassId));
					}
					tree.ExpandAll();

					// SIS takes precedence over SUC: a role with both flags set checks the SIS
					// radio button. This also discards any choice that was not yet assigned.
					mNetworkRole = (controller.NetworkRole & ControllerRoles.SIS) != 0 ? ControllerRoles.SIS :
						(controller.NetworkRole & ControllerRoles.SUC) != 0 ? ControllerRoles.SUC : ControllerRoles.NONE;
					form.controllerViewControl.vcSucRadioButton.Checked = mNetworkRole == ControllerRoles.SUC;
					form.controllerViewControl.vcSisRadioButton.Checked = mNetworkRole == ControllerRoles.SIS;
					form.controllerViewControl.vcNoneRadioButton.Checked = mNetworkRole == ControllerRoles.NONE;
				}
				tree.EndUpdate();
			}
		}

		/// <summary>
		/// The command class ids held in ExternalCommandClassesStorage: the bytes before the first zero.
		/// </summary>
		private List<byte> GetStoredCommandClasses()
		{
			List<byte> ids = new List<byte>();
			// A null storage gives an empty list; bytes {5, 7, 0, 9} give {5, 7}.
			if (ControllerManager.DocumentModel.ExternalCommandClassesStorage != null)
			{
				foreach (byte id in ControllerManager.DocumentModel.ExternalCommandClassesStorage)
				{
					if (id == 0)
					{
						break;
					}
					ids.Add(id);
				}
			}
			return ids;
		}

		#endregion Form Events

		#region Controller Actions

		public void OnResetControllerClick(object sender, EventArgs e)
		{
			// The reset returns nothing, so the log line and the reload follow whatever happened.
			// An exception is handed to the ExceptionManager inside DoAction.
			ControllerManager.DoAction(new ProcedureCaller<IController>(ResetController), new object[] { ControllerManager.DocumentModel.Controller },
				Resources.MsgResetController, false, (byte)FunctionIDs.FUNC_ID_ZW_SET_DEFAULT);
			ControllerManager.LogManager.LogMessage("Controller reset to default.");
			ReloadController();
		}

		private void ResetController(IController controller)
		{
			controller.SetDefault();
		}

		public void OnStartLearnModeClick(object sender, EventArgs e)
		{
			object joined = ControllerManager.DoAction(new FunctionCaller<bool, IController>(StartLearnMode), new object[] { ControllerManager.DocumentModel.Controller },
				Resources.MsgStartLearnMode, true, (byte)FunctionIDs.FUNC_ID_ZW_SET_LEARN_MODE);
			// DoAction returns null when the action threw, so the type test sends that case to the
			// error branch as well.
			if (joined is bool && (bool)joined)
			{
				ControllerManager.LogManager.LogMessage(string.Format("Controller joined the network {0} as Node {1}.",
					Tools.GetHex(ControllerManager.DocumentModel.Controller.HomeId), ControllerManager.DocumentModel.Controller.Id));
				ReloadController();
			}
			else
			{
				ControllerManager.ShowMessage(Resources.ErrLearnMode, true);
			}
		}

		private bool StartLearnMode(IController controller)
		{
			return controller.SetLearnMode();
		}

		public void OnRequestNetworkUpdateClick(object sender, EventArgs e)
		{
			// Cancelable, like learn mode; the progress window's Cancel button sets
			// ProgressActionCanceled.
			object updated = ControllerManager.DoAction(new FunctionCaller<bool, IController>(RequestNetworkUpdate), new object[] { ControllerManager.DocumentModel.Controller },
				Resources.MsgRequestNetworkUpdate, true, (byte)FunctionIDs.FUNC_ID_ZW_REQUEST_NETWORK_UPDATE);
			if (updated is bool && (bool)updated)
			{
				ControllerManager.ShowMessage(string.Format("{0}: done (SUC Node {1}).", Resources.MsgRequestNetworkUpdate, ControllerManager.DocumentModel.Controller.SucNodeId), false);
				ReloadController();
			}
			else
			{
				ControllerManager.ShowMessage(string.Format("{0}: failed, no SUC answered.", Resources.MsgRequestNetworkUpdate), true);
			}
		}

		private bool RequestNetworkUpdate(IController controller)
		{
			return controller.RequestNetworkUpdate();
		}

		public void OnCreateNewPrimaryClick(object sender, EventArgs e)
		{
			IDeviceInfo added = (IDeviceInfo)ControllerManager.DoAction(new FunctionCaller<IDeviceInfo, IController>(CreateNewPrimary), new object[] { ControllerManager.DocumentModel.Controller },
				Resources.MsgCreateNewPrimary, true, (byte)FunctionIDs.FUNC_ID_ZW_CREATE_NEW_PRIMARY);
			// The result is null when no controller was included or when the call threw.
			if (added != null)
			{
				ControllerManager.ShowMessage(string.Format("{0}: Node {1} is the new primary controller.", Resources.MsgCreateNewPrimary, added.Id), false);
				ReloadController();
			}
			else
			{
				ControllerManager.ShowMessage(string.Format("{0}: failed, no controller was included.", Resources.MsgCreateNewPrimary), true);
			}
		}

		private IDeviceInfo CreateNewPrimary(IController controller)
		{
			return controller.CreateNewPrimary();
		}

		public void OnShiftControllerClick(object sender, EventArgs e)
		{
			IDeviceInfo added = (IDeviceInfo)ControllerManager.DoAction(new FunctionCaller<IDeviceInfo, IController>(ShiftController), new object[] { ControllerManager.DocumentModel.Controller },
				Resources.MsgShiftController, true, (byte)FunctionIDs.FUNC_ID_ZW_CONTROLLER_CHANGE);
			// As with a new primary, null covers both a failed shift and an exception.
			if (added != null)
			{
				ControllerManager.ShowMessage(string.Format("{0}: Node {1} is the primary controller now.", Resources.MsgShiftController, added.Id), false);
				ReloadController();
			}
			else
			{
				ControllerManager.ShowMessage(string.Format("{0}: failed, no controller took over.", Resources.MsgShiftController), true);
			}
		}

		private IDeviceInfo ShiftController(IController controller)
		{
			return controller.ControllerChange();
		}

		/// <summary>
		/// Takes the controller's new state into the model: status bar, node list, routes and associative devices.
		/// </summary>
		private void ReloadController()
		{
			// The model takes the controller's new state first, then the common actions use it.
			// The change notification comes last so listeners see the finished state.
			ControllerManager.DocumentModel.SetUpController(ControllerManager.DocumentModel.Controller);
			ControllerManager.Actions.CommonActions.SetUpController();
			ControllerManager.DocumentModel.SetDocumentModelStateChanged();
		}

		#endregion Controller Actions

		#region Command Classes Memory

		public void OnLoadCClassesFromDeviceMemory(object sender, EventArgs e)
		{
			// The read matches the size of the current storage; when there is none yet, 2000 bytes
			// are read.
			int length = ControllerManager.DocumentModel.ExternalCommandClassesStorage != null ? ControllerManager.DocumentModel.ExternalCommandClassesStorage.Length : 2000;
			byte[] data = (byte[])ControllerManager.DoAction(new FunctionCaller<byte[], IController, ushort>(ReadCommandClasses), new object[] { ControllerManager.DocumentModel.Controller, (ushort)length },
				"Load command classes from device memory", false, 0);
			// On a failed read the stored bytes stay as they were.
			if (data != null)
			{
				ControllerManager.DocumentModel.ExternalCommandClassesStorage = data;
				ControllerManager.LogManager.LogMessage(string.Format("Command classes loaded from device memory: {0}", Tools.GetHex(GetStoredCommandClasses().ToArray())));
				// Redraws the tree directly so the loaded names appear at once.
				OnDocumentModelStateChanged();
			}
		}

		private byte[] ReadCommandClasses(IController controller, ushort length)
		{
			return controller.Memory.ReadBuffer(CommandClassesMemoryOffset, length);
		}

		public void OnSaveCClassesToDeviceMemory(object sender, EventArgs e)
		{
			// Without stored bytes nothing is written and nothing is logged.
			if (ControllerManager.DocumentModel.ExternalCommandClassesStorage != null)
			{
				// The whole storage array is written, including any bytes after the first zero.
				ControllerManager.DoAction(new ProcedureCaller<IController, byte[]>(WriteCommandClasses), new object[] { ControllerManager.DocumentModel.Controller, ControllerManager.DocumentModel.ExternalCommandClassesStorage },
					"Save command classes to device memory", false, 0);
				// The log lists only the ids before the first zero, which are the ones the tree
				// shows.
				ControllerManager.LogManager.LogMessage(string.Format("Command classes saved to device memory: {0}", Tools.GetHex(GetStoredCommandClasses().ToArray())));
			}
		}

		private void WriteCommandClasses(IController controller, byte[] data)
		{
			controller.Memory.WriteBuffer(CommandClassesMemoryOffset, data);
		}

		#endregion Command Classes Memory

		#region Network Role

		public void OnSUCNetworkRoleOptionClick(object sender, EventArgs e)
		{
			// The three option handlers only record the choice.
			mNetworkRole = ControllerRoles.SUC;
		}

		public void OnSISNetworkRoleOptionClick(object sender, EventArgs e)
		{
			mNetworkRole = ControllerRoles.SIS;
		}

		public void OnNoneNetworkRoleOptionClick(object sender, EventArgs e)
		{
			mNetworkRole = ControllerRoles.NONE;
		}

		public void OnAssignNetworkRoleOptionClick(object sender, EventArgs e)
		{
			// Sends the recorded choice; after the model change that follows, the radio buttons
			// show the role the controller reports.
			EnableSucSis(mNetworkRole);
		}

		/// <summary>
		/// Makes the controller itself the SUC or SIS of its network (None: neither) and reads its role back.
		/// </summary>
		public void EnableSucSis(ControllerRoles role)
		{
			object done = ControllerManager.DoAction(new FunctionCaller<bool, IController, ControllerRoles>(SetSucSis), new object[] { ControllerManager.DocumentModel.Controller, role },
				Resources.MsgEnableSucSis, false, (byte)FunctionIDs.FUNC_ID_ZW_SET_SUC_NODE_ID);
			// The type test also catches the null result of an action that threw.
			if (done is bool && (bool)done)
			{
				ControllerManager.LogManager.LogMessage(string.Format("{0}: {1}; Controller Network Role: {2}", Resources.MsgAssignNetworkOption, role, ControllerManager.DocumentModel.Controller.NetworkRole));
			}
			else
			{
				ControllerManager.LogManager.LogOperationFailure(string.Format("{0}: {1} failed.", Resources.MsgAssignNetworkOption, role));
			}
			// Raised on success and failure alike, so the window always re-reads the controller's
			// role.
			ControllerManager.DocumentModel.SetDocumentModelStateChanged();
		}

		private bool SetSucSis(IController controller, ControllerRoles role)
		{
			// The controller names its own id. SUC gives (Id, true, false), SIS gives (Id, true,
			// true), and None gives (Id, false, false).
			bool done = controller.SetSucNodeId(controller.Id, role != ControllerRoles.NONE, role == ControllerRoles.SIS);
			// Capabilities and the SUC node id are read again so NetworkRole and SucNodeId reflect
			// the result before it is logged. The returned flag comes from SetSucNodeId alone.
			controller.GetControllerCapabilities();
			controller.GetSUCNodeID();
			return done;
		}

		#endregion Network Role
	}
}
