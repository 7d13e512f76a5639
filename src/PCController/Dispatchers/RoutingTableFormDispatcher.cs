/*
 * Wires the routing table form to actions.RoutingTableFormActions. Bind subscribes the Load and
 * FormClosing events plus the refresh, save colours and default colours buttons, and Drop
 * unsubscribes the same five.
 */
using System;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
	public class RoutingTableFormDispatcher : IViewDispatcher
	{
		#region IViewDispatcher Members

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			RoutingTableForm form = (RoutingTableForm)view;

			form.Load += new EventHandler(actions.RoutingTableFormActions.OnFormLoad);
			form.FormClosing += new FormClosingEventHandler(actions.RoutingTableFormActions.OnFormClosing);

			// The buttons are reached through the form's vc-prefixed members, so renaming one of
			// them means changing both Bind and Drop.
			form.vcRefreshToolStripButton.Click += new EventHandler(actions.RoutingTableFormActions.OnRefreshClick);
			form.vcSaveColorsButton.Click += new EventHandler(actions.RoutingTableFormActions.OnSaveColorsClick);
			form.vcDefaultColorsButton.Click += new EventHandler(actions.RoutingTableFormActions.OnDefaultColorsClick);
		}

		/// <summary>
		/// Each removal builds a new delegate for the same method and target, and the event matches
		/// it by equality; with a different actions object nothing is removed.
		/// </summary>
		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			RoutingTableForm form = (RoutingTableForm)view;

			form.Load -= new EventHandler(actions.RoutingTableFormActions.OnFormLoad);
			form.FormClosing -= new FormClosingEventHandler(actions.RoutingTableFormActions.OnFormClosing);

			form.vcRefreshToolStripButton.Click -= new EventHandler(actions.RoutingTableFormActions.OnRefreshClick);
			form.vcSaveColorsButton.Click -= new EventHandler(actions.RoutingTableFormActions.OnSaveColorsClick);
			form.vcDefaultColorsButton.Click -= new EventHandler(actions.RoutingTableFormActions.OnDefaultColorsClick);
		}

		#endregion
	}
}
