/*
 * Attaches and detaches the ErttForm's Load, Start button and TX-controlled checkbox handlers to
 * ErttFormActions. Bind and Drop use the same three handlers, and the document model is not
 * subscribed here.
 */
using Pridevex.PCController.Classes;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.Devices;
using Pridevex.Framework;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.PCController.Dispatchers
{
    public class ErttFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            ErttForm form = (ErttForm)view;

            form.Load += actions.ErttFormActions.OnFormLoad;
            form.StartButton.Click += actions.ErttFormActions.OnStartClick;
            form.TxControlledByModuleCheckBox.CheckedChanged += actions.ErttFormActions.TxControlledByModuleCheckBox_CheckedChanged;
        }

        /// <summary>
        /// Must remove exactly the handlers Bind added, or they would run twice after a rebind.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            ErttForm form = (ErttForm)view;

            form.Load -= actions.ErttFormActions.OnFormLoad;
            form.StartButton.Click -= actions.ErttFormActions.OnStartClick;
            form.TxControlledByModuleCheckBox.CheckedChanged -= actions.ErttFormActions.TxControlledByModuleCheckBox_CheckedChanged;
        }
    }
}
