namespace Pridevex.PCController.UI
{
	partial class NodeForm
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
			this.nodeGridViewControl = new Pridevex.PCController.Controls.NodeGridViewControl();
			this.SuspendLayout();
			// 
			// nodeGridViewControl
			// 
			this.nodeGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodeGridViewControl.Location = new System.Drawing.Point(0, 0);
			this.nodeGridViewControl.Name = "nodeGridViewControl";
			this.nodeGridViewControl.Size = new System.Drawing.Size(640, 475);
			this.nodeGridViewControl.TabIndex = 0;
			// 
			// NodeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 475);
			this.Controls.Add(this.nodeGridViewControl);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "NodeForm";
			this.TabText = "Node";
			this.Text = "Node";
			this.ResumeLayout(false);
		}

		#endregion

		public Pridevex.PCController.Controls.NodeGridViewControl nodeGridViewControl;
	}
}
