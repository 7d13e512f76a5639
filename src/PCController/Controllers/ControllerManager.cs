using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Dispatchers;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.Properties;
using Pridevex.PCController.UI;
using Pridevex.ZWave;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.PCController.Controllers
{
	/// <summary>
	/// Owns the models, actions, managers and views of the program, shows the views and runs the actions.
	/// </summary>
	public class ControllerManager
	{
		#region Variables

		private readonly Dictionary<Type, DockableView> mViews = new Dictionary<Type, DockableView>();
		private readonly Dictionary<Type, IViewDispatcher> mDispatchers = new Dictionary<Type, IViewDispatcher>();
		private readonly Dictionary<Type, ToolStripMenuItem> mMenuItems = new Dictionary<Type, ToolStripMenuItem>();
		private readonly Dictionary<byte, Queue<QueueAction>> mFramesToSend = new Dictionary<byte, Queue<QueueAction>>();
		private readonly System.Windows.Forms.Timer mPollTimer = new System.Windows.Forms.Timer();
		private readonly string mXmlFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZWave_cmd_classes.xml");
		private bool mIsMainFormShown;
		private bool mRunsMessageLoop; // only then can a person answer a message box

		#endregion //Variables

		#region Start

		public static void Start(string[] args)
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			ControllerManager controllerManager = new ControllerManager();
			controllerManager.mRunsMessageLoop = true;
			System.Windows.Forms.Application.Run(controllerManager.MainForm);
		}

		/// <summary>
		/// Creates the models, actions, managers and the main window, bound to its dispatcher; Start runs the window.
		/// </summary>
		public ControllerManager()
		{
			DocumentModel = new DocumentModel();
			Actions = new ActionCollection(this);
			LogManager = new LogManager();
			ExceptionManager = new ExceptionManager(LogManager);
			XmlDataManager = new XmlDataManager();
			XmlDataManager.Load(mXmlFileName);
			ZWaveManager = new ZWaveManager();
			LogManager.MessageLogged += Actions.LogFormActions.OnMessageLogged;
			CustomLoader.NodesViewActions.ExecuteQueueCommandCallback = ExecuteQueueCommand;

			mDispatchers.Add(typeof(NodeForm), new NodeFormDispatcher());
			mDispatchers.Add(typeof(ControllerForm), new ControllerFormDispatcher());
			mDispatchers.Add(typeof(CommandClassForm), new CommandClassFormDispatcher());
			mDispatchers.Add(typeof(AssociationsForm), new AssociationsFormDispatcher());
			mDispatchers.Add(typeof(SetupRouteForm), new SetupRouteFormDispatcher());
			mDispatchers.Add(typeof(LogForm), new LogFormDispatcher());
			mDispatchers.Add(typeof(FirmwareUpdateForm), new FirmwareUpdateFormDispatcher());
			mDispatchers.Add(typeof(ErttForm), new ErttFormDispatcher());
			mDispatchers.Add(typeof(PollForm), new PollFormDispatcher());
			mDispatchers.Add(typeof(RoutingTableForm), new RoutingTableFormDispatcher());

			MainForm = new MainForm();
			new MainFormDispatcher().Bind(MainForm, Actions, DocumentModel);
			mMenuItems.Add(typeof(NodeForm), MainForm.NodeToolStripMenuItem);
			mMenuItems.Add(typeof(ControllerForm), MainForm.ControllerToolStripMenuItem);
			mMenuItems.Add(typeof(CommandClassForm), MainForm.CmdClassToolStripMenuItem);
			mMenuItems.Add(typeof(AssociationsForm), MainForm.AssociationsToolStripMenuItem);
			mMenuItems.Add(typeof(SetupRouteForm), MainForm.SetupRouteToolStripMenuItem);
			mMenuItems.Add(typeof(LogForm), MainForm.LogToolStripMenuItem);
			mMenuItems.Add(typeof(FirmwareUpdateForm), MainForm.FirmwareUpdateToolStripMenuItem);
			mMenuItems.Add(typeof(ErttForm), MainForm.ErttToolStripMenuItem);
			mMenuItems.Add(typeof(PollForm), MainForm.PollToolStripMenuItem);
			mMenuItems.Add(typeof(RoutingTableForm), MainForm.TopologyMapToolStripMenuItem);

			// after MainFormActions.OnFormLoad has restored the layout
			MainForm.Load += delegate
			{
				foreach (KeyValuePair<Type, ToolStripMenuItem> pair in mMenuItems)
					pair.Value.Checked = IsShown(GetView(pair.Key));
				mPollTimer.Start();
			};
			// Shown is raised by the running message loop: from then on DoAction shows its progress window
			MainForm.Shown += delegate { mIsMainFormShown = true; };
			MainForm.FormClosed += delegate
			{
				mIsMainFormShown = false;
				mPollTimer.Stop();
			};
			// hidden views are not children of the dock panel: dispose them with the main window
			MainForm.Disposed += delegate
			{
				foreach (DockableView view in mViews.Values)
					view.Dispose();
			};
			mPollTimer.Interval = 500;
			mPollTimer.Tick += new EventHandler(OnPollTimerTick);
		}

		#endregion //Start

		#region Properties

		public DocumentModel DocumentModel { get; private set; }
		public ActionCollection Actions { get; private set; }
		public MainForm MainForm { get; private set; }
		public LogManager LogManager { get; private set; }
		public ExceptionManager ExceptionManager { get; private set; }
		public XmlDataManager XmlDataManager { get; private set; }
		public ZWaveManager ZWaveManager { get; private set; }

		/// <summary>
		/// Set by the Cancel button of the progress window; cancelable actions poll it.
		/// </summary>
		public bool ProgressActionCanceled { get; set; }

		/// <summary>
		/// The actions waiting for each sleeping node to wake up.
		/// </summary>
		public Dictionary<byte, Queue<QueueAction>> FramesToSend
		{
			get { return mFramesToSend; }
		}

		public string AppDataPath
		{
			get { return CreateDataFolder(Environment.SpecialFolder.ApplicationData); }
		}

		public string UserDataPath
		{
			get { return CreateDataFolder(Environment.SpecialFolder.LocalApplicationData); }
		}

		public QueueActionsForm QueueActionsForm { get; set; }

		#endregion //Properties

		#region Views

		public NodeForm NodeForm
		{
			get { return (NodeForm)GetView(typeof(NodeForm)); }
			set { SetView(typeof(NodeForm), value); }
		}

		public ControllerForm ControllerForm
		{
			get { return (ControllerForm)GetView(typeof(ControllerForm)); }
			set { SetView(typeof(ControllerForm), value); }
		}

		public CommandClassForm CommandClassForm
		{
			get { return (CommandClassForm)GetView(typeof(CommandClassForm)); }
		}

		public AssociationsForm AssociationsForm
		{
			get { return (AssociationsForm)GetView(typeof(AssociationsForm)); }
		}

		public SetupRouteForm SetupRouteForm
		{
			get { return (SetupRouteForm)GetView(typeof(SetupRouteForm)); }
		}

		public LogForm LogForm
		{
			get { return (LogForm)GetView(typeof(LogForm)); }
			set { SetView(typeof(LogForm), value); }
		}

		public FirmwareUpdateForm FirmwareUpdateForm
		{
			get { return (FirmwareUpdateForm)GetView(typeof(FirmwareUpdateForm)); }
			set { SetView(typeof(FirmwareUpdateForm), value); }
		}

		public ErttForm ErttForm
		{
			get { return (ErttForm)GetView(typeof(ErttForm)); }
		}

		public PollForm PollForm
		{
			get { return (PollForm)GetView(typeof(PollForm)); }
		}

		public RoutingTableForm RoutingTableForm
		{
			get { return (RoutingTableForm)GetView(typeof(RoutingTableForm)); }
		}

		private DockableView GetView(Type viewType)
		{
			DockableView view;
			mViews.TryGetValue(viewType, out view);
			return view;
		}

		/// <summary>
		/// Keeps the view and binds it to its dispatcher before it is first shown (so its Load handler runs).
		/// </summary>
		private void SetView(Type viewType, DockableView view)
		{
			mViews[viewType] = view;
			mDispatchers[viewType].Bind(view, Actions, DocumentModel);
			view.Disposed += delegate
			{
				if (!MainForm.IsDisposed && !MainForm.Disposing)
					mMenuItems[viewType].Checked = false;
			};
		}

		private static bool IsShown(DockableView view)
		{
			return view != null && !view.IsDisposed && view.DockPanel != null && !view.IsHidden;
		}

		/// <summary>
		/// Shows the view in the main dock panel (created on first use) or hides it; the menu item follows.
		/// </summary>
		public void ShowView(Type viewType, bool show)
		{
			DockableView view = GetView(viewType);
			if (show)
			{
				if (view == null || view.IsDisposed)
				{
					view = (DockableView)Activator.CreateInstance(viewType);
					SetView(viewType, view);
				}
				view.Show(MainForm.DockPanelMain);
			}
			else if (view != null && !view.IsDisposed)
			{
				view.Hide();
			}
			mMenuItems[viewType].Checked = show;
		}

		private void OnPollTimerTick(object sender, EventArgs e)
		{
			if (ErttForm != null && !ErttForm.IsDisposed)
				Actions.ErttFormActions.PollTimerTick();
			if (FirmwareUpdateForm != null)
				Actions.FirmwareUpdateFormActions.PollTimerTick();
			if (LogForm != null && !LogForm.IsDisposed && LogForm.IsHandleCreated)
				Actions.LogFormActions.ShowPendingLines();
		}

		#endregion //Views

		#region Actions

		public object DoAction(EventHandler action, object[] args, string message, bool isCancelable = false)
		{
			return DoAction(action, new object[] { args, EventArgs.Empty }, message, isCancelable, 0);
		}

		public object DoAction(QueueAction action)
		{
			return DoAction(action.Action, action.Args, action.Message, action.IsCancelable, action.CommandId);
		}

		/// <summary>
		/// Runs the action and returns its result. On the UI thread once the main window is shown, the action runs on a worker
		/// thread while a modal progress window shows the message; elsewhere it runs inline. Exceptions go to the ExceptionManager (result null).
		/// </summary>
		public object DoAction(Delegate action, object[] args, string message, bool isCancelable, byte commandId)
		{
			object result = null;
			Exception error = null;
			ThreadStart run = delegate
			{
				try
				{
					result = action.DynamicInvoke(args);
				}
				catch (TargetInvocationException ex)
				{
					error = ex.InnerException;
				}
				catch (Exception ex)
				{
					error = ex;
				}
			};

			if (!MainForm.InvokeRequired && mIsMainFormShown && MainForm.Visible)
			{
				ProgressActionCanceled = false;
				using (ProgressForm progressForm = new ProgressForm(message, isCancelable))
				{
					progressForm.vcCancelButton.Click += delegate { ProgressActionCanceled = true; };
					bool isDone = false;
					Thread worker = new Thread(delegate()
					{
						run();
						isDone = true;
					});
					worker.IsBackground = true;
					// closes the window once the action ended, also after a message box the action opened was closed
					System.Windows.Forms.Timer closeTimer = new System.Windows.Forms.Timer();
					closeTimer.Interval = 100;
					closeTimer.Tick += delegate { if (isDone) progressForm.Close(); };
					progressForm.Shown += delegate { worker.Start(); closeTimer.Start(); };
					progressForm.ShowDialog(MainForm);
					closeTimer.Dispose();
				}
			}
			else
			{
				run();
			}

			if (error != null)
				ExceptionManager.RegisterException(error);
			return result;
		}

		/// <summary>
		/// Logs the message and shows it in a message box over the main window.
		/// </summary>
		public void ShowMessage(string text, bool isError)
		{
			if (isError)
				LogManager.LogOperationFailure(text);
			else
				LogManager.LogMessage(text);
			if (mRunsMessageLoop && MainForm.IsHandleCreated && MainForm.Visible)
			{
				MainForm.BeginInvoke(new MethodInvoker(delegate
				{
					MessageBox.Show(MainForm, text, Resources.CaptionZWaveController, MessageBoxButtons.OK,
						isError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
				}));
			}
		}

		public void ReloadXml()
		{
			XmlDataManager.Load(mXmlFileName);
		}

		private static string CreateDataFolder(Environment.SpecialFolder folder)
		{
			string path = Path.Combine(Path.Combine(Environment.GetFolderPath(folder), "Pridevex"), "PCController");
			Directory.CreateDirectory(path);
			return path;
		}

		#endregion //Actions

		#region Command queue

		public void AddQueueCommand(byte nodeId, QueueAction action)
		{
			lock (mFramesToSend)
			{
				if (!mFramesToSend.ContainsKey(nodeId))
					mFramesToSend.Add(nodeId, new Queue<QueueAction>());
				mFramesToSend[nodeId].Enqueue(action);
			}
			UpdateCommandQueueLabel();
		}

		/// <summary>
		/// The node woke up: runs its queued actions in order (called off the UI thread, so each runs inline).
		/// </summary>
		public void ExecuteQueueCommand(byte nodeId)
		{
			QueueAction action;
			while ((action = DequeueCommand(nodeId)) != null)
			{
				UpdateCommandQueueLabel();
				DoAction(action);
			}
		}

		private QueueAction DequeueCommand(byte nodeId)
		{
			lock (mFramesToSend)
			{
				Queue<QueueAction> queue;
				if (!mFramesToSend.TryGetValue(nodeId, out queue))
					return null;
				QueueAction action = queue.Count > 0 ? queue.Dequeue() : null;
				if (queue.Count == 0)
					mFramesToSend.Remove(nodeId);
				return action;
			}
		}

		private void UpdateCommandQueueLabel()
		{
			int count = 0;
			lock (mFramesToSend)
			{
				foreach (Queue<QueueAction> queue in mFramesToSend.Values)
					count += queue.Count;
			}
			MainForm.LabelCommandQueueText = "Command Queue: " + count;
		}

		#endregion //Command queue
	}
}
