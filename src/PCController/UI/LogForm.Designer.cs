namespace Pridevex.PCController.UI
{
	partial class LogForm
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
			this.logListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// logListBox
			// 
			this.logListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logListBox.HorizontalScrollbar = true;
			this.logListBox.IntegralHeight = false;
			this.logListBox.Location = new System.Drawing.Point(0, 0);
			this.logListBox.Name = "logListBox";
			this.logListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.logListBox.Size = new System.Drawing.Size(600, 200);
			this.logListBox.TabIndex = 0;
			// 
			// LogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 200);
			this.Controls.Add(this.logListBox);
			this.Name = "LogForm";
			this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
			this.TabText = "Log";
			this.Text = "Log";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListBox logListBox;
	}
}
