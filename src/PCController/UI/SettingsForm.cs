using System;
using System.Windows.Forms;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// File > Settings: pick the controller's serial port or socket URI.
	/// </summary>
	public partial class SettingsForm : Form
	{
		#region Events

		public event EventHandler OnDetectInterface;
		public event EventHandler OnLoadInterfaces;

		#endregion //Events

		#region Constructors

		public SettingsForm()
		{
			InitializeComponent();
		}

		#endregion //Constructors

		#region View accessors

		public ListBox InterfacesListBox
		{
			get { return this.interfacesListBox; }
		}

		public Label NoCommInterfacesLabel
		{
			get { return this.noCommInterfacesLabel; }
		}

		public TextBox UriTextBox
		{
			get { return this.uriTextBox; }
		}

		public CheckBox CbIsRemoteSerialApi
		{
			get { return this.cbIsRemoteSerialApi; }
		}

		public NumericUpDown DelayToggleBasicGetNumericUpDown
		{
			get { return this.delayToggleBasicGetNumericUpDown; }
		}

		/// <summary>
		/// DeviceID of the selected port, null when no port is selected.
		/// </summary>
		public string SelectedDeviceId
		{
			get
			{
				DeviceWrapper wrapper = this.interfacesListBox.SelectedItem as DeviceWrapper;
				return wrapper != null ? wrapper.DeviceID : null;
			}
		}

		#endregion //View accessors

		#region Event Handlers

		private void SettingsForm_Load(object sender, EventArgs e)
		{
			if (OnLoadInterfaces != null)
				OnLoadInterfaces(this, EventArgs.Empty);
		}

		private void detectButton_Click(object sender, EventArgs e)
		{
			if (OnDetectInterface != null)
				OnDetectInterface(this, EventArgs.Empty);
		}

		private void uriTextBox_TextChanged(object sender, EventArgs e)
		{
			// a typed URI is used only when no port is selected
			if (this.uriTextBox.Focused && this.uriTextBox.Text.Length > 0)
				this.interfacesListBox.ClearSelected();
		}

		#endregion //Event Handlers
	}
}
