/*
 * Builds a docked topology view that exposes a map canvas, a refresh button and a property grid of
 * node-type colors with save and default buttons; other code wires their actions.
 */
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controls;

namespace Pridevex.PCController.UI
{
	public partial class RoutingTableForm : DockableView
	{
		#region Constructors

		public RoutingTableForm()
		{
			// Double buffering reduces flicker while the topology canvas repaints.
			this.DoubleBuffered = true;
			InitializeComponent();
		}

		#endregion //Constructors

		#region Properties

		public ToolStripButton vcRefreshToolStripButton
		{
			get { return this.refreshToolStripButton; }
		}

		public TopologyMapCanvas vcTopologyMapCanvas
		{
			get { return this.topologyMapCanvas; }
		}

		public PropertyGrid vcNodeTypeColorsPropertyGrid
		{
			get { return this.nodeTypeColorsPropertyGrid; }
		}

		public Button vcSaveColorsButton
		{
			get { return this.saveColorsButton; }
		}

		public Button vcDefaultColorsButton
		{
			get { return this.defaultColorsButton; }
		}

		#endregion //Properties
	}
}
