/*
 * The HTML table layout the grid renders with (CSS table-layout).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies the layout of the rendered HTML table.
	/// </summary>
	public enum TableLayoutMode
	{
		/// <summary>Column widths follow the content (table-layout: auto).</summary>
		Auto,
		/// <summary>Column widths follow the given widths (table-layout: fixed).</summary>
		Fixed
	}
}
