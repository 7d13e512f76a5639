namespace Pridevex.PCController.UI
{
	partial class AssociationsForm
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
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.createToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.removeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.assignCheckBox = new System.Windows.Forms.CheckBox();
			this.associationGridViewControl = new Pridevex.PCController.Controls.AssociationGridViewControl();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.createToolStripButton,
			this.removeToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(560, 25);
			this.mainToolStrip.TabIndex = 0;
			// 
			// createToolStripButton
			// 
			this.createToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.createToolStripButton.Name = "createToolStripButton";
			this.createToolStripButton.Text = "Create";
			// 
			// removeToolStripButton
			// 
			this.removeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.removeToolStripButton.Name = "removeToolStripButton";
			this.removeToolStripButton.Text = "Remove";
			// 
			// assignCheckBox
			// 
			this.assignCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.assignCheckBox.Location = new System.Drawing.Point(0, 25);
			this.assignCheckBox.Name = "assignCheckBox";
			this.assignCheckBox.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.assignCheckBox.Size = new System.Drawing.Size(560, 24);
			this.assignCheckBox.TabIndex = 1;
			this.assignCheckBox.Text = "Assign return route";
			this.assignCheckBox.UseVisualStyleBackColor = true;
			// 
			// associationGridViewControl
			// 
			this.associationGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.associationGridViewControl.Location = new System.Drawing.Point(0, 49);
			this.associationGridViewControl.Name = "associationGridViewControl";
			this.associationGridViewControl.Size = new System.Drawing.Size(560, 420);
			this.associationGridViewControl.TabIndex = 2;
			// 
			// AssociationsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 469);
			this.Controls.Add(this.associationGridViewControl);
			this.Controls.Add(this.assignCheckBox);
			this.Controls.Add(this.mainToolStrip);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "AssociationsForm";
			this.TabText = "Associations";
			this.Text = "Associations";
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton createToolStripButton;
		private System.Windows.Forms.ToolStripButton removeToolStripButton;
		private System.Windows.Forms.CheckBox assignCheckBox;
		public Pridevex.PCController.Controls.AssociationGridViewControl associationGridViewControl;
	}
}
