/*
 * Identity of the style of a grid table cell: which table, which kind of cell, which column and
 * display element (record, caption row, ...), and the display row and column index. When the cell
 * value of a record field cell's style changes (e.g. an edited text set through FormattedText),
 * the new value is written into the record (Record.SetValue, which raises the record value events),
 * or, for an unbound column, handed to the grid's SaveValue event. The grid's QueryCellText,
 * QueryCellFormattedText and SaveCellFormattedText events see the cell's texts.
 */
using System;
using Syncfusion.Grouping;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Identifies the cell a <see cref="GridTableCellStyleInfo"/> belongs to.
	/// </summary>
	public class GridTableCellStyleInfoIdentity : GridStyleInfoIdentity
	{
		private readonly GridTable table;
		private GridTableCellType tableCellType;
		private readonly Element displayElement;
		private readonly GridColumnDescriptor column;
		private GridSummaryColumnDescriptor summaryColumn;

		/// <summary>
		/// Creates the identity of a cell.
		/// </summary>
		/// <param name="table">The table the cell is in.</param>
		/// <param name="tableCellType">The kind of cell.</param>
		/// <param name="displayElement">The display element (row element) the cell belongs to.</param>
		/// <param name="column">The column of the cell; null for cells outside the columns (row headers, indents, ...).</param>
		/// <param name="rowIndex">Display row index.</param>
		/// <param name="colIndex">Display column index.</param>
		public GridTableCellStyleInfoIdentity(GridTable table, GridTableCellType tableCellType, Element displayElement, GridColumnDescriptor column, int rowIndex, int colIndex)
			: base(rowIndex, colIndex)
		{
			this.table = table;
			this.tableCellType = tableCellType;
			this.displayElement = displayElement;
			this.column = column;
		}

		public GridTable Table
		{
			get { return table; }
		}

		public GridTableCellType TableCellType
		{
			get { return tableCellType; }
			set { tableCellType = value; }
		}

		public Element DisplayElement
		{
			get { return displayElement; }
		}

		public GridColumnDescriptor Column
		{
			get { return column; }
		}

		/// <summary>
		/// The summary column of a summary cell (null for other cells).
		/// </summary>
		public GridSummaryColumnDescriptor SummaryColumn
		{
			get { return summaryColumn; }
			set { summaryColumn = value; }
		}

		/// <summary>
		/// A new cell value of a record field cell (or of a field cell of the add-new row) goes into the
		/// record's data when it differs from the value there.
		/// </summary>
		public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
			if (sip == GridStyleInfoStore.CellValueProperty
				&& (tableCellType == GridTableCellType.DataCell || tableCellType == GridTableCellType.AddNewRecordFieldCell))
				SaveCellValue(((GridStyleInfo)style).CellValue);
			base.OnStyleChanged(style, sip);
		}

		/// <summary>
		/// A bound column writes into the record (Record.SetValue raises the record value events);
		/// an unbound column (no field descriptor) hands the value to the grid's SaveValue event.
		/// </summary>
		private void SaveCellValue(object value)
		{
			if (column == null || displayElement == null)
				return;
			Record record = displayElement.ParentRecord;
			if (record == null)
				return;
			FieldDescriptor fd = column.FieldDescriptor;
			if (fd == null)
			{
				GridEngine engine = table != null ? table.Engine : null;
				if (engine != null && engine.ParentControl != null)
					engine.ParentControl.RaiseSaveValue(new Syncfusion.Grid.FieldValueEventArgs(record, new FieldDescriptor(column.Name, column.MappingName), value));
				return;
			}
			if (object.Equals(record.GetValue(fd), value))
				return;
			record.SetValue(fd, value);
		}

		/// <summary>
		/// The grid's QueryCellText (Text) or QueryCellFormattedText (FormattedText) handlers may
		/// give the text a cell shows (Handled and Text).
		/// </summary>
		public override string QueryText(GridStyleInfo style, string text, bool formatted)
		{
			GridGroupingControl grid = Grid;
			if (grid == null)
				return text;
			GridCellTextEventArgs e = new GridCellTextEventArgs(text, style, style.CellValue, 0);
			if (formatted)
				grid.RaiseQueryCellFormattedText(e);
			else
				grid.RaiseQueryCellText(e);
			return e.Handled ? e.Text : text;
		}

		/// <summary>
		/// The grid's SaveCellFormattedText handlers may take a text typed into the cell (Handled);
		/// otherwise it is parsed into the cell value.
		/// </summary>
		public override bool SaveFormattedText(GridStyleInfo style, string text)
		{
			GridGroupingControl grid = Grid;
			if (grid == null)
				return false;
			GridCellTextEventArgs e = new GridCellTextEventArgs(text, style, style.CellValue, 0);
			grid.RaiseSaveCellFormattedText(e);
			return e.Handled;
		}

		private GridGroupingControl Grid
		{
			get { return table != null && table.Engine != null ? table.Engine.ParentControl : null; }
		}

		public override string ToString()
		{
			return string.Format("{0} {{{1}, R{2}C{3}, {4}}}", GetType().Name, tableCellType, RowIndex, ColIndex,
				column != null ? column.Name : "");
		}
	}
}
