/*
 * Attaches the poll form's Load and FormClosing events and its Start and Stop button clicks to
 * actions.PollFormActions in Bind, and detaches the same four in Drop.
 */
using System;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
	public class PollFormDispatcher : IViewDispatcher
	{
		#region IViewDispatcher Members

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			// The cast throws if the view is not a PollForm.
			PollForm form = (PollForm)view;

			form.Load += new EventHandler(actions.PollFormActions.OnFormLoad);
			form.FormClosing += new FormClosingEventHandler(actions.PollFormActions.OnFormClosing);

			form.StartButton.Click += new EventHandler(actions.PollFormActions.OnStartClick);
			form.StopButton.Click += new EventHandler(actions.PollFormActions.OnStopClick);
		}

		/// <summary>
		/// Drop must receive the same PollFormActions instance as Bind; otherwise the new delegates
		/// do not match and the handlers stay attached.
		/// </summary>
		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			PollForm form = (PollForm)view;

			form.Load -= new EventHandler(actions.PollFormActions.OnFormLoad);
			form.FormClosing -= new FormClosingEventHandler(actions.PollFormActions.OnFormClosing);

			form.StartButton.Click -= new EventHandler(actions.PollFormActions.OnStartClick);
			form.StopButton.Click -= new EventHandler(actions.PollFormActions.OnStopClick);
		}

		#endregion
	}
}
