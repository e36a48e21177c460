/*
 * The cell types a column can be given in the column editor (EditColumnDialog). The names are the
 * CellType strings the grid renders (GridGroupingControl.InitCell); the dialog lists them
 * by name and maps list positions to values, so the values run 0, 1, 2 ... in list order.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers
{
	/// <summary>
	/// Cell types offered for a column's record cells.
	/// </summary>
	public enum CellType
	{
		TextBox = 0,
		Static = 1,
		CheckBox = 2,
		ComboBox = 3,
		ForeignKeyCell = 4,
		NumericUpDown = 5,
		Currency = 6,
		MaskEdit = 7,
		MonthCalendar = 8,
		RadioButton = 9,
		PushButton = 10,
		Image = 11
	}
}
