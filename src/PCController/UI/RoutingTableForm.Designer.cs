namespace Pridevex.PCController.UI
{
    partial class RoutingTableForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.topologyMapCanvas = new Pridevex.PCController.Controls.TopologyMapCanvas();
            this.nodeTypeColorsPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.colorsButtonsPanel = new System.Windows.Forms.Panel();
            this.saveColorsButton = new System.Windows.Forms.Button();
            this.defaultColorsButton = new System.Windows.Forms.Button();
            this.mainToolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.colorsButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(784, 25);
            this.mainToolStrip.TabIndex = 0;
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(50, 22);
            this.refreshToolStripButton.Text = "Refresh";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.topologyMapCanvas);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.nodeTypeColorsPropertyGrid);
            this.splitContainer1.Panel2.Controls.Add(this.colorsButtonsPanel);
            this.splitContainer1.Size = new System.Drawing.Size(784, 537);
            this.splitContainer1.SplitterDistance = 530;
            this.splitContainer1.TabIndex = 1;
            // 
            // topologyMapCanvas
            // 
            this.topologyMapCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topologyMapCanvas.Location = new System.Drawing.Point(0, 0);
            this.topologyMapCanvas.Name = "topologyMapCanvas";
            this.topologyMapCanvas.Size = new System.Drawing.Size(530, 537);
            this.topologyMapCanvas.TabIndex = 0;
            // 
            // nodeTypeColorsPropertyGrid
            // 
            this.nodeTypeColorsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeTypeColorsPropertyGrid.HelpVisible = false;
            this.nodeTypeColorsPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.nodeTypeColorsPropertyGrid.Name = "nodeTypeColorsPropertyGrid";
            this.nodeTypeColorsPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.nodeTypeColorsPropertyGrid.Size = new System.Drawing.Size(250, 502);
            this.nodeTypeColorsPropertyGrid.TabIndex = 0;
            this.nodeTypeColorsPropertyGrid.ToolbarVisible = false;
            // 
            // colorsButtonsPanel
            // 
            this.colorsButtonsPanel.Controls.Add(this.saveColorsButton);
            this.colorsButtonsPanel.Controls.Add(this.defaultColorsButton);
            this.colorsButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.colorsButtonsPanel.Location = new System.Drawing.Point(0, 502);
            this.colorsButtonsPanel.Name = "colorsButtonsPanel";
            this.colorsButtonsPanel.Size = new System.Drawing.Size(250, 35);
            this.colorsButtonsPanel.TabIndex = 1;
            // 
            // saveColorsButton
            // 
            this.saveColorsButton.Location = new System.Drawing.Point(6, 6);
            this.saveColorsButton.Name = "saveColorsButton";
            this.saveColorsButton.Size = new System.Drawing.Size(75, 23);
            this.saveColorsButton.TabIndex = 0;
            this.saveColorsButton.Text = "Save";
            this.saveColorsButton.UseVisualStyleBackColor = true;
            // 
            // defaultColorsButton
            // 
            this.defaultColorsButton.Location = new System.Drawing.Point(87, 6);
            this.defaultColorsButton.Name = "defaultColorsButton";
            this.defaultColorsButton.Size = new System.Drawing.Size(75, 23);
            this.defaultColorsButton.TabIndex = 1;
            this.defaultColorsButton.Text = "Defaults";
            this.defaultColorsButton.UseVisualStyleBackColor = true;
            // 
            // RoutingTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "RoutingTableForm";
            this.TabText = "Topology Map";
            this.Text = "Topology Map";
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.colorsButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Pridevex.PCController.Controls.TopologyMapCanvas topologyMapCanvas;
        private System.Windows.Forms.PropertyGrid nodeTypeColorsPropertyGrid;
        private System.Windows.Forms.Panel colorsButtonsPanel;
        private System.Windows.Forms.Button saveColorsButton;
        private System.Windows.Forms.Button defaultColorsButton;
    }
}
