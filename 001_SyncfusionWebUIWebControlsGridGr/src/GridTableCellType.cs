/*
 * The kinds of cells a grid table shows. GridTable gives every cell one of these in its
 * GridTableCellStyleInfoIdentity; GridTableCellAppearance picks the appearance styles by it.
 * Record field cells are DataCell and column header cells are CaptionCellsInCaptionRow.
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Kind of a cell in a grid table.
	/// </summary>
	public enum GridTableCellType
	{
		/// <summary>No particular kind; only the general appearance applies.</summary>
		Default,
		/// <summary>A cell with nothing in it (e.g. beyond the last column of a row).</summary>
		EmptyCell,
		/// <summary>A field cell of a record.</summary>
		DataCell,
		/// <summary>The appearance group of all record field cells.</summary>
		AnyRecordFieldCell,
		/// <summary>A field cell of the add-new record row.</summary>
		AddNewRecordFieldCell,
		/// <summary>The row header cell of a record row.</summary>
		RecordRowHeaderCell,
		/// <summary>The row header cell of an alternate record row.</summary>
		AlternateRecordRowHeaderCell,
		/// <summary>The row header cell of the add-new record row.</summary>
		AddNewRecordRowHeaderCell,
		/// <summary>The expand/collapse button of a record with nested tables.</summary>
		RecordPlusMinusCell,
		/// <summary>The preview cell below a record.</summary>
		RecordPreviewCell,
		/// <summary>A column header cell.</summary>
		CaptionCellsInCaptionRow,
		/// <summary>The row header cell of a header, caption or filter bar row.</summary>
		TopLeftHeaderCell,
		/// <summary>The row header cell of a group header row.</summary>
		GroupHeaderRowHeaderCell,
		/// <summary>A cell of the filter bar.</summary>
		FilterBarCell,
		/// <summary>The caption cell of a group.</summary>
		GroupCaptionCell,
		/// <summary>The expand/collapse button of a group caption.</summary>
		GroupCaptionPlusMinusCell,
		/// <summary>An indent cell left of the rows of a group.</summary>
		GroupIndentCell,
		/// <summary>The title cell of a summary row.</summary>
		SummaryTitleCell,
		/// <summary>A summary value cell.</summary>
		SummaryFieldCell,
		/// <summary>A filler cell of a summary row.</summary>
		SummaryFillRowCell,
		/// <summary>The cell that holds a nested table.</summary>
		NestedTableCell
	}
}
