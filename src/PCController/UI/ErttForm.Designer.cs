namespace Pridevex.PCController.UI
{
    public class ErttForm : Pridevex.PCController.Classes.DockableView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ErttForm()
            : base()
        {
            InitializeComponent();
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.testIterationsLabel = new System.Windows.Forms.Label();
            this.testIterationsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.basicSetVal0255RadioButton = new System.Windows.Forms.RadioButton();
            this.basicSetVal255RadioButton = new System.Windows.Forms.RadioButton();
            this.basicSetVal0RadioButton = new System.Windows.Forms.RadioButton();
            this.lowPowerCheckBox = new System.Windows.Forms.CheckBox();
            this.txControlGroupBox = new System.Windows.Forms.GroupBox();
            this.cbTestCmd = new System.Windows.Forms.ComboBox();
            this.pLengthNumericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txControlledByModuleCheckBox = new System.Windows.Forms.CheckBox();
            this.retransmissionCheckBox = new System.Windows.Forms.CheckBox();
            this.startButton = new System.Windows.Forms.Button();
            this.uartErrorsLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.packetReceivedLabel = new System.Windows.Forms.Label();
            this.labelPacketReceived = new System.Windows.Forms.Label();
            this.packetSentLabel = new System.Windows.Forms.Label();
            this.labelPacketSend = new System.Windows.Forms.Label();
            this.reportDataGridView = new System.Windows.Forms.DataGridView();
            this.nodeIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.runForewerCheckBox = new System.Windows.Forms.CheckBox();
            this.stopOnErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.setupPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.testIterationsNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.txControlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLengthNumericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportDataGridView)).BeginInit();
            this.setupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // testIterationsLabel
            // 
            this.testIterationsLabel.AutoSize = true;
            this.testIterationsLabel.Location = new System.Drawing.Point(3, 10);
            this.testIterationsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.testIterationsLabel.Name = "testIterationsLabel";
            this.testIterationsLabel.Size = new System.Drawing.Size(98, 17);
            this.testIterationsLabel.TabIndex = 0;
            this.testIterationsLabel.Text = "Test Iterations";
            // 
            // testIterationsNumericUpDown
            // 
            this.testIterationsNumericUpDown.Location = new System.Drawing.Point(156, 10);
            this.testIterationsNumericUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.testIterationsNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.testIterationsNumericUpDown.Name = "testIterationsNumericUpDown";
            this.testIterationsNumericUpDown.Size = new System.Drawing.Size(108, 22);
            this.testIterationsNumericUpDown.TabIndex = 1;
            this.testIterationsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.basicSetVal0255RadioButton);
            this.groupBox1.Controls.Add(this.basicSetVal255RadioButton);
            this.groupBox1.Controls.Add(this.basicSetVal0RadioButton);
            this.groupBox1.Location = new System.Drawing.Point(4, 70);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(260, 119);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Test Mode";
            // 
            // basicSetVal0255RadioButton
            // 
            this.basicSetVal0255RadioButton.AutoSize = true;
            this.basicSetVal0255RadioButton.Location = new System.Drawing.Point(22, 90);
            this.basicSetVal0255RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.basicSetVal0255RadioButton.Name = "basicSetVal0255RadioButton";
            this.basicSetVal0255RadioButton.Size = new System.Drawing.Size(172, 21);
            this.basicSetVal0255RadioButton.TabIndex = 2;
            this.basicSetVal0255RadioButton.TabStop = true;
            this.basicSetVal0255RadioButton.Text = "Basic Set, Value 0/255";
            this.basicSetVal0255RadioButton.UseVisualStyleBackColor = true;
            // 
            // basicSetVal255RadioButton
            // 
            this.basicSetVal255RadioButton.AutoSize = true;
            this.basicSetVal255RadioButton.Location = new System.Drawing.Point(22, 60);
            this.basicSetVal255RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.basicSetVal255RadioButton.Name = "basicSetVal255RadioButton";
            this.basicSetVal255RadioButton.Size = new System.Drawing.Size(160, 21);
            this.basicSetVal255RadioButton.TabIndex = 1;
            this.basicSetVal255RadioButton.TabStop = true;
            this.basicSetVal255RadioButton.Text = "Basic Set, Value 255";
            this.basicSetVal255RadioButton.UseVisualStyleBackColor = true;
            // 
            // basicSetVal0RadioButton
            // 
            this.basicSetVal0RadioButton.AutoSize = true;
            this.basicSetVal0RadioButton.Location = new System.Drawing.Point(22, 30);
            this.basicSetVal0RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.basicSetVal0RadioButton.Name = "basicSetVal0RadioButton";
            this.basicSetVal0RadioButton.Size = new System.Drawing.Size(144, 21);
            this.basicSetVal0RadioButton.TabIndex = 0;
            this.basicSetVal0RadioButton.TabStop = true;
            this.basicSetVal0RadioButton.Text = "Basic Set, Value 0";
            this.basicSetVal0RadioButton.UseVisualStyleBackColor = true;
            // 
            // lowPowerCheckBox
            // 
            this.lowPowerCheckBox.AutoSize = true;
            this.lowPowerCheckBox.Location = new System.Drawing.Point(291, 10);
            this.lowPowerCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.lowPowerCheckBox.Name = "lowPowerCheckBox";
            this.lowPowerCheckBox.Size = new System.Drawing.Size(98, 21);
            this.lowPowerCheckBox.TabIndex = 3;
            this.lowPowerCheckBox.Text = "Low Power";
            this.lowPowerCheckBox.UseVisualStyleBackColor = true;
            // 
            // txControlGroupBox
            // 
            this.txControlGroupBox.Controls.Add(this.cbTestCmd);
            this.txControlGroupBox.Controls.Add(this.pLengthNumericUpDown2);
            this.txControlGroupBox.Controls.Add(this.label2);
            this.txControlGroupBox.Controls.Add(this.txDelayNumericUpDown);
            this.txControlGroupBox.Controls.Add(this.label4);
            this.txControlGroupBox.Controls.Add(this.label1);
            this.txControlGroupBox.Controls.Add(this.txControlledByModuleCheckBox);
            this.txControlGroupBox.Location = new System.Drawing.Point(283, 40);
            this.txControlGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.txControlGroupBox.Name = "txControlGroupBox";
            this.txControlGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.txControlGroupBox.Size = new System.Drawing.Size(566, 127);
            this.txControlGroupBox.TabIndex = 4;
            this.txControlGroupBox.TabStop = false;
            // 
            // cbTestCmd
            // 
            this.cbTestCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTestCmd.DropDownWidth = 600;
            this.cbTestCmd.FormattingEnabled = true;
            this.cbTestCmd.Location = new System.Drawing.Point(218, 30);
            this.cbTestCmd.Name = "cbTestCmd";
            this.cbTestCmd.Size = new System.Drawing.Size(329, 24);
            this.cbTestCmd.TabIndex = 5;
            // 
            // pLengthNumericUpDown2
            // 
            this.pLengthNumericUpDown2.Location = new System.Drawing.Point(218, 90);
            this.pLengthNumericUpDown2.Margin = new System.Windows.Forms.Padding(4);
            this.pLengthNumericUpDown2.Name = "pLengthNumericUpDown2";
            this.pLengthNumericUpDown2.Size = new System.Drawing.Size(125, 22);
            this.pLengthNumericUpDown2.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 90);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Payload Length";
            // 
            // txDelayNumericUpDown
            // 
            this.txDelayNumericUpDown.Location = new System.Drawing.Point(218, 60);
            this.txDelayNumericUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.txDelayNumericUpDown.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.txDelayNumericUpDown.Name = "txDelayNumericUpDown";
            this.txDelayNumericUpDown.Size = new System.Drawing.Size(125, 22);
            this.txDelayNumericUpDown.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 30);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Test Cmd Mode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 60);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Tx Delay (1/100 sec.)";
            // 
            // txControlledByModuleCheckBox
            // 
            this.txControlledByModuleCheckBox.AutoSize = true;
            this.txControlledByModuleCheckBox.Location = new System.Drawing.Point(8, 0);
            this.txControlledByModuleCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.txControlledByModuleCheckBox.Name = "txControlledByModuleCheckBox";
            this.txControlledByModuleCheckBox.Size = new System.Drawing.Size(185, 21);
            this.txControlledByModuleCheckBox.TabIndex = 0;
            this.txControlledByModuleCheckBox.Text = "TX Controlled by Module";
            this.txControlledByModuleCheckBox.UseVisualStyleBackColor = true;
            // 
            // retransmissionCheckBox
            // 
            this.retransmissionCheckBox.AutoSize = true;
            this.retransmissionCheckBox.Location = new System.Drawing.Point(291, 180);
            this.retransmissionCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.retransmissionCheckBox.Name = "retransmissionCheckBox";
            this.retransmissionCheckBox.Size = new System.Drawing.Size(127, 21);
            this.retransmissionCheckBox.TabIndex = 5;
            this.retransmissionCheckBox.Text = "Retransmission";
            this.retransmissionCheckBox.UseVisualStyleBackColor = true;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(166, 210);
            this.startButton.Margin = new System.Windows.Forms.Padding(4);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(115, 47);
            this.startButton.TabIndex = 5;
            this.startButton.Text = "Start/Stop";
            this.startButton.UseVisualStyleBackColor = true;
            // 
            // uartErrorsLabel
            // 
            this.uartErrorsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uartErrorsLabel.Location = new System.Drawing.Point(157, 330);
            this.uartErrorsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uartErrorsLabel.Name = "uartErrorsLabel";
            this.uartErrorsLabel.Size = new System.Drawing.Size(124, 20);
            this.uartErrorsLabel.TabIndex = 61;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 330);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 17);
            this.label3.TabIndex = 60;
            this.label3.Text = "UART Errors:";
            // 
            // packetReceivedLabel
            // 
            this.packetReceivedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.packetReceivedLabel.Location = new System.Drawing.Point(157, 300);
            this.packetReceivedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.packetReceivedLabel.Name = "packetReceivedLabel";
            this.packetReceivedLabel.Size = new System.Drawing.Size(124, 20);
            this.packetReceivedLabel.TabIndex = 59;
            // 
            // labelPacketReceived
            // 
            this.labelPacketReceived.AutoSize = true;
            this.labelPacketReceived.Location = new System.Drawing.Point(18, 300);
            this.labelPacketReceived.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPacketReceived.Name = "labelPacketReceived";
            this.labelPacketReceived.Size = new System.Drawing.Size(125, 17);
            this.labelPacketReceived.TabIndex = 58;
            this.labelPacketReceived.Text = "Packets Received:";
            // 
            // packetSentLabel
            // 
            this.packetSentLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.packetSentLabel.Location = new System.Drawing.Point(157, 270);
            this.packetSentLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.packetSentLabel.Name = "packetSentLabel";
            this.packetSentLabel.Size = new System.Drawing.Size(124, 20);
            this.packetSentLabel.TabIndex = 57;
            // 
            // labelPacketSend
            // 
            this.labelPacketSend.AutoSize = true;
            this.labelPacketSend.Location = new System.Drawing.Point(18, 270);
            this.labelPacketSend.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPacketSend.Name = "labelPacketSend";
            this.labelPacketSend.Size = new System.Drawing.Size(99, 17);
            this.labelPacketSend.TabIndex = 56;
            this.labelPacketSend.Text = "Packets Sent :";
            // 
            // reportDataGridView
            // 
            this.reportDataGridView.AllowUserToAddRows = false;
            this.reportDataGridView.AllowUserToDeleteRows = false;
            this.reportDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.reportDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.reportDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nodeIdColumn,
            this.deviceTypeColumn,
            this.statusColumn,
            this.errorsColumn});
            this.reportDataGridView.Location = new System.Drawing.Point(300, 210);
            this.reportDataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.reportDataGridView.Name = "reportDataGridView";
            this.reportDataGridView.RowHeadersVisible = false;
            this.reportDataGridView.RowTemplate.Height = 24;
            this.reportDataGridView.Size = new System.Drawing.Size(561, 181);
            this.reportDataGridView.TabIndex = 62;
            // 
            // nodeIdColumn
            // 
            this.nodeIdColumn.HeaderText = "Node Id";
            this.nodeIdColumn.Name = "nodeIdColumn";
            // 
            // deviceTypeColumn
            // 
            this.deviceTypeColumn.HeaderText = "Device Type";
            this.deviceTypeColumn.Name = "deviceTypeColumn";
            // 
            // statusColumn
            // 
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            // 
            // errorsColumn
            // 
            this.errorsColumn.HeaderText = "Errors";
            this.errorsColumn.Name = "errorsColumn";
            // 
            // runForewerCheckBox
            // 
            this.runForewerCheckBox.AutoSize = true;
            this.runForewerCheckBox.Location = new System.Drawing.Point(4, 40);
            this.runForewerCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.runForewerCheckBox.Name = "runForewerCheckBox";
            this.runForewerCheckBox.Size = new System.Drawing.Size(107, 21);
            this.runForewerCheckBox.TabIndex = 63;
            this.runForewerCheckBox.Text = "Run forewer";
            this.runForewerCheckBox.UseVisualStyleBackColor = true;
            // 
            // stopOnErrorCheckBox
            // 
            this.stopOnErrorCheckBox.AutoSize = true;
            this.stopOnErrorCheckBox.Location = new System.Drawing.Point(21, 210);
            this.stopOnErrorCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.stopOnErrorCheckBox.Name = "stopOnErrorCheckBox";
            this.stopOnErrorCheckBox.Size = new System.Drawing.Size(115, 21);
            this.stopOnErrorCheckBox.TabIndex = 64;
            this.stopOnErrorCheckBox.Text = "Stop on Error";
            this.stopOnErrorCheckBox.UseVisualStyleBackColor = true;
            // 
            // setupPanel
            // 
            this.setupPanel.Controls.Add(this.runForewerCheckBox);
            this.setupPanel.Controls.Add(this.testIterationsLabel);
            this.setupPanel.Controls.Add(this.testIterationsNumericUpDown);
            this.setupPanel.Controls.Add(this.retransmissionCheckBox);
            this.setupPanel.Controls.Add(this.groupBox1);
            this.setupPanel.Controls.Add(this.lowPowerCheckBox);
            this.setupPanel.Controls.Add(this.txControlGroupBox);
            this.setupPanel.Location = new System.Drawing.Point(10, 0);
            this.setupPanel.Name = "setupPanel";
            this.setupPanel.Size = new System.Drawing.Size(854, 210);
            this.setupPanel.TabIndex = 65;
            // 
            // ErttForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 500);
            this.Controls.Add(this.setupPanel);
            this.Controls.Add(this.stopOnErrorCheckBox);
            this.Controls.Add(this.reportDataGridView);
            this.Controls.Add(this.uartErrorsLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.packetReceivedLabel);
            this.Controls.Add(this.labelPacketReceived);
            this.Controls.Add(this.packetSentLabel);
            this.Controls.Add(this.labelPacketSend);
            this.Controls.Add(this.startButton);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(626, 545);
            this.Name = "ErttForm";
            this.TabText = "ERTT";
            this.Text = "ERTT";
            ((System.ComponentModel.ISupportInitialize)(this.testIterationsNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.txControlGroupBox.ResumeLayout(false);
            this.txControlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLengthNumericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportDataGridView)).EndInit();
            this.setupPanel.ResumeLayout(false);
            this.setupPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label testIterationsLabel;
        private System.Windows.Forms.NumericUpDown testIterationsNumericUpDown;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton basicSetVal0255RadioButton;
        private System.Windows.Forms.RadioButton basicSetVal255RadioButton;
        private System.Windows.Forms.RadioButton basicSetVal0RadioButton;
        private System.Windows.Forms.CheckBox lowPowerCheckBox;
        private System.Windows.Forms.GroupBox txControlGroupBox;
        private System.Windows.Forms.CheckBox retransmissionCheckBox;
        private System.Windows.Forms.NumericUpDown pLengthNumericUpDown2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown txDelayNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox txControlledByModuleCheckBox;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Label uartErrorsLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label packetReceivedLabel;
        private System.Windows.Forms.Label labelPacketReceived;
        private System.Windows.Forms.Label packetSentLabel;
        private System.Windows.Forms.Label labelPacketSend;
        private System.Windows.Forms.DataGridView reportDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorsColumn;
        private System.Windows.Forms.CheckBox runForewerCheckBox;
        private System.Windows.Forms.CheckBox stopOnErrorCheckBox;
        private System.Windows.Forms.ComboBox cbTestCmd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel setupPanel;

        internal System.Windows.Forms.NumericUpDown TestIterationsNumericUpDown
        {
            get { return this.testIterationsNumericUpDown; }
        }

        internal System.Windows.Forms.RadioButton BasicSetVal0255RadioButton
        {
            get { return this.basicSetVal0255RadioButton; }
        }

        internal System.Windows.Forms.RadioButton BasicSetVal255RadioButton
        {
            get { return this.basicSetVal255RadioButton; }
        }

        internal System.Windows.Forms.RadioButton BasicSetVal0RadioButton
        {
            get { return this.basicSetVal0RadioButton; }
        }

        internal System.Windows.Forms.CheckBox LowPowerCheckBox
        {
            get { return this.lowPowerCheckBox; }
        }

        internal System.Windows.Forms.CheckBox RetransmissionCheckBox
        {
            get { return this.retransmissionCheckBox; }
        }

        internal System.Windows.Forms.NumericUpDown PLengthNumericUpDown2
        {
            get { return this.pLengthNumericUpDown2; }
        }

        internal System.Windows.Forms.NumericUpDown TxDelayNumericUpDown
        {
            get { return this.txDelayNumericUpDown; }
        }

        internal System.Windows.Forms.CheckBox TxControlledByModuleCheckBox
        {
            get { return this.txControlledByModuleCheckBox; }
        }

        internal System.Windows.Forms.Button StartButton
        {
            get { return this.startButton; }
        }

        internal System.Windows.Forms.Label UartErrorsLabel
        {
            get { return this.uartErrorsLabel; }
        }

        internal System.Windows.Forms.Label PacketReceivedLabel
        {
            get { return this.packetReceivedLabel; }
        }

        internal System.Windows.Forms.Label PacketSentLabel
        {
            get { return this.packetSentLabel; }
        }

        internal System.Windows.Forms.DataGridView ReportDataGridView
        {
            get { return this.reportDataGridView; }
        }

        internal void TxControlGroup(bool value)
        {
            this.txControlGroupBox.Enabled = value;
            if (!txControlledByModuleCheckBox.Enabled)
                txControlledByModuleCheckBox.Checked = false;

            txDelayNumericUpDown.Enabled = txControlledByModuleCheckBox.Checked;
            pLengthNumericUpDown2.Enabled = txControlledByModuleCheckBox.Checked;
            cbTestCmd.Enabled = txControlledByModuleCheckBox.Checked;
        }
        internal System.Windows.Forms.CheckBox RunForewerCheckBox
        {
            get { return this.runForewerCheckBox; }
        }
        public System.Windows.Forms.CheckBox StopOnErrorCheckBox
        {
            get { return this.stopOnErrorCheckBox; }
        }
        public System.Windows.Forms.ComboBox CbTestCmd
        {
            get { return this.cbTestCmd; }
        }
        public System.Windows.Forms.Panel SetupPanel
        {
            get { return this.setupPanel; }
        }
    }
}
