/*
 * Builds a window that shows queued actions in a tree, which callers fill through TreeViewActions.
 */
using System;
using System.Windows.Forms;

namespace Pridevex.PCController.UI
{
	public partial class QueueActionsForm : Form
	{
		#region Constructors

		public QueueActionsForm()
		{
			InitializeComponent();
		}

		#endregion //Constructors

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Expanding after base.OnShown opens every node added before the window appeared.
			this.treeViewActions.ExpandAll();
		}

		#region Properties

		public TreeView TreeViewActions
		{
			get { return this.treeViewActions; }
		}

		#endregion //Properties
	}
}
