/*
 * Wires a FirmwareUpdateForm's events to the firmware update handlers in the shared action
 * collection, and unwires them again. Bind casts the view, stores the action collection for the
 * closing handler and subscribes each control event. Drop removes the same handlers. Closing the
 * form only hides it through the controller manager and cancels the close, so the same form
 * instance can be shown again.
 */
using System;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
	public class FirmwareUpdateFormDispatcher : IViewDispatcher
	{
		/// <summary>
		/// Set by Bind and read by OnFormClosing, so Bind must run before the user can close the
		/// form.
		/// </summary>
		private ActionCollection mActions;

		#region IViewDispatcher Members

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			// The cast throws InvalidCastException if the view is any type other than
			// FirmwareUpdateForm.
			FirmwareUpdateForm form = (FirmwareUpdateForm)view;
			mActions = actions;

			form.Load += new EventHandler(actions.FirmwareUpdateFormActions.OnFormLoad);
			form.FormClosing += new FormClosingEventHandler(this.OnFormClosing);

			form.GetButton.Click += new EventHandler(actions.FirmwareUpdateFormActions.OnGetButtonClick);
			form.BrowseButton.Click += new EventHandler(actions.FirmwareUpdateFormActions.OnBrowseButtonClick);
			form.UpdateButton.Click += new EventHandler(actions.FirmwareUpdateFormActions.OnUpdateButtonClick);
			form.FwuCancelButton.Click += new EventHandler(actions.FirmwareUpdateFormActions.OnCancelButtonClick);
			form.UpdateTimer.Tick += new EventHandler(actions.FirmwareUpdateFormActions.OnTimerTick);
			form.FirmwareTargetsListBox.SelectedIndexChanged += new EventHandler(actions.FirmwareUpdateFormActions.OnFirmwareTargetsListBoxSelectedIndexChanged);
			// This button is routed to the node form's add-with-security handler, not to a
			// firmware update handler.
			form.AddNodeButton.Click += new EventHandler(actions.NodeFormActions.OnAddNodeWithSecurityOptionClick);
		}

		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			FirmwareUpdateForm form = (FirmwareUpdateForm)view;

			// Removing with a freshly built delegate works because delegates compare equal by
			// target and method. Drop must therefore receive the same actions instance that Bind
			// received, or nothing is removed.
			form.Load -= new EventHandler(actions.FirmwareUpdateFormActions.OnFormLoad);
			form.FormClosing -= new FormClosingEventHandler(this.OnFormClosing);

			form.GetButton.Click -= new EventHandler(actions.FirmwareUpdateFormActions.OnGetButtonClick);
			form.BrowseButton.Click -= new EventHandler(actions.FirmwareUpdateFormActions.OnBrowseButtonClick);
			form.UpdateButton.Click -= new EventHandler(actions.FirmwareUpdateFormActions.OnUpdateButtonClick);
			form.FwuCancelButton.Click -= new EventHandler(actions.FirmwareUpdateFormActions.OnCancelButtonClick);
			form.UpdateTimer.Tick -= new EventHandler(actions.FirmwareUpdateFormActions.OnTimerTick);
			form.FirmwareTargetsListBox.SelectedIndexChanged -= new EventHandler(actions.FirmwareUpdateFormActions.OnFirmwareTargetsListBoxSelectedIndexChanged);
			form.AddNodeButton.Click -= new EventHandler(actions.NodeFormActions.OnAddNodeWithSecurityOptionClick);
		}

		#endregion

		/// <summary>
		/// Runs on every close request, including the window's close box.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			mActions.ControllerManager.ShowView(typeof(FirmwareUpdateForm), false);
			// Cancelling stops the form from being closed and disposed, so it stays hidden and
			// reusable.
			e.Cancel = true;
		}
	}
}
