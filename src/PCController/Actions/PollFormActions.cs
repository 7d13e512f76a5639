/*
 * Polls a set of devices round after round on a background thread and shows, per device, how many
 * requests were sent, how many failed and the last value received. OnFormLoad binds the grid to
 * mResults. OnStartClick stops any earlier run, picks the devices and starts a thread that runs
 * Poll with its own stop event. Poll asks each device for a report in turn, and ShowResult posts
 * every outcome to the UI thread. OnStopClick, or the next start, sets the stop event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.PCController.Actions
{
	public class PollFormActions : BaseAction
	{
		/// <summary>
		/// The pause between rounds is a wait on the stop event, so stopping cuts it short.
		/// </summary>
		private const int RoundPauseMs = 1000;
		private const int ReportTimeoutMs = 2000;
		private static readonly byte[] BasicGet = new byte[] { (byte)CommandClasses.BASIC, 0x02 };

		#region Variables

		private NodesViewActions NodesHAL;
		private readonly BindingList<PollResult> mResults = new BindingList<PollResult>();
		/// <summary>
		/// The stop event of the running poll thread, or null when none runs.
		/// </summary>
		private ManualResetEvent mStopSignal;

		#endregion //Variables

		public PollFormActions(ControllerManager controller)
			: base(controller)
		{
			NodesHAL = CustomLoader.NodesViewActions;
			NodesHAL.Initialize(controller.LogManager, controller.ExceptionManager, controller.XmlDataManager);
		}

		#region Form Events

		public void OnFormLoad(object sender, EventArgs e)
		{
			DataGridView grid = ControllerManager.PollForm.PollDataGridView;
			grid.AutoGenerateColumns = false;
			grid.Columns.Clear();
			AddColumn(grid, "Id", "Id");
			AddColumn(grid, "Type", "Type").AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			AddColumn(grid, "Sent", "Polls Sent");
			AddColumn(grid, "Failures", "Failures");
			AddColumn(grid, "LastValue", "Last Value");
			grid.DataSource = mResults;
		}

		public void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			ControllerManager.ShowView(typeof(PollForm), false);
			// Closing only hides the view, so the grid and any running poll are kept.
			e.Cancel = true;
		}

		public void OnStartClick(object sender, EventArgs e)
		{
			// Ends an earlier run first, so two threads never poll at once.
			StopPolling();
			IController controller = ControllerManager.DocumentModel.Controller;
			if (controller == null)
			{
				return;
			}

			// With nothing selected, it falls back to every listening device except the controller
			// itself.
			List<IDeviceInfo> devices = ControllerManager.Actions.CommonActions.GetSelectedDevices(true);
			if (devices.Count == 0)
			{
				foreach (IDeviceInfo device in ControllerManager.DocumentModel.Devices)
				{
					if (device.IsListening && device.Id != controller.Id)
					{
						devices.Add(device);
					}
				}
			}

			// The thread gets its own list. The same PollResult objects sit in mResults, which is
			// touched only on the UI thread.
			List<PollResult> results = new List<PollResult>();
			ControllerManager.DocumentModel.PollDevices.Clear();
			mResults.Clear();
			foreach (IDeviceInfo device in devices)
			{
				ControllerManager.DocumentModel.PollDevices.Add(device);
				PollResult result = new PollResult(device.Id, device.Type);
				results.Add(result);
				mResults.Add(result);
			}

			// The thread holds its own reference, so it can close its event after mStopSignal was
			// replaced or cleared.
			ManualResetEvent stopSignal = new ManualResetEvent(false);
			mStopSignal = stopSignal;
			Thread pollThread = new Thread(delegate() { Poll(controller, results, stopSignal); stopSignal.Close(); });
			pollThread.IsBackground = true;
			pollThread.Start();
		}

		public void OnStopClick(object sender, EventArgs e)
		{
			StopPolling();
		}

		#endregion //Form Events

		#region Polling

		private void StopPolling()
		{
			if (mStopSignal != null)
			{
				mStopSignal.Set();
				// Cleared so a second stop does nothing; the poll thread closes the event when it
				// ends.
				mStopSignal = null;
			}
		}

		private void Poll(IController controller, List<PollResult> results, ManualResetEvent stopSignal)
		{
			// WaitOne(0) only tests the event, without blocking.
			while (!stopSignal.WaitOne(0))
			{
				foreach (PollResult result in results)
				{
					// Tested before each device, so a stop takes effect within one request, at
					// most ReportTimeoutMs.
					if (stopSignal.WaitOne(0))
					{
						return;
					}
					byte[] report = NodesHAL.RequestData(controller, result.Id, BasicGet, (byte)CommandClasses.BASIC, 0x03, ReportTimeoutMs);
					ShowResult(result, report);
				}
				stopSignal.WaitOne(RoundPauseMs);
			}
		}

		private void ShowResult(PollResult result, byte[] report)
		{
			Form form = ControllerManager.PollForm;
			// Outcomes arriving while the form is gone or has no handle are dropped and not
			// counted.
			if (form == null || form.IsDisposed || !form.IsHandleCreated)
			{
				return;
			}
			form.BeginInvoke(new EventHandler(delegate(object x, EventArgs y)
			{
				result.Sent++;
				// A null report counts as both sent and failed.
				if (report == null)
				{
					result.Failures++;
				}
				else if (report.Length > 2)
				{
					// Byte 2 of the report is shown: a report {a, b, 255} shows "255". A report of
					// two bytes or fewer is counted as sent, and the value is left unchanged.
					result.LastValue = report[2].ToString();
				}
				// A result from a run already replaced by a newer start is no longer in mResults
				// (index -1), so nothing is refreshed. ResetItem makes the bound grid reread the
				// row.
				int index = mResults.IndexOf(result);
				if (index > -1)
				{
					mResults.ResetItem(index);
				}
			}));
		}

		private static DataGridViewTextBoxColumn AddColumn(DataGridView grid, string propertyName, string headerText)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			// DataPropertyName binds the column to the PollResult property of that name.
			column.Name = "col" + propertyName;
			column.HeaderText = headerText;
			column.DataPropertyName = propertyName;
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			grid.Columns.Add(column);
			return column;
		}

		#endregion //Polling
	}
}
