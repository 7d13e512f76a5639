namespace Pridevex.PCController.UI
{
	partial class CommandClassForm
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
			this.commandClassLabel = new System.Windows.Forms.Label();
			this.commandClassesComboBox = new System.Windows.Forms.ComboBox();
			this.commandNameLabel = new System.Windows.Forms.Label();
			this.commandNameComboBox = new System.Windows.Forms.ComboBox();
			this.parametersGrid = new System.Windows.Forms.PropertyGrid();
			this.sendModeLabel = new System.Windows.Forms.Label();
			this.sendModeComboBox = new System.Windows.Forms.ComboBox();
			this.sendButton = new System.Windows.Forms.Button();
			this.sendMetaButton = new System.Windows.Forms.Button();
			this.sendCRC16Button = new System.Windows.Forms.Button();
			this.reloadXmlButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// commandClassLabel
			// 
			this.commandClassLabel.AutoSize = true;
			this.commandClassLabel.Location = new System.Drawing.Point(8, 11);
			this.commandClassLabel.Name = "commandClassLabel";
			this.commandClassLabel.Text = "Command Class:";
			// 
			// commandClassesComboBox
			// 
			this.commandClassesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.commandClassesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.commandClassesComboBox.Location = new System.Drawing.Point(120, 8);
			this.commandClassesComboBox.Name = "commandClassesComboBox";
			this.commandClassesComboBox.Size = new System.Drawing.Size(292, 24);
			this.commandClassesComboBox.TabIndex = 0;
			// 
			// commandNameLabel
			// 
			this.commandNameLabel.AutoSize = true;
			this.commandNameLabel.Location = new System.Drawing.Point(8, 43);
			this.commandNameLabel.Name = "commandNameLabel";
			this.commandNameLabel.Text = "Command:";
			// 
			// commandNameComboBox
			// 
			this.commandNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.commandNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.commandNameComboBox.Location = new System.Drawing.Point(120, 40);
			this.commandNameComboBox.Name = "commandNameComboBox";
			this.commandNameComboBox.Size = new System.Drawing.Size(292, 24);
			this.commandNameComboBox.TabIndex = 1;
			// 
			// parametersGrid
			// 
			this.parametersGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.parametersGrid.HelpVisible = false;
			this.parametersGrid.Location = new System.Drawing.Point(8, 72);
			this.parametersGrid.Name = "parametersGrid";
			this.parametersGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.parametersGrid.Size = new System.Drawing.Size(404, 250);
			this.parametersGrid.TabIndex = 2;
			this.parametersGrid.ToolbarVisible = false;
			// 
			// sendModeLabel
			// 
			this.sendModeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sendModeLabel.AutoSize = true;
			this.sendModeLabel.Location = new System.Drawing.Point(8, 333);
			this.sendModeLabel.Name = "sendModeLabel";
			this.sendModeLabel.Text = "Send Mode:";
			// 
			// sendModeComboBox
			// 
			this.sendModeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sendModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sendModeComboBox.Items.AddRange(new object[] {
			"Normal",
			"Explore frame"});
			this.sendModeComboBox.Location = new System.Drawing.Point(120, 330);
			this.sendModeComboBox.Name = "sendModeComboBox";
			this.sendModeComboBox.Size = new System.Drawing.Size(292, 24);
			this.sendModeComboBox.TabIndex = 3;
			// 
			// sendButton
			// 
			this.sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sendButton.Location = new System.Drawing.Point(8, 364);
			this.sendButton.Name = "sendButton";
			this.sendButton.Size = new System.Drawing.Size(92, 28);
			this.sendButton.TabIndex = 4;
			this.sendButton.Text = "Send";
			this.sendButton.UseVisualStyleBackColor = true;
			// 
			// sendMetaButton
			// 
			this.sendMetaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sendMetaButton.Location = new System.Drawing.Point(108, 364);
			this.sendMetaButton.Name = "sendMetaButton";
			this.sendMetaButton.Size = new System.Drawing.Size(92, 28);
			this.sendMetaButton.TabIndex = 5;
			this.sendMetaButton.Text = "Send Meta";
			this.sendMetaButton.UseVisualStyleBackColor = true;
			// 
			// sendCRC16Button
			// 
			this.sendCRC16Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sendCRC16Button.Location = new System.Drawing.Point(208, 364);
			this.sendCRC16Button.Name = "sendCRC16Button";
			this.sendCRC16Button.Size = new System.Drawing.Size(100, 28);
			this.sendCRC16Button.TabIndex = 6;
			this.sendCRC16Button.Text = "Send CRC16";
			this.sendCRC16Button.UseVisualStyleBackColor = true;
			// 
			// reloadXmlButton
			// 
			this.reloadXmlButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.reloadXmlButton.Location = new System.Drawing.Point(316, 364);
			this.reloadXmlButton.Name = "reloadXmlButton";
			this.reloadXmlButton.Size = new System.Drawing.Size(96, 28);
			this.reloadXmlButton.TabIndex = 7;
			this.reloadXmlButton.Text = "Reload XML";
			this.reloadXmlButton.UseVisualStyleBackColor = true;
			// 
			// CommandClassForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 400);
			this.Controls.Add(this.commandClassLabel);
			this.Controls.Add(this.commandClassesComboBox);
			this.Controls.Add(this.commandNameLabel);
			this.Controls.Add(this.commandNameComboBox);
			this.Controls.Add(this.parametersGrid);
			this.Controls.Add(this.sendModeLabel);
			this.Controls.Add(this.sendModeComboBox);
			this.Controls.Add(this.sendButton);
			this.Controls.Add(this.sendMetaButton);
			this.Controls.Add(this.sendCRC16Button);
			this.Controls.Add(this.reloadXmlButton);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "CommandClassForm";
			this.TabText = "Command Class";
			this.Text = "Command Class";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label commandClassLabel;
		private System.Windows.Forms.ComboBox commandClassesComboBox;
		private System.Windows.Forms.Label commandNameLabel;
		private System.Windows.Forms.ComboBox commandNameComboBox;
		private System.Windows.Forms.PropertyGrid parametersGrid;
		private System.Windows.Forms.Label sendModeLabel;
		private System.Windows.Forms.ComboBox sendModeComboBox;
		private System.Windows.Forms.Button sendButton;
		private System.Windows.Forms.Button sendMetaButton;
		private System.Windows.Forms.Button sendCRC16Button;
		private System.Windows.Forms.Button reloadXmlButton;
	}
}
