namespace Pridevex.PCController.UI
{
    partial class ControllerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerForm));
            this.controllerViewControl = new Pridevex.Framework.UI.Views.ControllerViewControl();
            this.SuspendLayout();
            // 
            // controllerViewControl
            // 
            this.controllerViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controllerViewControl.Location = new System.Drawing.Point(0, 0);
            this.controllerViewControl.Name = "controllerViewControl";
            this.controllerViewControl.Size = new System.Drawing.Size(536, 475);
            this.controllerViewControl.TabIndex = 0;
            // 
            // ControllerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 475);
            this.Controls.Add(this.controllerViewControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ControllerForm";
            this.TabText = "Controller";
            this.Text = "Controller";
            this.ResumeLayout(false);
        }

        #endregion

        public Pridevex.Framework.UI.Views.ControllerViewControl controllerViewControl;
    }
}
