/*
 * Event data of QueryCoveredRange: the table and the display cell asked for, and the range of
 * cells it covers, which a handler may change (and set Handled).
 */
using System;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Handles QueryCoveredRange.
	/// </summary>
	public delegate void GridTableQueryCoveredRangeEventHandler(object sender, GridTableQueryCoveredRangeEventArgs e);

	/// <summary>
	/// Lets handlers merge cells: Range is the range of cells the cell at RowIndex, ColIndex covers.
	/// </summary>
	public class GridTableQueryCoveredRangeEventArgs : EventArgs
	{
		private readonly GridTable table;
		private readonly int rowIndex;
		private readonly int colIndex;
		private GridRangeInfo range;
		private bool handled;

		public GridTableQueryCoveredRangeEventArgs(GridTable table, int rowIndex, int colIndex, GridRangeInfo range)
		{
			this.table = table;
			this.rowIndex = rowIndex;
			this.colIndex = colIndex;
			this.range = range;
		}

		public GridTable Table
		{
			get { return table; }
		}

		public int RowIndex
		{
			get { return rowIndex; }
		}

		public int ColIndex
		{
			get { return colIndex; }
		}

		public GridRangeInfo Range
		{
			get { return range; }
			set { range = value; }
		}

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
	}
}
