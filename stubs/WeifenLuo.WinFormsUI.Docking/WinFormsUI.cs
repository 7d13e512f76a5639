// Stand-in for DockPanel Suite (WeifenLuo.WinFormsUI), which no registry here serves: its outer namespace, which callers import.
namespace WeifenLuo.WinFormsUI
{
	internal static class DockPanelSuite
	{
	}
}
