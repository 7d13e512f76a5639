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
            this.assignToolStripControlHost = new System.Windows.Forms.ToolStripControlHost(this.assignCheckBox);
            this.associationGridViewControl = new Pridevex.PCController.Controls.AssociationGridViewControl();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createToolStripButton,
            this.removeToolStripButton,
            this.assignToolStripControlHost});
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
            this.assignCheckBox.AutoSize = true;
            this.assignCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.assignCheckBox.Name = "assignCheckBox";
            this.assignCheckBox.Text = "Assign return route";
            // 
            // assignToolStripControlHost
            // 
            this.assignToolStripControlHost.Name = "assignToolStripControlHost";
            // 
            // associationGridViewControl
            // 
            this.associationGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.associationGridViewControl.Location = new System.Drawing.Point(0, 25);
            this.associationGridViewControl.Name = "associationGridViewControl";
            this.associationGridViewControl.Size = new System.Drawing.Size(560, 420);
            this.associationGridViewControl.TabIndex = 1;
            // 
            // AssociationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 445);
            this.Controls.Add(this.associationGridViewControl);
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
        private System.Windows.Forms.ToolStripControlHost assignToolStripControlHost;
        public Pridevex.PCController.Controls.AssociationGridViewControl associationGridViewControl;
    }
}
