/*
 * Whether the rendered table's cell borders are collapsed (CSS border-collapse).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies the border model of the rendered HTML table.
	/// </summary>
	public enum BorderCollapse
	{
		/// <summary>Adjacent cells share one border (border-collapse: collapse).</summary>
		Collapse,
		/// <summary>Each cell has its own border (border-collapse: separate).</summary>
		Separate
	}
}
