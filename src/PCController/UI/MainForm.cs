/*
 * Builds the main window, which implements IView by returning itself as the view container and
 * mapping DockStyle onto its own Dock. It exposes the dock panel, the menu and its items so other
 * code can wire their Click handlers and host views. The four status bar text properties read
 * labels directly, but they write through SetLabelText, which moves the update onto the UI thread
 * when called from another thread.
 */
using System;
using System.Windows.Forms;
using Pridevex.PCController.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// The main window: menu, dock panel hosting the views, status bar.
	/// </summary>
	public partial class MainForm : Form, IView
	{
		#region Constructors

		public MainForm()
		{
			InitializeComponent();
		}

		#endregion //Constructors

		#region IView

		public Form ViewContainer
		{
			// The form serves as its own container, so code written against IView hosts controls
			// in this window.
			get { return this; }
		}

		public DockStyle DockStyle
		{
			// The DockStyle getter and setter read and write the form's Dock property and keep no
			// separate state.
			get { return this.Dock; }
			set { this.Dock = value; }
		}

		#endregion //IView

		#region View accessors

		/// <summary>
		/// The accessors from here on hand out the designer's controls unchanged; menu actions are
		/// attached by whoever reads them.
		/// </summary>
		public DockPanel DockPanelMain
		{
			get { return this.dockPanelMain; }
		}

		public MenuStrip MenuMain
		{
			get { return this.menuMain; }
		}

		public ToolStripMenuItem SettingsToolStripMenuItem
		{
			get { return this.settingsToolStripMenuItem; }
		}

		public ToolStripMenuItem ExitToolStripMenuItem
		{
			get { return this.exitToolStripMenuItem; }
		}

		public ToolStripMenuItem TopologyMapToolStripMenuItem
		{
			get { return this.topologyMapToolStripMenuItem; }
		}

		public ToolStripMenuItem PollToolStripMenuItem
		{
			get { return this.pollToolStripMenuItem; }
		}

		public ToolStripMenuItem FirmwareUpdateToolStripMenuItem
		{
			get { return this.firmwareUpdateToolStripMenuItem; }
		}

		public ToolStripMenuItem ErttToolStripMenuItem
		{
			get { return this.erttToolStripMenuItem; }
		}

		public ToolStripMenuItem NodeToolStripMenuItem
		{
			get { return this.nodeToolStripMenuItem; }
		}

		public ToolStripMenuItem ControllerToolStripMenuItem
		{
			get { return this.controllerToolStripMenuItem; }
		}

		public ToolStripMenuItem CmdClassToolStripMenuItem
		{
			get { return this.cmdClassToolStripMenuItem; }
		}

		public ToolStripMenuItem AssociationsToolStripMenuItem
		{
			get { return this.associationsToolStripMenuItem; }
		}

		public ToolStripMenuItem SetupRouteToolStripMenuItem
		{
			get { return this.setupRouteToolStripMenuItem; }
		}

		public ToolStripMenuItem LogToolStripMenuItem
		{
			get { return this.logToolStripMenuItem; }
		}

		public ToolStripMenuItem ContentsToolStripMenuItem
		{
			get { return this.contentsToolStripMenuItem; }
		}

		public ToolStripMenuItem IndexToolStripMenuItem
		{
			get { return this.indexToolStripMenuItem; }
		}

		public ToolStripMenuItem SearchToolStripMenuItem
		{
			get { return this.searchToolStripMenuItem; }
		}

		public ToolStripMenuItem AboutToolStripMenuItem
		{
			get { return this.aboutToolStripMenuItem; }
		}

		public ToolStripStatusLabel CommandQueueStatusLabel
		{
			get { return this.commandQueueStatusLabel; }
		}

		#endregion //View accessors

		#region Status bar texts

		public string LabelStatusText
		{
			// Getters read Text without marshaling, while setters go through SetLabelText so
			// worker threads may assign status text.
			get { return this.statusLabel.Text; }
			set { SetLabelText(this.statusLabel, value); }
		}

		public string LabelHomeIdText
		{
			get { return this.homeIdLabel.Text; }
			set { SetLabelText(this.homeIdLabel, value); }
		}

		public string LabelNodeIdText
		{
			get { return this.nodeIdLabel.Text; }
			set { SetLabelText(this.nodeIdLabel, value); }
		}

		public string LabelCommandQueueText
		{
			get { return this.commandQueueStatusLabel.Text; }
			set { SetLabelText(this.commandQueueStatusLabel, value); }
		}

		private void SetLabelText(ToolStripStatusLabel label, string text)
		{
			// When InvokeRequired is true, BeginInvoke queues the assignment and returns at once,
			// so a get that follows a set on a worker thread may still see the previous text.
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(delegate { label.Text = text; }));
			else
				label.Text = text;
		}

		#endregion //Status bar texts
	}
}
