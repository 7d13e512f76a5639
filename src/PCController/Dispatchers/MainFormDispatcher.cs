/*
 * Connects the main form's events, menu items and status label to the handlers in
 * actions.MainFormActions. Bind adds every handler and Drop removes the same list. The two lists
 * must stay in step: a handler added but never removed stays attached to the form and keeps the
 * actions object reachable for as long as the form lives. Removing a handler that was never added
 * does nothing. The view must be a MainForm, and documentModel is not used here.
 */
using System;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
	/// <summary>
	/// Dispatcher for MainForm
	/// </summary>
	public class MainFormDispatcher : IViewDispatcher
	{
		#region Init and clear dispatcher events

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			// The cast throws InvalidCastException for any other view, so this dispatcher only
			// fits a MainForm.
			MainForm mainForm = (MainForm)view;

			mainForm.Load += new EventHandler(actions.MainFormActions.OnFormLoad);
			mainForm.FormClosing += new FormClosingEventHandler(actions.MainFormActions.OnFormClosing);
			// Key releases go to the form's KeyUp handler; whether keys pressed in child controls
			// reach it depends on the form's KeyPreview setting.
			mainForm.KeyUp += new KeyEventHandler(actions.MainFormActions.OnKeyUp);

			mainForm.SettingsToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnSettingsToolStripMenuItemClick);
			mainForm.ExitToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnExitToolStripMenuItemClick);

			mainForm.TopologyMapToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnTopologyMapToolStripMenuItemClick);
			mainForm.PollToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnPollToolStripMenuItemClick);
			mainForm.FirmwareUpdateToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnFirmwareUpdateToolStripMenuItemClick);
			// The ERTT item's handler is named OnErttClick, unlike the other menu handlers, and
			// Drop must name it the same way.
			mainForm.ErttToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnErttClick);

			mainForm.NodeToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnNodeToolStripMenuItemClick);
			mainForm.ControllerToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnControllerToolStripMenuItemClick);
			mainForm.CmdClassToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnCmdClassToolStripMenuItemClick);
			mainForm.AssociationsToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnAssociationsToolStripMenuItemClick);
			mainForm.SetupRouteToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnSetupRouteToolStripMenuItemClick);
			mainForm.LogToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnLogToolStripMenuItemClick);

			mainForm.ContentsToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnContentsToolStripMenuItemClick);
			mainForm.IndexToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnIndexToolStripMenuItemClick);
			mainForm.SearchToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnSearchToolStripMenuItemClick);
			mainForm.AboutToolStripMenuItem.Click += new EventHandler(actions.MainFormActions.OnAboutToolStripMenuItemClick);

			// The command queue label in the status bar also acts on a click.
			mainForm.CommandQueueStatusLabel.Click += new EventHandler(actions.MainFormActions.OnCommandQueueStatusLabelClick);
		}

		/// <summary>
		/// Undoes Bind. Each removal needs the same method on the same MainFormActions object, so
		/// the actions passed here must be the ones given to Bind.
		/// </summary>
		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			MainForm mainForm = (MainForm)view;

			// The order of removal does not matter, but every line in Bind needs a matching line
			// here.
			mainForm.Load -= new EventHandler(actions.MainFormActions.OnFormLoad);
			mainForm.FormClosing -= new FormClosingEventHandler(actions.MainFormActions.OnFormClosing);
			mainForm.KeyUp -= new KeyEventHandler(actions.MainFormActions.OnKeyUp);

			mainForm.SettingsToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnSettingsToolStripMenuItemClick);
			mainForm.ExitToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnExitToolStripMenuItemClick);

			mainForm.TopologyMapToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnTopologyMapToolStripMenuItemClick);
			mainForm.PollToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnPollToolStripMenuItemClick);
			mainForm.FirmwareUpdateToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnFirmwareUpdateToolStripMenuItemClick);
			mainForm.ErttToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnErttClick);

			mainForm.NodeToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnNodeToolStripMenuItemClick);
			mainForm.ControllerToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnControllerToolStripMenuItemClick);
			mainForm.CmdClassToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnCmdClassToolStripMenuItemClick);
			mainForm.AssociationsToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnAssociationsToolStripMenuItemClick);
			mainForm.SetupRouteToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnSetupRouteToolStripMenuItemClick);
			mainForm.LogToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnLogToolStripMenuItemClick);

			mainForm.ContentsToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnContentsToolStripMenuItemClick);
			mainForm.IndexToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnIndexToolStripMenuItemClick);
			mainForm.SearchToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnSearchToolStripMenuItemClick);
			mainForm.AboutToolStripMenuItem.Click -= new EventHandler(actions.MainFormActions.OnAboutToolStripMenuItemClick);

			mainForm.CommandQueueStatusLabel.Click -= new EventHandler(actions.MainFormActions.OnCommandQueueStatusLabelClick);
		}

		#endregion
	}
}
