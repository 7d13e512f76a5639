// Stand-in for DockPanel Suite (WeifenLuo.WinFormsUI.Docking), which no registry here serves: a content a DockPanel can host,
// and the callback that turns a saved persist string back into a content.
namespace WeifenLuo.WinFormsUI.Docking
{
	public interface IDockContent
	{
		void Show(DockPanel dockPanel, DockState dockState);
	}

	public delegate IDockContent DeserializeDockContent(string persistString);
}
