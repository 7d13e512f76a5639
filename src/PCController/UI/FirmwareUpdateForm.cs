/*
 * Provides a docked firmware-update view that keeps little logic of its own and hands its controls
 * to other code through read-only properties, which fill and read them. EnableControls shows or
 * hides the version-dependent fields from a version byte and always reveals the update group box.
 * ShowMessage puts text in a label that a one-shot timer clears after the given milliseconds.
 * FlashData parses the hex file named in the file-name text box anew on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.Framework;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	public partial class FirmwareUpdateForm : DockableView
	{
		#region Constructors

		public FirmwareUpdateForm()
		{
			// Double buffering paints the view off-screen before showing it, which reduces flicker
			// while its many fields are redrawn.
			this.DoubleBuffered = true;
			InitializeComponent();
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// The threshold is 3: a version of 2 hides the ten extra fields, while 3 or any higher
		/// value shows them.
		/// </summary>
		public void EnableControls(byte version)
		{
			bool isV3 = version >= 3;
			this.fwUpgradableCheckBox1.Visible = isV3;
			this.fwUpgradableLabel.Visible = isV3;
			this.numOfTargetsLabel.Visible = isV3;
			this.numOfTargetsTextBox.Visible = isV3;
			this.maxFragmentSizeLabel.Visible = isV3;
			this.maxFragmentSizeTextBox.Visible = isV3;
			this.firmwareIdsLabel.Visible = isV3;
			this.firmwareIdsTextBox.Visible = isV3;
			this.fragmentSizeLabel.Visible = isV3;
			this.fragmentSizeNumericUpDown.Visible = isV3;
			// The group box is made visible whatever the version, so only the version 3 fields
			// inside it depend on the argument.
			this.fwUpdateGroupBox.Visible = true;
		}

		public void ShowMessage(string text, int ms)
		{
			// Stopping first restarts the countdown, so a message shown before the previous one
			// expired stays for its own full ms instead of the remainder.
			this.messageTimer.Stop();
			this.messageLabel.Text = text;
			this.messageTimer.Interval = ms;
			this.messageTimer.Start();
		}

		private void MessageTimer_Tick(object sender, EventArgs e)
		{
			// Stopping in the first tick makes the timer fire once per ShowMessage call rather
			// than clearing the label repeatedly.
			this.messageTimer.Stop();
			this.messageLabel.Text = "";
		}

		#endregion //Methods

		#region Properties

		public string FileName
		{
			// Returns the raw text as typed or browsed, with no check that the file exists.
			get { return this.fileNameTextBox.Text; }
		}

		public byte[] FlashData
		{
			// Each access reads and parses the file again, so repeated reads cost a full parse
			// each time and any read error surfaces here; the lines come keyed by short in a
			// SortedList, so they are passed on in ascending key order.
			get
			{
				SortedList<short, List<byte>> lines = HexFileHelper.ReadIntelHexFile(this.FileName, 0xFF);
				return HexFileHelper.GetBytes(lines, 0xFF);
			}
		}

		/// <summary>
		/// The properties from here on return the designer's controls themselves, so callers can
		/// set values, wire events and read input directly.
		/// </summary>
		public Label LabelInfo
		{
			get { return this.labelInfo; }
		}

		public GroupBox CurrentFwGroupBox1
		{
			get { return this.currentFwGroupBox1; }
		}

		public GroupBox FwUpdateGroupBox
		{
			get { return this.fwUpdateGroupBox; }
		}

		public TextBox ManufacturerIdTextBox
		{
			get { return this.manufacturerIdTextBox; }
		}

		public TextBox FirmawareIdTextBox
		{
			get { return this.firmawareIdTextBox; }
		}

		public TextBox ChecksumTextBox
		{
			get { return this.checksumTextBox; }
		}

		public CheckBox FwUpgradableCheckBox1
		{
			get { return this.fwUpgradableCheckBox1; }
		}

		public Label FwUpgradableLabel
		{
			get { return this.fwUpgradableLabel; }
		}

		public TextBox NumOfTargetsTextBox
		{
			get { return this.numOfTargetsTextBox; }
		}

		public TextBox MaxFragmentSizeTextBox
		{
			get { return this.maxFragmentSizeTextBox; }
		}

		public TextBox FirmwareIdsTextBox
		{
			get { return this.firmwareIdsTextBox; }
		}

		public ListBox FirmwareTargetsListBox
		{
			get { return this.firmwareTargetsListBox; }
		}

		public NumericUpDown FragmentSizeNumericUpDown
		{
			get { return this.fragmentSizeNumericUpDown; }
		}

		public TextBox FileNameTextBox
		{
			get { return this.fileNameTextBox; }
		}

		public TextBox FirmwareIdUpdateTextBox
		{
			get { return this.firmwareIdUpdateTextBox; }
		}

		public TextBox ChecksumUpdateTextBox
		{
			get { return this.checksumUpdateTextBox; }
		}

		public ProgressBar FwuProgressBar
		{
			get { return this.fwuProgressBar; }
		}

		public Button UpdateButton
		{
			get { return this.updateButton; }
		}

		public Button FwuCancelButton
		{
			get { return this.fwuCancelButton; }
		}

		public Timer UpdateTimer
		{
			get { return this.updateTimer; }
		}

		public CheckBox ChkSecurity
		{
			get { return this.chkSecurity; }
		}

		public Button GetButton
		{
			get { return this.getButton; }
		}

		public Button BrowseButton
		{
			get { return this.browseButton; }
		}

		public Button AddNodeButton
		{
			get { return this.addNodeButton; }
		}

		#endregion //Properties
	}
}
