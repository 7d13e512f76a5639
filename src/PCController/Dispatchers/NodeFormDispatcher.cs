/*
 * Wires a NodeForm's toolbar, menu and grid events, together with document model events, to the
 * handlers in NodeFormActions, and Drop removes them all again. Both node views are given the
 * document model's BindingContext, so they share the same currency managers for the same data
 * sources. Node status events come from documentModel.Controller, which can be replaced at run
 * time. A stored delegate therefore subscribes to the current controller each time
 * ControllerChanged is raised, and it also runs once during Bind. Drop detaches that delegate and
 * unsubscribes whichever controller is current at that moment.
 */
using System;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
	public class NodeFormDispatcher : IViewDispatcher
	{
		/// <summary>
		/// Holds the anonymous handler so Drop can pass the same instance to ControllerChanged; an
		/// anonymous method that was not kept could not be removed. A second Bind on the same
		/// dispatcher overwrites it.
		/// </summary>
		private EventHandler mSubscribeNodeStatus;

		public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			NodeForm form = (NodeForm)view;

			// Sharing one BindingContext keeps the list and the tree on the same position and
			// selection for any data source they have in common.
			form.vcNodesListView.BindingContext = documentModel.BindingContext;
			form.vcNodeInfoTreeView.BindingContext = documentModel.BindingContext;

			form.Load += actions.NodeFormActions.OnFormLoad;
			form.FormClosing += actions.NodeFormActions.OnFormClosing;
			form.vcAddNodeToolStripButton.Click += actions.NodeFormActions.OnAddNodeClick;
			form.vcAddNodeNetworkWideToolStripButton.Click += actions.NodeFormActions.OnNetworkWideInclusionClick;
			form.vcRemoveNodeToolStripButton.Click += actions.NodeFormActions.OnRemoveNodeClick;
			form.vcNodeInfoToolStripButton.Click += actions.NodeFormActions.OnNodeInfoClick;
			form.vcSetOnToolStripButton.Click += actions.NodeFormActions.OnSetOnClick;
			form.vcSetOffToolStripButton.Click += actions.NodeFormActions.OnSetOffClick;
			form.vcSetAllOnToolStripButton.Click += actions.NodeFormActions.OnSetAllOnClick;
			form.vcSetAllOffToolStripButton.Click += actions.NodeFormActions.OnSetAllOffClick;
			form.vcIsFailedNodeToolStripButton.Click += actions.NodeFormActions.OnIsFailedNodeClick;
			form.vcRemoveFailedNodeToolStripButton.Click += actions.NodeFormActions.OnRemoveFailedNodeClick;
			form.vcReplaceFailedNodeToolStripButton.Click += actions.NodeFormActions.OnReplaceFailedNodeClick;
			form.vcRequestNodeNeighborUpdateToolStripButton.Click += actions.NodeFormActions.OnRequestNodeNeighborUpdateClick;
			form.vcSetWakeUpIntervalToolStripButton.Click += actions.NodeFormActions.OnSetWakeUpIntervalClick;
			form.vcBasicToggleToolStripButton.Click += actions.NodeFormActions.OnBasicToggleToolStripButtonClick;
			form.vcSetSucToolStripMenuItem.Click += actions.NodeFormActions.OnSetSucToolStripMenuItemClick;
			form.vcSetSisToolStripMenuItem.Click += actions.NodeFormActions.OnSetSisToolStripMenuItemClick;
			form.vcNopToolStripButton.Click += actions.NodeFormActions.OnNopToolStripButtonClick;
			form.vcNodesListView.CellContentClick += actions.NodeFormActions.CellContentClick;

			// The state change handler is attached to the model itself, so it does not depend on
			// which controller is current.
			documentModel.DocumentModelStateChanged += actions.NodeFormActions.OnDocumentModelStateChanged;
			// The closure captures documentModel and actions. It ignores its sender and arguments,
			// so it can be called directly as well as from the event.
			mSubscribeNodeStatus = delegate
			{
				// A null controller is skipped, so ControllerChanged to null subscribes nothing.
				if (documentModel.Controller != null)
				{
					// Removing before adding leaves at most one subscription on a given
					// controller. For example, the direct call in Bind followed by
					// ControllerChanged for the same controller still yields one handler, not two.
					documentModel.Controller.NodeStatusChanged -= actions.NodeFormActions.OnControllerNodeStatusChanged;
					documentModel.Controller.NodeStatusChanged += actions.NodeFormActions.OnControllerNodeStatusChanged;
				}
			};
			documentModel.ControllerChanged += mSubscribeNodeStatus;
			// Called once now so that a controller already set at bind time is subscribed without
			// waiting for ControllerChanged.
			mSubscribeNodeStatus(documentModel, EventArgs.Empty);
		}

		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
			NodeForm form = (NodeForm)view;

			form.Load -= actions.NodeFormActions.OnFormLoad;
			form.FormClosing -= actions.NodeFormActions.OnFormClosing;
			form.vcAddNodeToolStripButton.Click -= actions.NodeFormActions.OnAddNodeClick;
			form.vcAddNodeNetworkWideToolStripButton.Click -= actions.NodeFormActions.OnNetworkWideInclusionClick;
			form.vcRemoveNodeToolStripButton.Click -= actions.NodeFormActions.OnRemoveNodeClick;
			form.vcNodeInfoToolStripButton.Click -= actions.NodeFormActions.OnNodeInfoClick;
			form.vcSetOnToolStripButton.Click -= actions.NodeFormActions.OnSetOnClick;
			form.vcSetOffToolStripButton.Click -= actions.NodeFormActions.OnSetOffClick;
			form.vcSetAllOnToolStripButton.Click -= actions.NodeFormActions.OnSetAllOnClick;
			form.vcSetAllOffToolStripButton.Click -= actions.NodeFormActions.OnSetAllOffClick;
			form.vcIsFailedNodeToolStripButton.Click -= actions.NodeFormActions.OnIsFailedNodeClick;
			form.vcRemoveFailedNodeToolStripButton.Click -= actions.NodeFormActions.OnRemoveFailedNodeClick;
			form.vcReplaceFailedNodeToolStripButton.Click -= actions.NodeFormActions.OnReplaceFailedNodeClick;
			form.vcRequestNodeNeighborUpdateToolStripButton.Click -= actions.NodeFormActions.OnRequestNodeNeighborUpdateClick;
			form.vcSetWakeUpIntervalToolStripButton.Click -= actions.NodeFormActions.OnSetWakeUpIntervalClick;
			form.vcBasicToggleToolStripButton.Click -= actions.NodeFormActions.OnBasicToggleToolStripButtonClick;
			form.vcSetSucToolStripMenuItem.Click -= actions.NodeFormActions.OnSetSucToolStripMenuItemClick;
			form.vcSetSisToolStripMenuItem.Click -= actions.NodeFormActions.OnSetSisToolStripMenuItemClick;
			form.vcNopToolStripButton.Click -= actions.NodeFormActions.OnNopToolStripButtonClick;
			form.vcNodesListView.CellContentClick -= actions.NodeFormActions.CellContentClick;

			documentModel.DocumentModelStateChanged -= actions.NodeFormActions.OnDocumentModelStateChanged;
			// This needs the exact instance stored by Bind; a new anonymous delegate would not
			// match.
			documentModel.ControllerChanged -= mSubscribeNodeStatus;
			// Only the controller current at Drop time is unsubscribed, and nothing happens if
			// there is no controller.
			if (documentModel.Controller != null)
				documentModel.Controller.NodeStatusChanged -= actions.NodeFormActions.OnControllerNodeStatusChanged;
		}
	}
}
