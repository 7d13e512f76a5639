/*
 * View dispatcher for the queue actions form whose Bind and Drop do nothing. Attaching or
 * detaching that view therefore wires up no actions and no model data.
 */
using Pridevex.PCController.Classes;
using Pridevex.PCController.Actions;
using Pridevex.PCController.Interfaces;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Dispatchers
{
    public class QueueActionsFormDispatcher : IViewDispatcher
    {
        public QueueActionsFormDispatcher()
        {
        }

        #region Methods
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
		{
		}

		public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
		{
		}
		#endregion //Methods
	}
}
