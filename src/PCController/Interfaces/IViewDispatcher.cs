/*
 * Contract with two methods, Bind and Drop, that each take a view, an action collection and a
 * document model.
 */
using Pridevex.PCController.Classes;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Interfaces
{
    public interface IViewDispatcher
    {
        void Bind(IView view, ActionCollection actions, DocumentModel documentModel);

        void Drop(IView view, ActionCollection actions, DocumentModel documentModel);
    }
}
