using System.Drawing;
using System.Windows.Forms;

namespace Pridevex.PCController.Controls
{
	/// <summary>
	/// The body of the Associations view: the associative devices and the tree of their groups.
	/// </summary>
	public partial class AssociationGridViewControl : UserControl
	{
		#region Constructors

		public AssociationGridViewControl()
		{
			InitializeComponent();
			Images.Images.Add(NodeGridViewControl.CreateImage(Color.LimeGreen));
			Images.Images.Add(NodeGridViewControl.CreateImage(Color.SteelBlue));
			Images.Images.Add(NodeGridViewControl.CreateImage(Color.DarkOrange));
		}

		#endregion //Constructors
	}
}
