// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): the HAL entry point: the view-action singletons, the handling of the
// application commands no request waits for (wake-up notifications run the node's command queue), the toggle test and single operations.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveHAL.Operations;

namespace Pridevex.ZWave.ZWaveHAL
{
	public class CustomLoader
	{
		private static readonly object sLock = new object();
		private static CustomLoader sInstance;
		private static NodesViewActions sNodesViewActions;
		private static CommandClassViewActions sCommandClassViewActions;
		private static AssociationsViewActions sAssociationsViewActions;
		private static ControllerViewActions sControllerViewActions;

		private readonly Queue<KeyValuePair<byte, byte[]>> mPausedCommands = new Queue<KeyValuePair<byte, byte[]>>();
		private bool mIsPaused;
		private IController mController;
		private LogManager mLogManager;
		private ExceptionManager mExceptionManager;

		private CustomLoader()
		{
			BasicGetToggleTestTask = new BasicGetToggleTestTask(NodesViewActions);
		}

		#region Singletons

		public static CustomLoader Instance
		{
			get { lock (sLock) { return sInstance ?? (sInstance = new CustomLoader()); } }
		}

		public static NodesViewActions NodesViewActions
		{
			get { lock (sLock) { return sNodesViewActions ?? (sNodesViewActions = new NodesViewActions()); } }
		}

		public static CommandClassViewActions CommandClassViewActions
		{
			get { lock (sLock) { return sCommandClassViewActions ?? (sCommandClassViewActions = new CommandClassViewActions()); } }
		}

		public static AssociationsViewActions AssociationsViewActions
		{
			get { lock (sLock) { return sAssociationsViewActions ?? (sAssociationsViewActions = new AssociationsViewActions()); } }
		}

		public static ControllerViewActions ControllerViewActions
		{
			get { lock (sLock) { return sControllerViewActions ?? (sControllerViewActions = new ControllerViewActions()); } }
		}

		#endregion

		public Form MainForm { get; set; }
		public GetSelectedNodes GetSelectedNodesCallback { get; set; }
		public BasicGetToggleTestTask BasicGetToggleTestTask { get; private set; }

		/// <summary>Starts handling the application commands the controller's nodes send.</summary>
		public void Initialize(IController controller, string serialPort, LogManager logManager, ExceptionManager exceptionManager, XmlDataManager xmlDataManager)
		{
			if (mController != null && mController != controller)
			{
				ActionsHAL.Detach(mController);
			}
			mController = controller;
			mLogManager = logManager;
			mExceptionManager = exceptionManager;
			ActionsHAL.UnclaimedCommandReceived -= OnUnclaimedCommandReceived;
			ActionsHAL.UnclaimedCommandReceived += OnUnclaimedCommandReceived;
			ActionsHAL.Attach(controller);
			mLogManager.LogMessage(string.Format("Z-Wave HAL ready on {0}.", serialPort));
		}

		/// <summary>Hook where the maker's HAL plug-ins add their menu items and views; this stand-in has no plug-ins, so it adds nothing.</summary>
		public void InjectUIControl(ToolStripMenuItem menuItem, Control container)
		{
		}

		/// <summary>Incoming application commands are kept until ResumeProcessACH.</summary>
		public void PauseProcessACH()
		{
			lock (mPausedCommands)
			{
				mIsPaused = true;
			}
		}

		/// <summary>Handles the commands kept while paused, in arrival order, then handles new ones as they come.</summary>
		public void ResumeProcessACH()
		{
			while (true)
			{
				KeyValuePair<byte, byte[]> next;
				lock (mPausedCommands)
				{
					if (mPausedCommands.Count == 0)
					{
						mIsPaused = false;
						return;
					}
					next = mPausedCommands.Dequeue();
				}
				HandleCommand(next.Key, next.Value);
			}
		}

		/// <summary>Stops the toggle test, stops handling the controller's commands and closes the log file.</summary>
		public void Close()
		{
			BasicGetToggleTestTask.Stop();
			ActionsHAL.UnclaimedCommandReceived -= OnUnclaimedCommandReceived;
			if (mController != null)
			{
				ActionsHAL.Detach(mController);
				mController = null;
			}
			if (mLogManager != null)
			{
				mLogManager.CloseLogFile();
			}
		}

		/// <summary>Runs the operation against the controller given to Initialize.</summary>
		public ActionResult Execute(SendDataOperation operation)
		{
			return operation.Execute(mController);
		}

		private void OnUnclaimedCommandReceived(byte sourceNodeId, byte[] command)
		{
			lock (mPausedCommands)
			{
				if (mIsPaused)
				{
					mPausedCommands.Enqueue(new KeyValuePair<byte, byte[]>(sourceNodeId, command));
					return;
				}
			}
			HandleCommand(sourceNodeId, command);
		}

		/// <summary>Logs the command; a WAKE_UP_NOTIFICATION runs the node's command queue, then tells the node to sleep again.</summary>
		private void HandleCommand(byte sourceNodeId, byte[] command)
		{
			try
			{
				NodesViewActions.LogReport(sourceNodeId, command);
				if (command.Length >= 2 && command[0] == (byte)CommandClasses.WAKE_UP && command[1] == 0x07 && mController != null)
				{
					ActionsHAL.ExecuteQueueCommandDelegate executeQueue = NodesViewActions.ExecuteQueueCommandCallback;
					if (executeQueue != null)
					{
						executeQueue(sourceNodeId);
					}
					NodesViewActions.SendCommand(mController, sourceNodeId, new byte[] { (byte)CommandClasses.WAKE_UP, 0x08 }, SubstituteModes.OverrideCommandQueue);
				}
			}
			catch (Exception ex)
			{
				if (mExceptionManager != null)
				{
					mExceptionManager.RegisterException(ex);
				}
			}
		}
	}
}
