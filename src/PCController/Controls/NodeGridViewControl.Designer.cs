namespace Pridevex.PCController.Controls
{
	partial class NodeGridViewControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.btnAddNode = new System.Windows.Forms.ToolStripButton();
			this.btnAddNodeNetworkWide = new System.Windows.Forms.ToolStripButton();
			this.btnRemoveNode = new System.Windows.Forms.ToolStripButton();
			this.btnNodeInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSetOn = new System.Windows.Forms.ToolStripButton();
			this.btnSetOff = new System.Windows.Forms.ToolStripButton();
			this.btnSetAllOn = new System.Windows.Forms.ToolStripButton();
			this.btnSetAllOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnIsFailedNode = new System.Windows.Forms.ToolStripButton();
			this.btnRemoveFailedNode = new System.Windows.Forms.ToolStripButton();
			this.btnReplaceFailedNode = new System.Windows.Forms.ToolStripButton();
			this.btnRequestNodeNeighborUpdate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.txtWakeUpInterval = new System.Windows.Forms.ToolStripTextBox();
			this.btnSetWakeUpInterval = new System.Windows.Forms.ToolStripButton();
			this.btnBasicToggle = new System.Windows.Forms.ToolStripButton();
			this.btndSetSUC = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuSetSuc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetSis = new System.Windows.Forms.ToolStripMenuItem();
			this.btnNop = new System.Windows.Forms.ToolStripButton();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.nodesGridView = new System.Windows.Forms.DataGridView();
			this.nodeInfoTreeView = new Pridevex.Framework.UI.Controls.TreeView2D();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.toolStripMain.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStripMain
			// 
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnAddNode,
			this.btnAddNodeNetworkWide,
			this.btnRemoveNode,
			this.btnNodeInfo,
			this.toolStripSeparator1,
			this.btnSetOn,
			this.btnSetOff,
			this.btnSetAllOn,
			this.btnSetAllOff,
			this.toolStripSeparator2,
			this.btnIsFailedNode,
			this.btnRemoveFailedNode,
			this.btnReplaceFailedNode,
			this.btnRequestNodeNeighborUpdate,
			this.toolStripSeparator3,
			this.txtWakeUpInterval,
			this.btnSetWakeUpInterval,
			this.btnBasicToggle,
			this.btndSetSUC,
			this.btnNop});
			this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStripMain.Location = new System.Drawing.Point(0, 0);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(600, 50);
			this.toolStripMain.TabIndex = 0;
			// 
			// btnAddNode
			// 
			this.btnAddNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnAddNode.Name = "btnAddNode";
			this.btnAddNode.Text = "Add Node";
			// 
			// btnAddNodeNetworkWide
			// 
			this.btnAddNodeNetworkWide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnAddNodeNetworkWide.Name = "btnAddNodeNetworkWide";
			this.btnAddNodeNetworkWide.Text = "Add Node NWI";
			// 
			// btnRemoveNode
			// 
			this.btnRemoveNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnRemoveNode.Name = "btnRemoveNode";
			this.btnRemoveNode.Text = "Remove Node";
			// 
			// btnNodeInfo
			// 
			this.btnNodeInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnNodeInfo.Name = "btnNodeInfo";
			this.btnNodeInfo.Text = "Node Info";
			// 
			// btnSetOn
			// 
			this.btnSetOn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSetOn.Name = "btnSetOn";
			this.btnSetOn.Text = "Set ON";
			// 
			// btnSetOff
			// 
			this.btnSetOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSetOff.Name = "btnSetOff";
			this.btnSetOff.Text = "Set OFF";
			// 
			// btnSetAllOn
			// 
			this.btnSetAllOn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSetAllOn.Name = "btnSetAllOn";
			this.btnSetAllOn.Text = "Set All ON";
			// 
			// btnSetAllOff
			// 
			this.btnSetAllOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSetAllOff.Name = "btnSetAllOff";
			this.btnSetAllOff.Text = "Set All OFF";
			// 
			// btnIsFailedNode
			// 
			this.btnIsFailedNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnIsFailedNode.Name = "btnIsFailedNode";
			this.btnIsFailedNode.Text = "Is Failed";
			// 
			// btnRemoveFailedNode
			// 
			this.btnRemoveFailedNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnRemoveFailedNode.Name = "btnRemoveFailedNode";
			this.btnRemoveFailedNode.Text = "Remove Failed";
			// 
			// btnReplaceFailedNode
			// 
			this.btnReplaceFailedNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnReplaceFailedNode.Name = "btnReplaceFailedNode";
			this.btnReplaceFailedNode.Text = "Replace Failed";
			// 
			// btnRequestNodeNeighborUpdate
			// 
			this.btnRequestNodeNeighborUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnRequestNodeNeighborUpdate.Name = "btnRequestNodeNeighborUpdate";
			this.btnRequestNodeNeighborUpdate.Text = "Neighbor Update";
			// 
			// txtWakeUpInterval
			// 
			this.txtWakeUpInterval.Name = "txtWakeUpInterval";
			this.txtWakeUpInterval.Size = new System.Drawing.Size(60, 25);
			this.txtWakeUpInterval.Text = "300";
			this.txtWakeUpInterval.ToolTipText = "Wake up interval (seconds)";
			// 
			// btnSetWakeUpInterval
			// 
			this.btnSetWakeUpInterval.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSetWakeUpInterval.Name = "btnSetWakeUpInterval";
			this.btnSetWakeUpInterval.Text = "Set Wake Up Interval";
			// 
			// btnBasicToggle
			// 
			this.btnBasicToggle.CheckOnClick = true;
			this.btnBasicToggle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnBasicToggle.Name = "btnBasicToggle";
			this.btnBasicToggle.Text = "Basic Toggle";
			// 
			// btndSetSUC
			// 
			this.btndSetSUC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btndSetSUC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSetSuc,
			this.mnuSetSis});
			this.btndSetSUC.Name = "btndSetSUC";
			this.btndSetSUC.Text = "Set SUC/SIS";
			// 
			// mnuSetSuc
			// 
			this.mnuSetSuc.Name = "mnuSetSuc";
			this.mnuSetSuc.Text = "Set SUC";
			// 
			// mnuSetSis
			// 
			this.mnuSetSis.Name = "mnuSetSis";
			this.mnuSetSis.Text = "Set SIS";
			// 
			// btnNop
			// 
			this.btnNop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnNop.Name = "btnNop";
			this.btnNop.Text = "NOP";
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 50);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.nodesGridView);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.nodeInfoTreeView);
			this.splitContainer.Size = new System.Drawing.Size(600, 400);
			this.splitContainer.SplitterDistance = 330;
			this.splitContainer.TabIndex = 1;
			// 
			// nodesGridView
			// 
			this.nodesGridView.AllowUserToAddRows = false;
			this.nodesGridView.AllowUserToDeleteRows = false;
			this.nodesGridView.AllowUserToResizeRows = false;
			this.nodesGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.nodesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.nodesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodesGridView.Name = "nodesGridView";
			this.nodesGridView.ReadOnly = true;
			this.nodesGridView.RowHeadersVisible = false;
			this.nodesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.nodesGridView.TabIndex = 0;
			// 
			// nodeInfoTreeView
			// 
			this.nodeInfoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodeInfoTreeView.HideSelection = false;
			this.nodeInfoTreeView.Name = "nodeInfoTreeView";
			this.nodeInfoTreeView.TabIndex = 0;
			// 
			// Images
			// 
			this.Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.Images.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// NodeGridViewControl
			// 
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolStripMain);
			this.Name = "NodeGridViewControl";
			this.Size = new System.Drawing.Size(600, 450);
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public System.Windows.Forms.ToolStrip toolStripMain;
		public System.Windows.Forms.ToolStripButton btnAddNode;
		public System.Windows.Forms.ToolStripButton btnAddNodeNetworkWide;
		public System.Windows.Forms.ToolStripButton btnRemoveNode;
		public System.Windows.Forms.ToolStripButton btnNodeInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public System.Windows.Forms.ToolStripButton btnSetOn;
		public System.Windows.Forms.ToolStripButton btnSetOff;
		public System.Windows.Forms.ToolStripButton btnSetAllOn;
		public System.Windows.Forms.ToolStripButton btnSetAllOff;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		public System.Windows.Forms.ToolStripButton btnIsFailedNode;
		public System.Windows.Forms.ToolStripButton btnRemoveFailedNode;
		public System.Windows.Forms.ToolStripButton btnReplaceFailedNode;
		public System.Windows.Forms.ToolStripButton btnRequestNodeNeighborUpdate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.ToolStripTextBox txtWakeUpInterval;
		public System.Windows.Forms.ToolStripButton btnSetWakeUpInterval;
		public System.Windows.Forms.ToolStripButton btnBasicToggle;
		public System.Windows.Forms.ToolStripDropDownButton btndSetSUC;
		public System.Windows.Forms.ToolStripMenuItem mnuSetSuc;
		public System.Windows.Forms.ToolStripMenuItem mnuSetSis;
		public System.Windows.Forms.ToolStripButton btnNop;
		private System.Windows.Forms.SplitContainer splitContainer;
		public System.Windows.Forms.DataGridView nodesGridView;
		public Pridevex.Framework.UI.Controls.TreeView2D nodeInfoTreeView;
		public System.Windows.Forms.ImageList Images;
	}
}
