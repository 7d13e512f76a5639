namespace Pridevex.PCController.Controls
{
	partial class AssociationGridViewControl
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
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.sourceGroupBox = new System.Windows.Forms.GroupBox();
			this.nodesGridView = new System.Windows.Forms.DataGridView();
			this.groupsGroupBox = new System.Windows.Forms.GroupBox();
			this.groupTreeView = new Pridevex.Framework.UI.Controls.TreeView2D();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.sourceGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).BeginInit();
			this.groupsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.sourceGroupBox);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.groupsGroupBox);
			this.splitContainer.Size = new System.Drawing.Size(560, 420);
			this.splitContainer.SplitterDistance = 300;
			this.splitContainer.TabIndex = 0;
			// 
			// sourceGroupBox
			// 
			this.sourceGroupBox.Controls.Add(this.nodesGridView);
			this.sourceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceGroupBox.Name = "sourceGroupBox";
			this.sourceGroupBox.Padding = new System.Windows.Forms.Padding(4);
			this.sourceGroupBox.TabIndex = 0;
			this.sourceGroupBox.TabStop = false;
			this.sourceGroupBox.Text = "Source";
			// 
			// nodesGridView
			// 
			this.nodesGridView.AllowUserToAddRows = false;
			this.nodesGridView.AllowUserToDeleteRows = false;
			this.nodesGridView.AllowUserToResizeRows = false;
			this.nodesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.nodesGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.nodesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.nodesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodesGridView.MultiSelect = false;
			this.nodesGridView.Name = "nodesGridView";
			this.nodesGridView.ReadOnly = true;
			this.nodesGridView.RowHeadersVisible = false;
			this.nodesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.nodesGridView.TabIndex = 0;
			// 
			// groupsGroupBox
			// 
			this.groupsGroupBox.Controls.Add(this.groupTreeView);
			this.groupsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsGroupBox.Name = "groupsGroupBox";
			this.groupsGroupBox.Padding = new System.Windows.Forms.Padding(4);
			this.groupsGroupBox.TabIndex = 1;
			this.groupsGroupBox.TabStop = false;
			this.groupsGroupBox.Text = "Groups";
			// 
			// groupTreeView
			// 
			this.groupTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupTreeView.HideSelection = false;
			this.groupTreeView.Name = "groupTreeView";
			this.groupTreeView.TabIndex = 0;
			// 
			// Images
			// 
			this.Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.Images.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// AssociationGridViewControl
			// 
			this.Controls.Add(this.splitContainer);
			this.Name = "AssociationGridViewControl";
			this.Size = new System.Drawing.Size(560, 420);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.sourceGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).EndInit();
			this.groupsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.GroupBox sourceGroupBox;
		public System.Windows.Forms.DataGridView nodesGridView;
		private System.Windows.Forms.GroupBox groupsGroupBox;
		public Pridevex.Framework.UI.Controls.TreeView2D groupTreeView;
		public System.Windows.Forms.ImageList Images;
	}
}
