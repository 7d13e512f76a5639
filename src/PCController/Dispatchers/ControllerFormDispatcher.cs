/*
 * Wires a ControllerForm to the handlers in ActionCollection.ControllerFormActions and to the
 * document model's state-change event, and Drop undoes exactly that wiring. Bind and Drop form a
 * pair: each subscription in Bind has a matching removal in Drop. Removal works with freshly built
 * delegates because delegates compare equal when target and method match, and the actions property
 * hands back the same cached handler object both times.
 */
using System;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.UI;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Dispatchers
{
    /// <summary>
    /// Dispatcher for ControllerForm
    /// </summary>
    public class ControllerFormDispatcher : IViewDispatcher
    {
        #region Init and clear dispatcher events

        /// <summary>
        /// The view has to be a ControllerForm. Any other IView makes this cast throw
        /// InvalidCastException before anything is subscribed.
        /// </summary>
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            ControllerForm controllerForm = (ControllerForm)view;

            #region Bind the dispatcher to the view actions
            
            // Calling Bind twice without Drop in between attaches each handler twice, so every
            // event would run it twice.
            controllerForm.Load += new System.EventHandler(actions.ControllerFormActions.OnFormLoad);
            controllerForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(actions.ControllerFormActions.OnFormClosing);

            controllerForm.vcResetToolStripButton.Click += new System.EventHandler(actions.ControllerFormActions.OnResetControllerClick);
            controllerForm.vcStartLearnModeToolStripButton.Click += new System.EventHandler(actions.ControllerFormActions.OnStartLearnModeClick);
            controllerForm.vcRequestUpdateToolStripButton.Click += new System.EventHandler(actions.ControllerFormActions.OnRequestNetworkUpdateClick);
            controllerForm.vcCreateNewPrimaryToolStripButton.Click += new System.EventHandler(actions.ControllerFormActions.OnCreateNewPrimaryClick);
            controllerForm.vcShiftToolStripButton.Click += new System.EventHandler(actions.ControllerFormActions.OnShiftControllerClick);
            // These buttons live inside the embedded controllerViewControl rather than on the
            // form's toolbar.
            controllerForm.controllerViewControl.vcBtnLoadCClassesFromDeviceMemory.Click += new System.EventHandler(actions.ControllerFormActions.OnLoadCClassesFromDeviceMemory);
            controllerForm.controllerViewControl.vcBtnSaveCClassesToDeviceMemory.Click += new System.EventHandler(actions.ControllerFormActions.OnSaveCClassesToDeviceMemory);
            controllerForm.controllerViewControl.vcSucRadioButton.Click += new System.EventHandler(actions.ControllerFormActions.OnSUCNetworkRoleOptionClick);
            controllerForm.controllerViewControl.vcSisRadioButton.Click += new System.EventHandler(actions.ControllerFormActions.OnSISNetworkRoleOptionClick);
            controllerForm.controllerViewControl.vcNoneRadioButton.Click += new System.EventHandler(actions.ControllerFormActions.OnNoneNetworkRoleOptionClick);
            controllerForm.vcCmdAssign.Click += new System.EventHandler(actions.ControllerFormActions.OnAssignNetworkRoleOptionClick);
            #endregion

            #region Bind the dispatcher to the DocumentModel events

            // The document model holds a reference to the handler through this event until Drop
            // removes it.
            documentModel.DocumentModelStateChanged += new EventHandler<EventArgs>(actions.ControllerFormActions.OnDocumentModelStateChanged);

            #endregion
        }

        /// <summary>
        /// Mirrors Bind line for line. A handler added to Bind needs its removal here too, or it
        /// stays attached after the view is dropped.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            ControllerForm controllerForm = (ControllerForm)view;

            controllerForm.Load -= new System.EventHandler(actions.ControllerFormActions.OnFormLoad);
            controllerForm.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(actions.ControllerFormActions.OnFormClosing);

            controllerForm.vcResetToolStripButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnResetControllerClick);
            controllerForm.vcStartLearnModeToolStripButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnStartLearnModeClick);
            controllerForm.vcRequestUpdateToolStripButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnRequestNetworkUpdateClick);
            controllerForm.vcCreateNewPrimaryToolStripButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnCreateNewPrimaryClick);
            controllerForm.vcShiftToolStripButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnShiftControllerClick);
            controllerForm.controllerViewControl.vcBtnLoadCClassesFromDeviceMemory.Click -= new System.EventHandler(actions.ControllerFormActions.OnLoadCClassesFromDeviceMemory);
            controllerForm.controllerViewControl.vcBtnSaveCClassesToDeviceMemory.Click -= new System.EventHandler(actions.ControllerFormActions.OnSaveCClassesToDeviceMemory);
            controllerForm.controllerViewControl.vcSucRadioButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnSUCNetworkRoleOptionClick);
            controllerForm.controllerViewControl.vcSisRadioButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnSISNetworkRoleOptionClick);
            controllerForm.controllerViewControl.vcNoneRadioButton.Click -= new System.EventHandler(actions.ControllerFormActions.OnNoneNetworkRoleOptionClick);
            controllerForm.vcCmdAssign.Click -= new System.EventHandler(actions.ControllerFormActions.OnAssignNetworkRoleOptionClick);

            documentModel.DocumentModelStateChanged -= new System.EventHandler<EventArgs>(actions.ControllerFormActions.OnDocumentModelStateChanged);
        }

        #endregion
    }
}
