/*
 * Contracts for views that expose a hosting Form; IView also exposes a settable DockStyle.
 */
using System.Windows.Forms;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.Interfaces
{
    public interface IView
    {
        Form ViewContainer{ get; }
        DockStyle DockStyle { get; set;}
    }

    public interface IDockingView
    {
        Form ViewContainer { get; }
    }
}
