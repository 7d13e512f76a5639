// Stand-in for the maker's framework library (Pridevex.Framework.UI.Views), which cannot be had here: designer part
// of ControllerViewControl.
namespace Pridevex.Framework.UI.Views
{
	partial class ControllerViewControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.vcResetToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.vcStartLearnModeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.vcRequestUpdateToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.vcCreateNewPrimaryToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.vcShiftToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.vcControllerInfoTreeView = new System.Windows.Forms.TreeView();
			this.bottomPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.networkRoleGroupBox = new System.Windows.Forms.GroupBox();
			this.vcSucRadioButton = new System.Windows.Forms.RadioButton();
			this.vcSisRadioButton = new System.Windows.Forms.RadioButton();
			this.vcNoneRadioButton = new System.Windows.Forms.RadioButton();
			this.vcCmdAssign = new System.Windows.Forms.Button();
			this.commandClassesGroupBox = new System.Windows.Forms.GroupBox();
			this.vcBtnLoadCClassesFromDeviceMemory = new System.Windows.Forms.Button();
			this.vcBtnSaveCClassesToDeviceMemory = new System.Windows.Forms.Button();
			this.mainToolStrip.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.networkRoleGroupBox.SuspendLayout();
			this.commandClassesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.vcResetToolStripButton,
			this.vcStartLearnModeToolStripButton,
			this.vcRequestUpdateToolStripButton,
			this.vcCreateNewPrimaryToolStripButton,
			this.vcShiftToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(536, 25);
			this.mainToolStrip.TabIndex = 0;
			// 
			// vcResetToolStripButton
			// 
			this.vcResetToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.vcResetToolStripButton.Name = "vcResetToolStripButton";
			this.vcResetToolStripButton.Text = "Reset";
			// 
			// vcStartLearnModeToolStripButton
			// 
			this.vcStartLearnModeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.vcStartLearnModeToolStripButton.Name = "vcStartLearnModeToolStripButton";
			this.vcStartLearnModeToolStripButton.Text = "Start Learn Mode";
			// 
			// vcRequestUpdateToolStripButton
			// 
			this.vcRequestUpdateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.vcRequestUpdateToolStripButton.Name = "vcRequestUpdateToolStripButton";
			this.vcRequestUpdateToolStripButton.Text = "Request Update";
			// 
			// vcCreateNewPrimaryToolStripButton
			// 
			this.vcCreateNewPrimaryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.vcCreateNewPrimaryToolStripButton.Name = "vcCreateNewPrimaryToolStripButton";
			this.vcCreateNewPrimaryToolStripButton.Text = "Create New Primary";
			// 
			// vcShiftToolStripButton
			// 
			this.vcShiftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.vcShiftToolStripButton.Name = "vcShiftToolStripButton";
			this.vcShiftToolStripButton.Text = "Shift";
			// 
			// vcControllerInfoTreeView
			// 
			this.vcControllerInfoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vcControllerInfoTreeView.Location = new System.Drawing.Point(0, 25);
			this.vcControllerInfoTreeView.Name = "vcControllerInfoTreeView";
			this.vcControllerInfoTreeView.Size = new System.Drawing.Size(536, 380);
			this.vcControllerInfoTreeView.TabIndex = 1;
			// 
			// bottomPanel
			// 
			this.bottomPanel.AutoSize = true;
			this.bottomPanel.Controls.Add(this.networkRoleGroupBox);
			this.bottomPanel.Controls.Add(this.commandClassesGroupBox);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 405);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(536, 70);
			this.bottomPanel.TabIndex = 2;
			// 
			// networkRoleGroupBox
			// 
			this.networkRoleGroupBox.Controls.Add(this.vcSucRadioButton);
			this.networkRoleGroupBox.Controls.Add(this.vcSisRadioButton);
			this.networkRoleGroupBox.Controls.Add(this.vcNoneRadioButton);
			this.networkRoleGroupBox.Controls.Add(this.vcCmdAssign);
			this.networkRoleGroupBox.Name = "networkRoleGroupBox";
			this.networkRoleGroupBox.Size = new System.Drawing.Size(260, 64);
			this.networkRoleGroupBox.TabIndex = 0;
			this.networkRoleGroupBox.TabStop = false;
			this.networkRoleGroupBox.Text = "Network Role";
			// 
			// vcSucRadioButton
			// 
			this.vcSucRadioButton.Location = new System.Drawing.Point(10, 26);
			this.vcSucRadioButton.Name = "vcSucRadioButton";
			this.vcSucRadioButton.Size = new System.Drawing.Size(52, 24);
			this.vcSucRadioButton.TabIndex = 0;
			this.vcSucRadioButton.Text = "SUC";
			// 
			// vcSisRadioButton
			// 
			this.vcSisRadioButton.Location = new System.Drawing.Point(64, 26);
			this.vcSisRadioButton.Name = "vcSisRadioButton";
			this.vcSisRadioButton.Size = new System.Drawing.Size(48, 24);
			this.vcSisRadioButton.TabIndex = 1;
			this.vcSisRadioButton.Text = "SIS";
			// 
			// vcNoneRadioButton
			// 
			this.vcNoneRadioButton.Checked = true;
			this.vcNoneRadioButton.Location = new System.Drawing.Point(114, 26);
			this.vcNoneRadioButton.Name = "vcNoneRadioButton";
			this.vcNoneRadioButton.Size = new System.Drawing.Size(60, 24);
			this.vcNoneRadioButton.TabIndex = 2;
			this.vcNoneRadioButton.TabStop = true;
			this.vcNoneRadioButton.Text = "None";
			// 
			// vcCmdAssign
			// 
			this.vcCmdAssign.Location = new System.Drawing.Point(180, 22);
			this.vcCmdAssign.Name = "vcCmdAssign";
			this.vcCmdAssign.Size = new System.Drawing.Size(70, 28);
			this.vcCmdAssign.TabIndex = 3;
			this.vcCmdAssign.Text = "Assign";
			this.vcCmdAssign.UseVisualStyleBackColor = true;
			// 
			// commandClassesGroupBox
			// 
			this.commandClassesGroupBox.Controls.Add(this.vcBtnLoadCClassesFromDeviceMemory);
			this.commandClassesGroupBox.Controls.Add(this.vcBtnSaveCClassesToDeviceMemory);
			this.commandClassesGroupBox.Name = "commandClassesGroupBox";
			this.commandClassesGroupBox.Size = new System.Drawing.Size(340, 64);
			this.commandClassesGroupBox.TabIndex = 1;
			this.commandClassesGroupBox.TabStop = false;
			this.commandClassesGroupBox.Text = "Command Classes";
			// 
			// vcBtnLoadCClassesFromDeviceMemory
			// 
			this.vcBtnLoadCClassesFromDeviceMemory.Location = new System.Drawing.Point(10, 22);
			this.vcBtnLoadCClassesFromDeviceMemory.Name = "vcBtnLoadCClassesFromDeviceMemory";
			this.vcBtnLoadCClassesFromDeviceMemory.Size = new System.Drawing.Size(155, 28);
			this.vcBtnLoadCClassesFromDeviceMemory.TabIndex = 0;
			this.vcBtnLoadCClassesFromDeviceMemory.Text = "Load from device memory";
			this.vcBtnLoadCClassesFromDeviceMemory.UseVisualStyleBackColor = true;
			// 
			// vcBtnSaveCClassesToDeviceMemory
			// 
			this.vcBtnSaveCClassesToDeviceMemory.Location = new System.Drawing.Point(175, 22);
			this.vcBtnSaveCClassesToDeviceMemory.Name = "vcBtnSaveCClassesToDeviceMemory";
			this.vcBtnSaveCClassesToDeviceMemory.Size = new System.Drawing.Size(155, 28);
			this.vcBtnSaveCClassesToDeviceMemory.TabIndex = 1;
			this.vcBtnSaveCClassesToDeviceMemory.Text = "Save to device memory";
			this.vcBtnSaveCClassesToDeviceMemory.UseVisualStyleBackColor = true;
			// 
			// ControllerViewControl
			// 
			this.Controls.Add(this.vcControllerInfoTreeView);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.mainToolStrip);
			this.Name = "ControllerViewControl";
			this.Size = new System.Drawing.Size(536, 475);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.networkRoleGroupBox.ResumeLayout(false);
			this.networkRoleGroupBox.PerformLayout();
			this.commandClassesGroupBox.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip mainToolStrip;
		public System.Windows.Forms.ToolStripButton vcResetToolStripButton;
		public System.Windows.Forms.ToolStripButton vcStartLearnModeToolStripButton;
		public System.Windows.Forms.ToolStripButton vcRequestUpdateToolStripButton;
		public System.Windows.Forms.ToolStripButton vcCreateNewPrimaryToolStripButton;
		public System.Windows.Forms.ToolStripButton vcShiftToolStripButton;
		public System.Windows.Forms.TreeView vcControllerInfoTreeView;
		private System.Windows.Forms.FlowLayoutPanel bottomPanel;
		private System.Windows.Forms.GroupBox networkRoleGroupBox;
		public System.Windows.Forms.RadioButton vcSucRadioButton;
		public System.Windows.Forms.RadioButton vcSisRadioButton;
		public System.Windows.Forms.RadioButton vcNoneRadioButton;
		public System.Windows.Forms.Button vcCmdAssign;
		private System.Windows.Forms.GroupBox commandClassesGroupBox;
		public System.Windows.Forms.Button vcBtnLoadCClassesFromDeviceMemory;
		public System.Windows.Forms.Button vcBtnSaveCClassesToDeviceMemory;
	}
}
