namespace Pridevex.PCController.UI
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topologyMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pollToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.erttToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.controllerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdClassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.associationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupRouteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.commandQueueStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.homeIdCaptionLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.homeIdLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.nodeIdCaptionLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.nodeIdLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.dockPanelMain = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.menuMain.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.windowToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuMain.Location = new System.Drawing.Point(0, 0);
			this.menuMain.Name = "menuMain";
			this.menuMain.Size = new System.Drawing.Size(1000, 24);
			this.menuMain.TabIndex = 0;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.settingsToolStripMenuItem,
			this.fileToolStripSeparator,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Text = "&Settings...";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "E&xit";
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.topologyMapToolStripMenuItem,
			this.pollToolStripMenuItem,
			this.firmwareUpdateToolStripMenuItem,
			this.erttToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// topologyMapToolStripMenuItem
			// 
			this.topologyMapToolStripMenuItem.CheckOnClick = true;
			this.topologyMapToolStripMenuItem.Name = "topologyMapToolStripMenuItem";
			this.topologyMapToolStripMenuItem.Text = "&Topology Map";
			// 
			// pollToolStripMenuItem
			// 
			this.pollToolStripMenuItem.CheckOnClick = true;
			this.pollToolStripMenuItem.Name = "pollToolStripMenuItem";
			this.pollToolStripMenuItem.Text = "&Poll";
			// 
			// firmwareUpdateToolStripMenuItem
			// 
			this.firmwareUpdateToolStripMenuItem.CheckOnClick = true;
			this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
			this.firmwareUpdateToolStripMenuItem.Text = "&Firmware Update";
			// 
			// erttToolStripMenuItem
			// 
			this.erttToolStripMenuItem.CheckOnClick = true;
			this.erttToolStripMenuItem.Name = "erttToolStripMenuItem";
			this.erttToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+E";
			this.erttToolStripMenuItem.Text = "&ERTT";
			// 
			// windowToolStripMenuItem
			// 
			this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.nodeToolStripMenuItem,
			this.controllerToolStripMenuItem,
			this.cmdClassToolStripMenuItem,
			this.associationsToolStripMenuItem,
			this.setupRouteToolStripMenuItem,
			this.logToolStripMenuItem});
			this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
			this.windowToolStripMenuItem.Text = "&Window";
			// 
			// nodeToolStripMenuItem
			// 
			this.nodeToolStripMenuItem.CheckOnClick = true;
			this.nodeToolStripMenuItem.Name = "nodeToolStripMenuItem";
			this.nodeToolStripMenuItem.Text = "&Node";
			// 
			// controllerToolStripMenuItem
			// 
			this.controllerToolStripMenuItem.CheckOnClick = true;
			this.controllerToolStripMenuItem.Name = "controllerToolStripMenuItem";
			this.controllerToolStripMenuItem.Text = "&Controller";
			// 
			// cmdClassToolStripMenuItem
			// 
			this.cmdClassToolStripMenuItem.CheckOnClick = true;
			this.cmdClassToolStripMenuItem.Name = "cmdClassToolStripMenuItem";
			this.cmdClassToolStripMenuItem.Text = "Command C&lass";
			// 
			// associationsToolStripMenuItem
			// 
			this.associationsToolStripMenuItem.CheckOnClick = true;
			this.associationsToolStripMenuItem.Name = "associationsToolStripMenuItem";
			this.associationsToolStripMenuItem.Text = "&Associations";
			// 
			// setupRouteToolStripMenuItem
			// 
			this.setupRouteToolStripMenuItem.CheckOnClick = true;
			this.setupRouteToolStripMenuItem.Name = "setupRouteToolStripMenuItem";
			this.setupRouteToolStripMenuItem.Text = "&Setup Route";
			// 
			// logToolStripMenuItem
			// 
			this.logToolStripMenuItem.CheckOnClick = true;
			this.logToolStripMenuItem.Name = "logToolStripMenuItem";
			this.logToolStripMenuItem.Text = "L&og";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contentsToolStripMenuItem,
			this.indexToolStripMenuItem,
			this.searchToolStripMenuItem,
			this.helpToolStripSeparator,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Text = "&Contents";
			// 
			// indexToolStripMenuItem
			// 
			this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
			this.indexToolStripMenuItem.Text = "&Index";
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Text = "&Search";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "&About...";
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel,
			this.commandQueueStatusLabel,
			this.homeIdCaptionLabel,
			this.homeIdLabel,
			this.nodeIdCaptionLabel,
			this.nodeIdLabel});
			this.statusStripMain.Location = new System.Drawing.Point(0, 678);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(1000, 22);
			this.statusStripMain.TabIndex = 2;
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Spring = true;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// commandQueueStatusLabel
			// 
			this.commandQueueStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.commandQueueStatusLabel.IsLink = true;
			this.commandQueueStatusLabel.Name = "commandQueueStatusLabel";
			this.commandQueueStatusLabel.Text = "Command Queue: 0";
			// 
			// homeIdCaptionLabel
			// 
			this.homeIdCaptionLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.homeIdCaptionLabel.Name = "homeIdCaptionLabel";
			this.homeIdCaptionLabel.Text = "Home Id:";
			// 
			// homeIdLabel
			// 
			this.homeIdLabel.Name = "homeIdLabel";
			// 
			// nodeIdCaptionLabel
			// 
			this.nodeIdCaptionLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.nodeIdCaptionLabel.Name = "nodeIdCaptionLabel";
			this.nodeIdCaptionLabel.Text = "Node Id:";
			// 
			// nodeIdLabel
			// 
			this.nodeIdLabel.Name = "nodeIdLabel";
			// 
			// dockPanelMain
			// 
			this.dockPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanelMain.Location = new System.Drawing.Point(0, 24);
			this.dockPanelMain.Name = "dockPanelMain";
			this.dockPanelMain.Size = new System.Drawing.Size(1000, 654);
			this.dockPanelMain.TabIndex = 1;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.dockPanelMain);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuMain);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuMain;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pridevex PC Controller";
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem topologyMapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pollToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem erttToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nodeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem controllerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cmdClassToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem associationsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setupRouteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator helpToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripStatusLabel commandQueueStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel homeIdCaptionLabel;
		private System.Windows.Forms.ToolStripStatusLabel homeIdLabel;
		private System.Windows.Forms.ToolStripStatusLabel nodeIdCaptionLabel;
		private System.Windows.Forms.ToolStripStatusLabel nodeIdLabel;
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelMain;
	}
}
