using System.Windows.Forms;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// Log view: the messages of the LogManager.
	/// </summary>
	public partial class LogForm : DockableView
	{
		#region Constructors

		public LogForm()
		{
			InitializeComponent();
		}

		#endregion //Constructors

		#region View accessors

		public ListBox vcLogListBox
		{
			get { return this.logListBox; }
		}

		#endregion //View accessors
	}
}
