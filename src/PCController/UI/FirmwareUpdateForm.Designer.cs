namespace Pridevex.PCController.UI
{
	partial class FirmwareUpdateForm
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
			this.components = new System.ComponentModel.Container();
			this.getButton = new System.Windows.Forms.Button();
			this.labelInfo = new System.Windows.Forms.Label();
			this.addNodeButton = new System.Windows.Forms.Button();
			this.chkSecurity = new System.Windows.Forms.CheckBox();
			this.currentFwGroupBox1 = new System.Windows.Forms.GroupBox();
			this.manufacturerIdLabel = new System.Windows.Forms.Label();
			this.manufacturerIdTextBox = new System.Windows.Forms.TextBox();
			this.firmwareIdLabel = new System.Windows.Forms.Label();
			this.firmawareIdTextBox = new System.Windows.Forms.TextBox();
			this.checksumLabel = new System.Windows.Forms.Label();
			this.checksumTextBox = new System.Windows.Forms.TextBox();
			this.fwUpgradableCheckBox1 = new System.Windows.Forms.CheckBox();
			this.fwUpgradableLabel = new System.Windows.Forms.Label();
			this.numOfTargetsLabel = new System.Windows.Forms.Label();
			this.numOfTargetsTextBox = new System.Windows.Forms.TextBox();
			this.maxFragmentSizeLabel = new System.Windows.Forms.Label();
			this.maxFragmentSizeTextBox = new System.Windows.Forms.TextBox();
			this.firmwareIdsLabel = new System.Windows.Forms.Label();
			this.firmwareIdsTextBox = new System.Windows.Forms.TextBox();
			this.firmwareTargetsLabel = new System.Windows.Forms.Label();
			this.firmwareTargetsListBox = new System.Windows.Forms.ListBox();
			this.fwUpdateGroupBox = new System.Windows.Forms.GroupBox();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.fileNameTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.firmwareIdUpdateLabel = new System.Windows.Forms.Label();
			this.firmwareIdUpdateTextBox = new System.Windows.Forms.TextBox();
			this.checksumUpdateLabel = new System.Windows.Forms.Label();
			this.checksumUpdateTextBox = new System.Windows.Forms.TextBox();
			this.fragmentSizeLabel = new System.Windows.Forms.Label();
			this.fragmentSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fwuProgressBar = new System.Windows.Forms.ProgressBar();
			this.updateButton = new System.Windows.Forms.Button();
			this.fwuCancelButton = new System.Windows.Forms.Button();
			this.messageLabel = new System.Windows.Forms.Label();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.messageTimer = new System.Windows.Forms.Timer(this.components);
			this.currentFwGroupBox1.SuspendLayout();
			this.fwUpdateGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fragmentSizeNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// getButton
			// 
			this.getButton.Location = new System.Drawing.Point(12, 12);
			this.getButton.Name = "getButton";
			this.getButton.Size = new System.Drawing.Size(75, 23);
			this.getButton.TabIndex = 0;
			this.getButton.Text = "Get";
			this.getButton.UseVisualStyleBackColor = true;
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(100, 17);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(0, 13);
			this.labelInfo.Visible = false;
			// 
			// addNodeButton
			// 
			this.addNodeButton.Location = new System.Drawing.Point(12, 41);
			this.addNodeButton.Name = "addNodeButton";
			this.addNodeButton.Size = new System.Drawing.Size(75, 23);
			this.addNodeButton.TabIndex = 1;
			this.addNodeButton.Text = "Add Node";
			this.addNodeButton.UseVisualStyleBackColor = true;
			// 
			// chkSecurity
			// 
			this.chkSecurity.AutoSize = true;
			this.chkSecurity.Location = new System.Drawing.Point(100, 45);
			this.chkSecurity.Name = "chkSecurity";
			this.chkSecurity.Size = new System.Drawing.Size(64, 17);
			this.chkSecurity.TabIndex = 2;
			this.chkSecurity.Text = "Security";
			this.chkSecurity.UseVisualStyleBackColor = true;
			// 
			// currentFwGroupBox1
			// 
			this.currentFwGroupBox1.Controls.Add(this.manufacturerIdLabel);
			this.currentFwGroupBox1.Controls.Add(this.manufacturerIdTextBox);
			this.currentFwGroupBox1.Controls.Add(this.firmwareIdLabel);
			this.currentFwGroupBox1.Controls.Add(this.firmawareIdTextBox);
			this.currentFwGroupBox1.Controls.Add(this.checksumLabel);
			this.currentFwGroupBox1.Controls.Add(this.checksumTextBox);
			this.currentFwGroupBox1.Controls.Add(this.fwUpgradableCheckBox1);
			this.currentFwGroupBox1.Controls.Add(this.fwUpgradableLabel);
			this.currentFwGroupBox1.Controls.Add(this.numOfTargetsLabel);
			this.currentFwGroupBox1.Controls.Add(this.numOfTargetsTextBox);
			this.currentFwGroupBox1.Controls.Add(this.maxFragmentSizeLabel);
			this.currentFwGroupBox1.Controls.Add(this.maxFragmentSizeTextBox);
			this.currentFwGroupBox1.Controls.Add(this.firmwareIdsLabel);
			this.currentFwGroupBox1.Controls.Add(this.firmwareIdsTextBox);
			this.currentFwGroupBox1.Controls.Add(this.firmwareTargetsLabel);
			this.currentFwGroupBox1.Controls.Add(this.firmwareTargetsListBox);
			this.currentFwGroupBox1.Location = new System.Drawing.Point(12, 72);
			this.currentFwGroupBox1.Name = "currentFwGroupBox1";
			this.currentFwGroupBox1.Size = new System.Drawing.Size(560, 190);
			this.currentFwGroupBox1.TabIndex = 3;
			this.currentFwGroupBox1.TabStop = false;
			this.currentFwGroupBox1.Text = "Current Firmware";
			this.currentFwGroupBox1.Visible = false;
			// 
			// manufacturerIdLabel
			// 
			this.manufacturerIdLabel.AutoSize = true;
			this.manufacturerIdLabel.Location = new System.Drawing.Point(10, 25);
			this.manufacturerIdLabel.Name = "manufacturerIdLabel";
			this.manufacturerIdLabel.Size = new System.Drawing.Size(82, 13);
			this.manufacturerIdLabel.Text = "Manufacturer Id:";
			// 
			// manufacturerIdTextBox
			// 
			this.manufacturerIdTextBox.Location = new System.Drawing.Point(120, 22);
			this.manufacturerIdTextBox.Name = "manufacturerIdTextBox";
			this.manufacturerIdTextBox.ReadOnly = true;
			this.manufacturerIdTextBox.Size = new System.Drawing.Size(80, 20);
			this.manufacturerIdTextBox.TabIndex = 4;
			// 
			// firmwareIdLabel
			// 
			this.firmwareIdLabel.AutoSize = true;
			this.firmwareIdLabel.Location = new System.Drawing.Point(215, 25);
			this.firmwareIdLabel.Name = "firmwareIdLabel";
			this.firmwareIdLabel.Size = new System.Drawing.Size(63, 13);
			this.firmwareIdLabel.Text = "Firmware Id:";
			// 
			// firmawareIdTextBox
			// 
			this.firmawareIdTextBox.Location = new System.Drawing.Point(290, 22);
			this.firmawareIdTextBox.Name = "firmawareIdTextBox";
			this.firmawareIdTextBox.ReadOnly = true;
			this.firmawareIdTextBox.Size = new System.Drawing.Size(80, 20);
			this.firmawareIdTextBox.TabIndex = 5;
			// 
			// checksumLabel
			// 
			this.checksumLabel.AutoSize = true;
			this.checksumLabel.Location = new System.Drawing.Point(385, 25);
			this.checksumLabel.Name = "checksumLabel";
			this.checksumLabel.Size = new System.Drawing.Size(60, 13);
			this.checksumLabel.Text = "Checksum:";
			// 
			// checksumTextBox
			// 
			this.checksumTextBox.Location = new System.Drawing.Point(460, 22);
			this.checksumTextBox.Name = "checksumTextBox";
			this.checksumTextBox.ReadOnly = true;
			this.checksumTextBox.Size = new System.Drawing.Size(80, 20);
			this.checksumTextBox.TabIndex = 6;
			// 
			// fwUpgradableCheckBox1
			// 
			this.fwUpgradableCheckBox1.AutoCheck = false;
			this.fwUpgradableCheckBox1.Location = new System.Drawing.Point(10, 55);
			this.fwUpgradableCheckBox1.Name = "fwUpgradableCheckBox1";
			this.fwUpgradableCheckBox1.Size = new System.Drawing.Size(15, 14);
			this.fwUpgradableCheckBox1.TabIndex = 7;
			// 
			// fwUpgradableLabel
			// 
			this.fwUpgradableLabel.AutoSize = true;
			this.fwUpgradableLabel.Location = new System.Drawing.Point(30, 55);
			this.fwUpgradableLabel.Name = "fwUpgradableLabel";
			this.fwUpgradableLabel.Size = new System.Drawing.Size(110, 13);
			this.fwUpgradableLabel.Text = "Firmware Upgradable:";
			// 
			// numOfTargetsLabel
			// 
			this.numOfTargetsLabel.AutoSize = true;
			this.numOfTargetsLabel.Location = new System.Drawing.Point(215, 55);
			this.numOfTargetsLabel.Name = "numOfTargetsLabel";
			this.numOfTargetsLabel.Size = new System.Drawing.Size(68, 13);
			this.numOfTargetsLabel.Text = "Targets:";
			// 
			// numOfTargetsTextBox
			// 
			this.numOfTargetsTextBox.Location = new System.Drawing.Point(290, 52);
			this.numOfTargetsTextBox.Name = "numOfTargetsTextBox";
			this.numOfTargetsTextBox.ReadOnly = true;
			this.numOfTargetsTextBox.Size = new System.Drawing.Size(80, 20);
			this.numOfTargetsTextBox.TabIndex = 8;
			// 
			// maxFragmentSizeLabel
			// 
			this.maxFragmentSizeLabel.AutoSize = true;
			this.maxFragmentSizeLabel.Location = new System.Drawing.Point(385, 55);
			this.maxFragmentSizeLabel.Name = "maxFragmentSizeLabel";
			this.maxFragmentSizeLabel.Size = new System.Drawing.Size(72, 13);
			this.maxFragmentSizeLabel.Text = "Max Fragment:";
			// 
			// maxFragmentSizeTextBox
			// 
			this.maxFragmentSizeTextBox.Location = new System.Drawing.Point(460, 52);
			this.maxFragmentSizeTextBox.Name = "maxFragmentSizeTextBox";
			this.maxFragmentSizeTextBox.ReadOnly = true;
			this.maxFragmentSizeTextBox.Size = new System.Drawing.Size(80, 20);
			this.maxFragmentSizeTextBox.TabIndex = 9;
			// 
			// firmwareIdsLabel
			// 
			this.firmwareIdsLabel.AutoSize = true;
			this.firmwareIdsLabel.Location = new System.Drawing.Point(10, 85);
			this.firmwareIdsLabel.Name = "firmwareIdsLabel";
			this.firmwareIdsLabel.Size = new System.Drawing.Size(68, 13);
			this.firmwareIdsLabel.Text = "Firmware Ids:";
			// 
			// firmwareIdsTextBox
			// 
			this.firmwareIdsTextBox.Location = new System.Drawing.Point(120, 82);
			this.firmwareIdsTextBox.Name = "firmwareIdsTextBox";
			this.firmwareIdsTextBox.ReadOnly = true;
			this.firmwareIdsTextBox.Size = new System.Drawing.Size(420, 20);
			this.firmwareIdsTextBox.TabIndex = 10;
			// 
			// firmwareTargetsLabel
			// 
			this.firmwareTargetsLabel.AutoSize = true;
			this.firmwareTargetsLabel.Location = new System.Drawing.Point(10, 112);
			this.firmwareTargetsLabel.Name = "firmwareTargetsLabel";
			this.firmwareTargetsLabel.Size = new System.Drawing.Size(90, 13);
			this.firmwareTargetsLabel.Text = "Firmware Targets:";
			// 
			// firmwareTargetsListBox
			// 
			this.firmwareTargetsListBox.FormattingEnabled = true;
			this.firmwareTargetsListBox.Location = new System.Drawing.Point(120, 112);
			this.firmwareTargetsListBox.Name = "firmwareTargetsListBox";
			this.firmwareTargetsListBox.Size = new System.Drawing.Size(420, 69);
			this.firmwareTargetsListBox.TabIndex = 11;
			// 
			// fwUpdateGroupBox
			// 
			this.fwUpdateGroupBox.Controls.Add(this.fileNameLabel);
			this.fwUpdateGroupBox.Controls.Add(this.fileNameTextBox);
			this.fwUpdateGroupBox.Controls.Add(this.browseButton);
			this.fwUpdateGroupBox.Controls.Add(this.firmwareIdUpdateLabel);
			this.fwUpdateGroupBox.Controls.Add(this.firmwareIdUpdateTextBox);
			this.fwUpdateGroupBox.Controls.Add(this.checksumUpdateLabel);
			this.fwUpdateGroupBox.Controls.Add(this.checksumUpdateTextBox);
			this.fwUpdateGroupBox.Controls.Add(this.fragmentSizeLabel);
			this.fwUpdateGroupBox.Controls.Add(this.fragmentSizeNumericUpDown);
			this.fwUpdateGroupBox.Controls.Add(this.fwuProgressBar);
			this.fwUpdateGroupBox.Controls.Add(this.updateButton);
			this.fwUpdateGroupBox.Controls.Add(this.fwuCancelButton);
			this.fwUpdateGroupBox.Controls.Add(this.messageLabel);
			this.fwUpdateGroupBox.Location = new System.Drawing.Point(12, 270);
			this.fwUpdateGroupBox.Name = "fwUpdateGroupBox";
			this.fwUpdateGroupBox.Size = new System.Drawing.Size(560, 170);
			this.fwUpdateGroupBox.TabIndex = 12;
			this.fwUpdateGroupBox.TabStop = false;
			this.fwUpdateGroupBox.Text = "Update Firmware";
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.AutoSize = true;
			this.fileNameLabel.Location = new System.Drawing.Point(10, 25);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(26, 13);
			this.fileNameLabel.Text = "File:";
			// 
			// fileNameTextBox
			// 
			this.fileNameTextBox.Location = new System.Drawing.Point(120, 22);
			this.fileNameTextBox.Name = "fileNameTextBox";
			this.fileNameTextBox.ReadOnly = true;
			this.fileNameTextBox.Size = new System.Drawing.Size(340, 20);
			this.fileNameTextBox.TabIndex = 13;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(465, 20);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 14;
			this.browseButton.Text = "Browse...";
			this.browseButton.UseVisualStyleBackColor = true;
			// 
			// firmwareIdUpdateLabel
			// 
			this.firmwareIdUpdateLabel.AutoSize = true;
			this.firmwareIdUpdateLabel.Location = new System.Drawing.Point(10, 55);
			this.firmwareIdUpdateLabel.Name = "firmwareIdUpdateLabel";
			this.firmwareIdUpdateLabel.Size = new System.Drawing.Size(63, 13);
			this.firmwareIdUpdateLabel.Text = "Firmware Id:";
			// 
			// firmwareIdUpdateTextBox
			// 
			this.firmwareIdUpdateTextBox.Location = new System.Drawing.Point(120, 52);
			this.firmwareIdUpdateTextBox.Name = "firmwareIdUpdateTextBox";
			this.firmwareIdUpdateTextBox.Size = new System.Drawing.Size(80, 20);
			this.firmwareIdUpdateTextBox.TabIndex = 15;
			// 
			// checksumUpdateLabel
			// 
			this.checksumUpdateLabel.AutoSize = true;
			this.checksumUpdateLabel.Location = new System.Drawing.Point(215, 55);
			this.checksumUpdateLabel.Name = "checksumUpdateLabel";
			this.checksumUpdateLabel.Size = new System.Drawing.Size(60, 13);
			this.checksumUpdateLabel.Text = "Checksum:";
			// 
			// checksumUpdateTextBox
			// 
			this.checksumUpdateTextBox.Location = new System.Drawing.Point(290, 52);
			this.checksumUpdateTextBox.Name = "checksumUpdateTextBox";
			this.checksumUpdateTextBox.ReadOnly = true;
			this.checksumUpdateTextBox.Size = new System.Drawing.Size(80, 20);
			this.checksumUpdateTextBox.TabIndex = 16;
			// 
			// fragmentSizeLabel
			// 
			this.fragmentSizeLabel.AutoSize = true;
			this.fragmentSizeLabel.Location = new System.Drawing.Point(385, 55);
			this.fragmentSizeLabel.Name = "fragmentSizeLabel";
			this.fragmentSizeLabel.Size = new System.Drawing.Size(72, 13);
			this.fragmentSizeLabel.Text = "Fragment Size:";
			// 
			// fragmentSizeNumericUpDown
			// 
			this.fragmentSizeNumericUpDown.Location = new System.Drawing.Point(470, 52);
			this.fragmentSizeNumericUpDown.Maximum = new decimal(new int[] { 2048, 0, 0, 0 });
			this.fragmentSizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.fragmentSizeNumericUpDown.Name = "fragmentSizeNumericUpDown";
			this.fragmentSizeNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.fragmentSizeNumericUpDown.TabIndex = 17;
			this.fragmentSizeNumericUpDown.Value = new decimal(new int[] { 40, 0, 0, 0 });
			// 
			// fwuProgressBar
			// 
			this.fwuProgressBar.Location = new System.Drawing.Point(10, 85);
			this.fwuProgressBar.Name = "fwuProgressBar";
			this.fwuProgressBar.Size = new System.Drawing.Size(530, 20);
			this.fwuProgressBar.TabIndex = 18;
			// 
			// updateButton
			// 
			this.updateButton.Location = new System.Drawing.Point(10, 120);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(75, 23);
			this.updateButton.TabIndex = 19;
			this.updateButton.Text = "Update";
			this.updateButton.UseVisualStyleBackColor = true;
			// 
			// fwuCancelButton
			// 
			this.fwuCancelButton.Location = new System.Drawing.Point(95, 120);
			this.fwuCancelButton.Name = "fwuCancelButton";
			this.fwuCancelButton.Size = new System.Drawing.Size(75, 23);
			this.fwuCancelButton.TabIndex = 20;
			this.fwuCancelButton.Text = "Cancel";
			this.fwuCancelButton.UseVisualStyleBackColor = true;
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(180, 120);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(360, 40);
			// 
			// updateTimer
			// 
			this.updateTimer.Interval = 3000;
			// 
			// messageTimer
			// 
			this.messageTimer.Tick += new System.EventHandler(this.MessageTimer_Tick);
			// 
			// FirmwareUpdateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(584, 452);
			this.Controls.Add(this.fwUpdateGroupBox);
			this.Controls.Add(this.currentFwGroupBox1);
			this.Controls.Add(this.chkSecurity);
			this.Controls.Add(this.addNodeButton);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.getButton);
			this.Name = "FirmwareUpdateForm";
			this.TabText = "Firmware Update";
			this.Text = "Firmware Update";
			this.currentFwGroupBox1.ResumeLayout(false);
			this.currentFwGroupBox1.PerformLayout();
			this.fwUpdateGroupBox.ResumeLayout(false);
			this.fwUpdateGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fragmentSizeNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button getButton;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button addNodeButton;
		private System.Windows.Forms.CheckBox chkSecurity;
		private System.Windows.Forms.GroupBox currentFwGroupBox1;
		private System.Windows.Forms.Label manufacturerIdLabel;
		private System.Windows.Forms.TextBox manufacturerIdTextBox;
		private System.Windows.Forms.Label firmwareIdLabel;
		private System.Windows.Forms.TextBox firmawareIdTextBox;
		private System.Windows.Forms.Label checksumLabel;
		private System.Windows.Forms.TextBox checksumTextBox;
		private System.Windows.Forms.CheckBox fwUpgradableCheckBox1;
		private System.Windows.Forms.Label fwUpgradableLabel;
		private System.Windows.Forms.Label numOfTargetsLabel;
		private System.Windows.Forms.TextBox numOfTargetsTextBox;
		private System.Windows.Forms.Label maxFragmentSizeLabel;
		private System.Windows.Forms.TextBox maxFragmentSizeTextBox;
		private System.Windows.Forms.Label firmwareIdsLabel;
		private System.Windows.Forms.TextBox firmwareIdsTextBox;
		private System.Windows.Forms.Label firmwareTargetsLabel;
		private System.Windows.Forms.ListBox firmwareTargetsListBox;
		private System.Windows.Forms.GroupBox fwUpdateGroupBox;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.TextBox fileNameTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Label firmwareIdUpdateLabel;
		private System.Windows.Forms.TextBox firmwareIdUpdateTextBox;
		private System.Windows.Forms.Label checksumUpdateLabel;
		private System.Windows.Forms.TextBox checksumUpdateTextBox;
		private System.Windows.Forms.Label fragmentSizeLabel;
		private System.Windows.Forms.NumericUpDown fragmentSizeNumericUpDown;
		private System.Windows.Forms.ProgressBar fwuProgressBar;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.Button fwuCancelButton;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.Timer messageTimer;
	}
}
