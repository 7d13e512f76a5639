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
			this.topologyMapCanvas = new Pridevex.PCController.Controls.TopologyMapCanvas();
			this.nodeTypeColorsPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.colorsPanel = new System.Windows.Forms.Panel();
			this.colorsButtonsPanel = new System.Windows.Forms.Panel();
			this.saveColorsButton = new System.Windows.Forms.Button();
			this.defaultColorsButton = new System.Windows.Forms.Button();
			this.mainToolStrip.SuspendLayout();
			this.colorsPanel.SuspendLayout();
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
			// colorsPanel
			// 
			this.colorsPanel.Controls.Add(this.nodeTypeColorsPropertyGrid);
			this.colorsPanel.Controls.Add(this.colorsButtonsPanel);
			this.colorsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.colorsPanel.Location = new System.Drawing.Point(534, 25);
			this.colorsPanel.Name = "colorsPanel";
			this.colorsPanel.Size = new System.Drawing.Size(250, 537);
			this.colorsPanel.TabIndex = 2;
			// 
			// topologyMapCanvas
			// 
			this.topologyMapCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topologyMapCanvas.Location = new System.Drawing.Point(0, 25);
			this.topologyMapCanvas.Name = "topologyMapCanvas";
			this.topologyMapCanvas.Size = new System.Drawing.Size(534, 537);
			this.topologyMapCanvas.TabIndex = 1;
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
			this.Controls.Add(this.topologyMapCanvas);
			this.Controls.Add(this.colorsPanel);
			this.Controls.Add(this.mainToolStrip);
			this.Name = "RoutingTableForm";
			this.TabText = "Topology Map";
			this.Text = "Topology Map";
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.colorsPanel.ResumeLayout(false);
			this.colorsButtonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;
		private Pridevex.PCController.Controls.TopologyMapCanvas topologyMapCanvas;
		private System.Windows.Forms.PropertyGrid nodeTypeColorsPropertyGrid;
		private System.Windows.Forms.Panel colorsPanel;
		private System.Windows.Forms.Panel colorsButtonsPanel;
		private System.Windows.Forms.Button saveColorsButton;
		private System.Windows.Forms.Button defaultColorsButton;
	}
}
