// Stand-in for the grid library's namespace Syncfusion.Windows.Forms.Grid.BaseGrid: 003 imports it but
// uses none of its types; this internal marker only makes the namespace exist.
namespace Syncfusion.Windows.Forms.Grid.BaseGrid
{
	internal static class BaseGridNamespace
	{
	}
}
