/*
 * Builds the Node view, which holds a single nested nodeGridViewControl that contains all of its
 * working controls. Each property hands out one member of that nested control: toolstrip buttons
 * for adding, removing, switching and repairing nodes, a wake-up interval text box with its set
 * button, a SUC/SIS drop-down and its two menu items, the node grid and an info tree. Other code
 * uses these to attach handlers and fill data, so no logic lives in this form.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// The Node view: the nodes of the network and the node operations.
	/// </summary>
	public partial class NodeForm : DockableView
	{
		#region Constructors

		public NodeForm()
		{
			// Double buffering is enabled before the designer builds the controls, reducing
			// flicker when the grid and tree repaint.
			this.DoubleBuffered = true;
			InitializeComponent();
		}

		#endregion //Constructors

		#region View Controls

		/// <summary>
		/// Every getter reads the nested control's field at call time and does not cache it, so it
		/// always returns the control currently held there.
		/// </summary>
		public ToolStrip vcToolStripMain
		{
			get
			{
				return this.nodeGridViewControl.toolStripMain;
			}
		}

		public ToolStripButton vcAddNodeToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnAddNode;
			}
		}

		public ToolStripButton vcAddNodeNetworkWideToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnAddNodeNetworkWide;
			}
		}

		public ToolStripButton vcRemoveNodeToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnRemoveNode;
			}
		}

		public ToolStripButton vcNodeInfoToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnNodeInfo;
			}
		}

		public ToolStripButton vcSetOnToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnSetOn;
			}
		}

		public ToolStripButton vcSetOffToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnSetOff;
			}
		}

		public ToolStripButton vcSetAllOnToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnSetAllOn;
			}
		}

		public ToolStripButton vcSetAllOffToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnSetAllOff;
			}
		}

		public ToolStripButton vcIsFailedNodeToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnIsFailedNode;
			}
		}

		public ToolStripButton vcRemoveFailedNodeToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnRemoveFailedNode;
			}
		}

		public ToolStripButton vcReplaceFailedNodeToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnReplaceFailedNode;
			}
		}

		public ToolStripButton vcRequestNodeNeighborUpdateToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnRequestNodeNeighborUpdate;
			}
		}

		/// <summary>
		/// The interval is exposed as a toolstrip text box, so whoever reads it gets raw text and
		/// must parse it before the set button's handler uses it.
		/// </summary>
		public ToolStripTextBox vcWakeUpIntervalToolStripTextBox
		{
			get
			{
				return this.nodeGridViewControl.txtWakeUpInterval;
			}
		}

		public ToolStripButton vcSetWakeUpIntervalToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnSetWakeUpInterval;
			}
		}

		public ToolStripButton vcBasicToggleToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnBasicToggle;
			}
		}

		/// <summary>
		/// Despite the ToolStripButton-style name, this returns a drop-down button whose two menu
		/// items follow below.
		/// </summary>
		public ToolStripDropDownButton vcSetSucSisToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btndSetSUC;
			}
		}

		public ToolStripMenuItem vcSetSucToolStripMenuItem
		{
			get
			{
				return this.nodeGridViewControl.mnuSetSuc;
			}
		}

		public ToolStripMenuItem vcSetSisToolStripMenuItem
		{
			get
			{
				return this.nodeGridViewControl.mnuSetSis;
			}
		}

		public ToolStripButton vcNopToolStripButton
		{
			get
			{
				return this.nodeGridViewControl.btnNop;
			}
		}

		/// <summary>
		/// The property name says list view, but the control returned is the DataGridView that
		/// lists the nodes.
		/// </summary>
		public DataGridView vcNodesListView
		{
			get
			{
				return this.nodeGridViewControl.nodesGridView;
			}
		}

		/// <summary>
		/// A TreeView2D from the framework controls library that holds details for the selected
		/// node.
		/// </summary>
		public TreeView2D vcNodeInfoTreeView
		{
			get
			{
				return this.nodeGridViewControl.nodeInfoTreeView;
			}
		}
		#endregion
	}
}
