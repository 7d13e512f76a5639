/*
 * Wires a route setup form and the document model to the handlers held in the action collection's
 * route-form actions, and unwires them again. Bind and Drop mirror each other handler for handler,
 * so a view that is bound once and later dropped ends up with none of these subscriptions.
 */
using System;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.Classes;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
    public class SetupRouteFormDispatcher : IViewDispatcher
    {
        #region IViewDispatcher Members

        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            // The cast throws InvalidCastException when the view is any other type, so this
            // dispatcher can only be paired with route setup forms.
            SetupRouteForm form = (SetupRouteForm)view;

            form.Load += new EventHandler(actions.SetupRouteFormActions.OnFormLoad);
            form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(actions.SetupRouteFormActions.OnFormClosing);
            
            form.vcAssignToolStripButton.Click += new EventHandler(actions.SetupRouteFormActions.OnAssignButtonClick);
            form.vcDeleteToolStripButton.Click += new EventHandler(actions.SetupRouteFormActions.OnDeleteButtonClick);

            documentModel.DocumentModelStateChanged += new EventHandler<EventArgs>(actions.SetupRouteFormActions.OnDocumentModelStateChanged);
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            SetupRouteForm form = (SetupRouteForm)view;

            // Delegate removal matches on target and method, so these newly built delegates detach
            // the ones added in Bind. Each Drop removes one subscription per event, so a view that
            // was bound twice needs two drops.
            form.Load -= new EventHandler(actions.SetupRouteFormActions.OnFormLoad);
            form.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(actions.SetupRouteFormActions.OnFormClosing);

            form.vcAssignToolStripButton.Click -= new EventHandler(actions.SetupRouteFormActions.OnAssignButtonClick);
            form.vcDeleteToolStripButton.Click -= new EventHandler(actions.SetupRouteFormActions.OnDeleteButtonClick);

            documentModel.DocumentModelStateChanged -= new EventHandler<EventArgs>(actions.SetupRouteFormActions.OnDocumentModelStateChanged);
        }

        #endregion
    }
}
