/*
 * Where a button bar is placed relative to the grid's table.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies whether a <see cref="ButtonBar"/> is shown above or below the grid.
	/// </summary>
	public enum RelativePosition
	{
		/// <summary>Above the grid.</summary>
		AboveGrid,
		/// <summary>Below the grid.</summary>
		BelowGrid
	}
}
