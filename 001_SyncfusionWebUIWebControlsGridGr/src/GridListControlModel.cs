/*
 * The model behind a GridListControlChild: it knows the list control whose data it serves.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Model of a <see cref="GridListControlChild"/>; <see cref="ListControl"/> is set when the
	/// child is created with it.
	/// </summary>
	public class GridListControlModel
	{
		private GridListControl listControl;

		/// <summary>The list control the model serves.</summary>
		public GridListControl ListControl
		{
			get { return listControl; }
		}

		internal void SetListControl(GridListControl listControl)
		{
			this.listControl = listControl;
		}
	}
}
