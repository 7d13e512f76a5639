/*
 * Connects an AssociationsForm to the shared AssociationsFormActions and DocumentModel. Bind
 * attaches form, toolbar, tree and grid event handlers plus the model's state-changed event, and
 * Drop detaches exactly the same set. The two lists must stay in step, or handlers will fire twice
 * or keep running after the form is dropped. Passing a view that is not an AssociationsForm throws
 * InvalidCastException at the cast.
 */
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Devices;
using Pridevex.PCController.Controls;

namespace Pridevex.PCController.Dispatchers
{
    public class AssociationsFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            AssociationsForm form = (AssociationsForm)view;

            // Both controls use the document model's BindingContext, so they share its currency
            // managers with other views bound to the same data.
            form.vcSourceListView.BindingContext = documentModel.BindingContext;
            form.vcGroupsTreeView.BindingContext = documentModel.BindingContext;
            form.Load += actions.AssociationsFormActions.OnFormLoad;
            form.FormClosing += actions.AssociationsFormActions.OnFormClosing;
            form.vcCreateToolStripButton.Click += actions.AssociationsFormActions.OnCreateToolStripButtonClick;
            form.vcRemoveToolStripButton.Click += actions.AssociationsFormActions.OnRemoveToolStripButtonClick;
            form.associationGridViewControl.groupTreeView.SelectedChanged += actions.AssociationsFormActions.groupTreeView_AfterSelect;
            form.associationGridViewControl.nodesGridView.KeyUp += actions.AssociationsFormActions.nodesGridView_KeyUp;
            form.associationGridViewControl.nodesGridView.CellContentClick += actions.AssociationsFormActions.nodesGridView_CellContentClick;

            // Subscribing the model event lets the form's state refresh when the document model
            // changes; Drop removes it so the model stops calling the handler.
            documentModel.DocumentModelStateChanged += actions.AssociationsFormActions.OnDocumentModelStateChanged;
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            AssociationsForm form = (AssociationsForm)view;

            form.Load -= actions.AssociationsFormActions.OnFormLoad;
            form.FormClosing -= actions.AssociationsFormActions.OnFormClosing;
            form.vcCreateToolStripButton.Click -= actions.AssociationsFormActions.OnCreateToolStripButtonClick;
            form.vcRemoveToolStripButton.Click -= actions.AssociationsFormActions.OnRemoveToolStripButtonClick;
            form.associationGridViewControl.groupTreeView.SelectedChanged -= actions.AssociationsFormActions.groupTreeView_AfterSelect;
            form.associationGridViewControl.nodesGridView.KeyUp -= actions.AssociationsFormActions.nodesGridView_KeyUp;
            form.associationGridViewControl.nodesGridView.CellContentClick -= actions.AssociationsFormActions.nodesGridView_CellContentClick;

            documentModel.DocumentModelStateChanged -= actions.AssociationsFormActions.OnDocumentModelStateChanged;
        }
    }
}
