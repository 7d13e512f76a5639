/*
 * Builds a small progress window that shows a message and, only when isCancelable is true, a
 * cancel button whose Click the caller handles.
 */
using System.Windows.Forms;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// Small modal window shown while ControllerManager.DoAction runs an action.
	/// </summary>
	public partial class ProgressForm : Form
	{
		#region Constructors

		public ProgressForm(string message, bool isCancelable)
		{
			InitializeComponent();
			this.messageLabel.Text = message;
			this.cancelButton.Visible = isCancelable;
			// Disabling the button on its first click blocks repeated cancel requests while the
			// action winds down.
			this.cancelButton.Click += delegate { this.cancelButton.Enabled = false; };
		}

		#endregion //Constructors

		#region View accessors

		public Button vcCancelButton
		{
			get { return this.cancelButton; }
		}

		#endregion //View accessors
	}
}
