/*
 * Collects log lines and copies them into the log window's list box. The list box item count marks
 * how far mLines has been shown. Lines logged on the UI thread appear at once, and the rest appear
 * on ControllerManager's poll timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.UI;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.PCController.Actions
{
	public class LogFormActions : BaseAction
	{
		#region Variables

		/// <summary>
		/// Written by logging threads and read on the UI thread, always under its lock. It only
		/// grows.
		/// </summary>
		private readonly List<string> mLines = new List<string>();

		#endregion //Variables

		public LogFormActions(ControllerManager controller)
			: base(controller)
		{
		}

		#region Form Events

		public void OnFormLoad(object sender, EventArgs e)
		{
			ShowPendingLines();
		}

		public void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			ControllerManager.ShowView(typeof(LogForm), false);
			e.Cancel = true;
		}

		#endregion //Form Events

		#region LogManager Events

		public void OnMessageLogged(object sender, LogMessageEventArgs e)
		{
			lock (mLines)
			{
				// Each line holds the time to milliseconds and, for failures, the word FAILED
				// before the message.
				mLines.Add(e.Time.ToString("HH:mm:ss.fff") + (e.IsFailure ? "  FAILED: " : "  ") + e.Message);
			}
			// lines logged on other threads wait for the poll timer: one posted call per line would starve the message loop
			if (ControllerManager.LogForm != null && !ControllerManager.LogForm.IsDisposed && ControllerManager.LogForm.IsHandleCreated
				&& !ControllerManager.LogForm.InvokeRequired)
				ShowPendingLines();
		}

		/// <summary>
		/// Appends the lines the list box does not show yet.
		/// </summary>
		internal void ShowPendingLines()
		{
			// LogForm must exist; callers check it first.
			ListBox listBox = ControllerManager.LogForm.vcLogListBox;
			lock (mLines)
			{
				// Equal counts mean every line is already shown.
				if (listBox.Items.Count >= mLines.Count)
					return;
				listBox.BeginUpdate();
				for (int i = listBox.Items.Count; i < mLines.Count; i++)
					listBox.Items.Add(mLines[i]);
				listBox.EndUpdate();
			}
			// Scrolls so the newest line is visible.
			listBox.TopIndex = listBox.Items.Count - 1;
		}

		#endregion //LogManager Events
	}
}
