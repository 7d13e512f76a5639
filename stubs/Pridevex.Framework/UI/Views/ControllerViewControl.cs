// Stand-in for the maker's framework library (Pridevex.Framework.UI.Views), which cannot be had here: the body of the
// Controller view: a tool strip of controller operations, the controller info tree, the SUC/SIS/None network role
// choice with Assign, and loading/saving command classes from/to device memory.
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Views
{
	public partial class ControllerViewControl : UserControl
	{
		public ControllerViewControl()
		{
			InitializeComponent();
		}
	}
}
