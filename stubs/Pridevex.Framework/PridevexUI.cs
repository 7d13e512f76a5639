// Stand-in for the maker's UI library (Pridevex.UI), which cannot be had here: callers only import its namespace.
namespace Pridevex.UI
{
	internal static class PridevexUI
	{
	}
}
