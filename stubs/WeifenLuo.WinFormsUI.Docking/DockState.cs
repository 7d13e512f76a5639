// Stand-in for DockPanel Suite (WeifenLuo.WinFormsUI.Docking), which no registry here serves: where a content is docked.
namespace WeifenLuo.WinFormsUI.Docking
{
	public enum DockState
	{
		Unknown,
		Document,
		DockTop,
		DockLeft,
		DockBottom,
		DockRight,
		Hidden
	}
}
