/*
 * Exposes the Associations view's grid, group tree, create and remove buttons and assign check box
 * as public vc-properties so that code outside the form can wire and read them. The grid and the
 * tree belong to the embedded AssociationGridViewControl.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// The Associations view: the groups of the associative devices and their members.
	/// </summary>
	public partial class AssociationsForm : DockableView
	{
		#region Constructors

		public AssociationsForm()
		{
			this.DoubleBuffered = true;
			InitializeComponent();
		}

		#endregion //Constructors

		#region View Controls

		public DataGridView vcSourceListView
		{
			get { return this.associationGridViewControl.nodesGridView; }
		}

		public TreeView2D vcGroupsTreeView
		{
			get { return this.associationGridViewControl.groupTreeView; }
		}

		public ToolStripButton vcCreateToolStripButton
		{
			get { return this.createToolStripButton; }
		}

		public ToolStripButton vcRemoveToolStripButton
		{
			get { return this.removeToolStripButton; }
		}

		public CheckBox vcAssignCheckBox
		{
			get { return this.assignCheckBox; }
		}

		#endregion
	}
}
