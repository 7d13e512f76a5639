/*
 * Exposes the Command Class view's combo boxes, parameter grid, send mode controls and buttons as
 * public vc-properties for outside code to wire up; the form itself attaches no handlers here.
 */
using System.Windows.Forms;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// The Command Class view: builds a command from the XML definitions and sends it to the selected node.
	/// </summary>
	public partial class CommandClassForm : DockableView
	{
		#region Constructors

		public CommandClassForm()
		{
			this.DoubleBuffered = true;
			InitializeComponent();
		}

		#endregion //Constructors

		#region View Controls

		public ComboBox vcCommandClassesComboBox
		{
			get { return this.commandClassesComboBox; }
		}

		public ComboBox vcCommandNameComboBox
		{
			get { return this.commandNameComboBox; }
		}

		public PropertyGrid vcParametersGrid
		{
			get { return this.parametersGrid; }
		}

		public ComboBox vcSendModeComboBox
		{
			get { return this.sendModeComboBox; }
		}

		public Label vcSendModeLabel
		{
			get { return this.sendModeLabel; }
		}

		public Button vcSendButton
		{
			get { return this.sendButton; }
		}

		/// <summary>
		/// The plain, meta and CRC16 send buttons are separate controls, and each one has to be
		/// wired on its own.
		/// </summary>
		public Button vcSendMetaButton
		{
			get { return this.sendMetaButton; }
		}

		public Button vcSendCRC16Button
		{
			get { return this.sendCRC16Button; }
		}

		public Button vcReloadXmlButton
		{
			get { return this.reloadXmlButton; }
		}

		#endregion
	}
}
