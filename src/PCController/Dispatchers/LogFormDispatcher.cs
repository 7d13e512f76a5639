/*
 * Subscribes the log form's Load and FormClosing events to the LogFormActions handlers in Bind and
 * removes the same two in Drop; a view that is not a LogForm makes the cast throw.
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
	/// Dispatcher for LogForm
	/// </summary>
	public class LogFormDispatcher : IViewDispatcher
	{
		#region Init and clear dispatcher events

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			LogForm logForm = (LogForm)view;

			logForm.Load += new EventHandler(actions.LogFormActions.OnFormLoad);
			logForm.FormClosing += new FormClosingEventHandler(actions.LogFormActions.OnFormClosing);
		}

		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			LogForm logForm = (LogForm)view;

			// A new delegate removes the old one because delegates for the same method and target
			// compare equal, so Drop must receive the same actions object as Bind.
			logForm.Load -= new EventHandler(actions.LogFormActions.OnFormLoad);
			logForm.FormClosing -= new FormClosingEventHandler(actions.LogFormActions.OnFormClosing);
		}

		#endregion
	}
}
