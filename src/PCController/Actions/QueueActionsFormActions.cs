/*
 * Adds no members beyond passing the ControllerManager to BaseAction.
 */
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;

namespace Pridevex.PCController.Actions
{
	public class QueueActionsFormActions : BaseAction
	{
		public QueueActionsFormActions(ControllerManager controller)
			: base(controller)
		{
		}
	}
}
