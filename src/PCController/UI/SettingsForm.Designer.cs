namespace Pridevex.PCController.UI
{
	partial class SettingsForm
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
			this.interfacesGroupBox = new System.Windows.Forms.GroupBox();
			this.interfacesListBox = new System.Windows.Forms.ListBox();
			this.noCommInterfacesLabel = new System.Windows.Forms.Label();
			this.detectButton = new System.Windows.Forms.Button();
			this.refreshButton = new System.Windows.Forms.Button();
			this.uriLabel = new System.Windows.Forms.Label();
			this.uriTextBox = new System.Windows.Forms.TextBox();
			this.cbIsRemoteSerialApi = new System.Windows.Forms.CheckBox();
			this.delayToggleBasicGetLabel = new System.Windows.Forms.Label();
			this.delayToggleBasicGetNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.interfacesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.delayToggleBasicGetNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// interfacesGroupBox
			// 
			this.interfacesGroupBox.Controls.Add(this.interfacesListBox);
			this.interfacesGroupBox.Controls.Add(this.noCommInterfacesLabel);
			this.interfacesGroupBox.Controls.Add(this.detectButton);
			this.interfacesGroupBox.Controls.Add(this.refreshButton);
			this.interfacesGroupBox.Location = new System.Drawing.Point(12, 12);
			this.interfacesGroupBox.Name = "interfacesGroupBox";
			this.interfacesGroupBox.Size = new System.Drawing.Size(460, 200);
			this.interfacesGroupBox.TabIndex = 0;
			this.interfacesGroupBox.TabStop = false;
			this.interfacesGroupBox.Text = "Serial ports";
			// 
			// interfacesListBox
			// 
			this.interfacesListBox.HorizontalScrollbar = true;
			this.interfacesListBox.IntegralHeight = false;
			this.interfacesListBox.Location = new System.Drawing.Point(8, 20);
			this.interfacesListBox.Name = "interfacesListBox";
			this.interfacesListBox.Size = new System.Drawing.Size(444, 120);
			this.interfacesListBox.TabIndex = 0;
			// 
			// noCommInterfacesLabel
			// 
			this.noCommInterfacesLabel.ForeColor = System.Drawing.Color.Red;
			this.noCommInterfacesLabel.Location = new System.Drawing.Point(8, 146);
			this.noCommInterfacesLabel.Name = "noCommInterfacesLabel";
			this.noCommInterfacesLabel.Size = new System.Drawing.Size(280, 20);
			this.noCommInterfacesLabel.TabIndex = 1;
			// 
			// detectButton
			// 
			this.detectButton.Location = new System.Drawing.Point(296, 168);
			this.detectButton.Name = "detectButton";
			this.detectButton.Size = new System.Drawing.Size(75, 23);
			this.detectButton.TabIndex = 2;
			this.detectButton.Text = "Detect";
			this.detectButton.UseVisualStyleBackColor = true;
			this.detectButton.Click += new System.EventHandler(this.detectButton_Click);
			// 
			// refreshButton
			// 
			this.refreshButton.Location = new System.Drawing.Point(377, 168);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(75, 23);
			this.refreshButton.TabIndex = 3;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new System.EventHandler(this.SettingsForm_Load);
			// 
			// uriLabel
			// 
			this.uriLabel.AutoSize = true;
			this.uriLabel.Location = new System.Drawing.Point(12, 225);
			this.uriLabel.Name = "uriLabel";
			this.uriLabel.Size = new System.Drawing.Size(29, 13);
			this.uriLabel.TabIndex = 1;
			this.uriLabel.Text = "URI:";
			// 
			// uriTextBox
			// 
			this.uriTextBox.Location = new System.Drawing.Point(60, 222);
			this.uriTextBox.Name = "uriTextBox";
			this.uriTextBox.Size = new System.Drawing.Size(260, 20);
			this.uriTextBox.TabIndex = 2;
			this.uriTextBox.TextChanged += new System.EventHandler(this.uriTextBox_TextChanged);
			// 
			// cbIsRemoteSerialApi
			// 
			this.cbIsRemoteSerialApi.AutoSize = true;
			this.cbIsRemoteSerialApi.Location = new System.Drawing.Point(330, 224);
			this.cbIsRemoteSerialApi.Name = "cbIsRemoteSerialApi";
			this.cbIsRemoteSerialApi.Size = new System.Drawing.Size(120, 17);
			this.cbIsRemoteSerialApi.TabIndex = 3;
			this.cbIsRemoteSerialApi.Text = "Remote Serial API";
			this.cbIsRemoteSerialApi.UseVisualStyleBackColor = true;
			// 
			// delayToggleBasicGetLabel
			// 
			this.delayToggleBasicGetLabel.AutoSize = true;
			this.delayToggleBasicGetLabel.Location = new System.Drawing.Point(12, 256);
			this.delayToggleBasicGetLabel.Name = "delayToggleBasicGetLabel";
			this.delayToggleBasicGetLabel.Size = new System.Drawing.Size(170, 13);
			this.delayToggleBasicGetLabel.TabIndex = 4;
			this.delayToggleBasicGetLabel.Text = "Basic toggle test delay (ms):";
			// 
			// delayToggleBasicGetNumericUpDown
			// 
			this.delayToggleBasicGetNumericUpDown.Increment = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.delayToggleBasicGetNumericUpDown.Location = new System.Drawing.Point(200, 254);
			this.delayToggleBasicGetNumericUpDown.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.delayToggleBasicGetNumericUpDown.Name = "delayToggleBasicGetNumericUpDown";
			this.delayToggleBasicGetNumericUpDown.Size = new System.Drawing.Size(80, 20);
			this.delayToggleBasicGetNumericUpDown.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(316, 290);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(397, 290);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(484, 325);
			this.Controls.Add(this.interfacesGroupBox);
			this.Controls.Add(this.uriLabel);
			this.Controls.Add(this.uriTextBox);
			this.Controls.Add(this.cbIsRemoteSerialApi);
			this.Controls.Add(this.delayToggleBasicGetLabel);
			this.Controls.Add(this.delayToggleBasicGetNumericUpDown);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			this.interfacesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.delayToggleBasicGetNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox interfacesGroupBox;
		private System.Windows.Forms.ListBox interfacesListBox;
		private System.Windows.Forms.Label noCommInterfacesLabel;
		private System.Windows.Forms.Button detectButton;
		private System.Windows.Forms.Button refreshButton;
		private System.Windows.Forms.Label uriLabel;
		private System.Windows.Forms.TextBox uriTextBox;
		private System.Windows.Forms.CheckBox cbIsRemoteSerialApi;
		private System.Windows.Forms.Label delayToggleBasicGetLabel;
		private System.Windows.Forms.NumericUpDown delayToggleBasicGetNumericUpDown;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
