/*
 * Sets up the route setup view: a toolbar with Assign and Delete buttons above a split pane
 * holding a source node list and a destination node list. The controls stay private and are
 * exposed through read-only vc properties, so other code can attach handlers and data without
 * reaching the fields. The layout is suspended while children are added and resumed once all sizes
 * and docking are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pridevex.PCController.Controls;

namespace Pridevex.PCController.UI
{
    public class SetupRouteForm : Pridevex.PCController.Classes.DockableView
    {
        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used
            if (disposing && (components != null))
                components.Dispose();

            // Call the base class method
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupRouteForm));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.assignToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sourceListView = new Pridevex.PCController.Controls.ListRouteSourcesView();
            this.colNodeId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colDeviceType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.destinationListView = new Pridevex.PCController.Controls.ListRouteDestinationsView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.mainToolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assignToolStripButton,
            this.deleteToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(592, 25);
            this.mainToolStrip.TabIndex = 4;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // assignToolStripButton
            // 
            this.assignToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.assignToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("assignToolStripButton.Image")));
            this.assignToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.assignToolStripButton.Name = "assignToolStripButton";
            this.assignToolStripButton.Size = new System.Drawing.Size(53, 22);
            this.assignToolStripButton.Text = "Assign";
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(53, 22);
            this.deleteToolStripButton.Text = "Delete";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Size = new System.Drawing.Size(592, 543);
            this.splitContainer1.SplitterDistance = 283;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sourceListView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(283, 543);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source";
            // 
            // sourceListView
            // 
            this.sourceListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.sourceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNodeId,
            this.colDeviceType});
            this.sourceListView.DataSource = null;
            this.sourceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceListView.FullRowSelect = true;
            this.sourceListView.HideSelection = false;
            this.sourceListView.Location = new System.Drawing.Point(4, 19);
            this.sourceListView.Margin = new System.Windows.Forms.Padding(4);
            this.sourceListView.Name = "sourceListView";
            this.sourceListView.Size = new System.Drawing.Size(275, 520);
            this.sourceListView.TabIndex = 1;
            this.sourceListView.UseCompatibleStateImageBehavior = false;
            this.sourceListView.View = System.Windows.Forms.View.Details;
            // 
            // colNodeId
            // 
            this.colNodeId.Text = "Node Id";
            // 
            // colDeviceType
            // 
            this.colDeviceType.Text = "Device Type";
            this.colDeviceType.Width = 100;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.destinationListView);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(304, 543);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Destination";
            // 
            // destinationListView
            // 
            this.destinationListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.destinationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.destinationListView.DataSource = null;
            this.destinationListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destinationListView.FullRowSelect = true;
            this.destinationListView.HideSelection = false;
            this.destinationListView.Location = new System.Drawing.Point(4, 19);
            this.destinationListView.Margin = new System.Windows.Forms.Padding(4);
            this.destinationListView.Name = "destinationListView";
            this.destinationListView.Size = new System.Drawing.Size(296, 520);
            this.destinationListView.TabIndex = 1;
            this.destinationListView.UseCompatibleStateImageBehavior = false;
            this.destinationListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Node Id";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Device Type";
            this.columnHeader2.Width = 100;
            // 
            // SetupRouteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 568);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SetupRouteForm";
            this.TabText = "Setup Route";
            this.Text = "Setup Route";
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Double buffering is switched on before InitializeComponent creates the child controls.
        /// </summary>
        public SetupRouteForm()
        {
            // avoid pane flickering during resizing of the form
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        private IContainer components = null;
        private ToolStrip mainToolStrip;
        private ToolStripButton assignToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private GroupBox groupBox3;

        /// <summary>
        /// Each vc property returns the existing private control and has no setter, so callers can
        /// change the control's state but cannot replace it.
        /// </summary>
        public ToolStripButton vcAssignToolStripButton
        {
            get
            {
                return this.assignToolStripButton;
            }
        }

        public ToolStripButton vcDeleteToolStripButton
        {
            get
            {
                return this.deleteToolStripButton;
            }
        }

        public ListRouteSourcesView vcSourceListView
        {
            get
            {
                return this.sourceListView;
            }
        }

        public ListRouteDestinationsView vcDestinationListView
        {
            get
            {
                return this.destinationListView;
            }
        }

        private Pridevex.PCController.Controls.ListRouteSourcesView sourceListView;
        private ColumnHeader colNodeId;
        private ColumnHeader colDeviceType;
        private Pridevex.PCController.Controls.ListRouteDestinationsView destinationListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
    }
}
