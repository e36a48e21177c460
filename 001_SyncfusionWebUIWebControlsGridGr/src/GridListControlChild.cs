/*
 * The part of a list control that shows its rows through a model; creating it joins the model to
 * the list control.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Shows a <see cref="GridListControl"/> through a <see cref="GridListControlModel"/>.
	/// </summary>
	public class GridListControlChild
	{
		private readonly GridListControl listControl;
		private readonly GridListControlModel model;

		/// <summary>
		/// Initializes the child of <paramref name="listControl"/> with <paramref name="model"/>,
		/// whose ListControl becomes <paramref name="listControl"/>.
		/// </summary>
		public GridListControlChild(GridListControl listControl, GridListControlModel model)
		{
			this.listControl = listControl;
			this.model = model;
			if (model != null)
				model.SetListControl(listControl);
		}

		/// <summary>The list control the child belongs to.</summary>
		public GridListControl ListControl
		{
			get { return listControl; }
		}

		/// <summary>The model the child shows.</summary>
		public GridListControlModel Model
		{
			get { return model; }
		}
	}
}
