/*
 * Connects a CommandClassForm's control events and the document model's state-change event to
 * handlers on actions.CommandClassFormActions, and removes the same subscriptions again. Bind and
 * Drop mirror each other pair by pair, so a handler added to one must be added to the other or it
 * stays attached after Drop.
 */
using System;
using Pridevex.PCController.Actions;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;

namespace Pridevex.PCController.Dispatchers
{
    /// <summary>
    /// Dispatcher used for CommandClassForm views only; both methods cast the view and throw
    /// InvalidCastException for any other IView.
    /// </summary>
    public class CommandClassFormDispatcher : IViewDispatcher
    {
        #region IDispatcher Members

        /// <summary>
        /// Each call adds one more subscription per event, so binding a form twice without Drop
        /// makes every handler run twice.
        /// </summary>
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            CommandClassForm commandClassForm = (CommandClassForm)view;

            commandClassForm.Load += new EventHandler(actions.CommandClassFormActions.OnFormLoad);
            commandClassForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(actions.CommandClassFormActions.OnFormClosing);
            commandClassForm.vcCommandClassesComboBox.DropDown += new EventHandler(actions.CommandClassFormActions.OnCommandClassesComboBox_DropDown);
            commandClassForm.vcCommandClassesComboBox.SelectedIndexChanged += new EventHandler(actions.CommandClassFormActions.OnCommandClassesSelectedIndexChanged);
            commandClassForm.vcCommandNameComboBox.SelectedIndexChanged += new EventHandler(actions.CommandClassFormActions.OnCommandSelectedIndexChanged);
            commandClassForm.vcSendModeComboBox.SelectedIndexChanged += new EventHandler(actions.CommandClassFormActions.OnSendModeSelectedIndexChanged);
            commandClassForm.vcSendButton.Click += new EventHandler(actions.CommandClassFormActions.OnCommandSendClick);
            commandClassForm.vcSendMetaButton.Click += new EventHandler(actions.CommandClassFormActions.OnCommandSendMetaClick);
            commandClassForm.vcSendCRC16Button.Click += new EventHandler(actions.CommandClassFormActions.OnCommandSendCRC16Click);
            commandClassForm.vcReloadXmlButton.Click += new EventHandler(actions.CommandClassFormActions.OnCommandReloadXmlClick);

            // This subscription sits on the model rather than on the form, so it outlives the form
            // unless Drop runs.
            documentModel.DocumentModelStateChanged += new EventHandler<EventArgs>(actions.CommandClassFormActions.OnDocumentModelStateChanged);
        }

        /// <summary>
        /// Removing with freshly created delegates works because delegate equality compares target
        /// and method, so these match the instances added in Bind.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            CommandClassForm commandClassForm = (CommandClassForm)view;

            commandClassForm.Load -= new EventHandler(actions.CommandClassFormActions.OnFormLoad);
            commandClassForm.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(actions.CommandClassFormActions.OnFormClosing);
            commandClassForm.vcCommandClassesComboBox.DropDown -= new EventHandler(actions.CommandClassFormActions.OnCommandClassesComboBox_DropDown);
            commandClassForm.vcCommandClassesComboBox.SelectedIndexChanged -= new EventHandler(actions.CommandClassFormActions.OnCommandClassesSelectedIndexChanged);
            commandClassForm.vcCommandNameComboBox.SelectedIndexChanged -= new EventHandler(actions.CommandClassFormActions.OnCommandSelectedIndexChanged);
            commandClassForm.vcSendModeComboBox.SelectedIndexChanged -= new EventHandler(actions.CommandClassFormActions.OnSendModeSelectedIndexChanged);
            commandClassForm.vcSendButton.Click -= new EventHandler(actions.CommandClassFormActions.OnCommandSendClick);
            commandClassForm.vcSendMetaButton.Click -= new EventHandler(actions.CommandClassFormActions.OnCommandSendMetaClick);
            commandClassForm.vcSendCRC16Button.Click -= new EventHandler(actions.CommandClassFormActions.OnCommandSendCRC16Click);
            commandClassForm.vcReloadXmlButton.Click -= new EventHandler(actions.CommandClassFormActions.OnCommandReloadXmlClick);

            documentModel.DocumentModelStateChanged -= new EventHandler<EventArgs>(actions.CommandClassFormActions.OnDocumentModelStateChanged);
        }

        #endregion
    }
}
