/*
 * A list control whose rows come from a data source; GridListControlChild shows it through a
 * GridListControlModel (GridTableListControlChild/Model read the grouping table behind the source).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A list control bound to a data source.
	/// </summary>
	public class GridListControl
	{
		private object dataSource;

		/// <summary>The list the control shows.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}
	}
}
