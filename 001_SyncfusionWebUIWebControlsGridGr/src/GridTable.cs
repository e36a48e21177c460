/*
 * A table of the grid's engine (the main table or a related child table). Besides the engine's
 * records, groups and display elements it knows how the grid shows them: which display elements
 * are shown (after the group options), the style of every display cell (GetTableCellStyle), the
 * cells a cell covers (GetCoveredRange) and the column of a display cell (GetColumnDescriptorAt).
 *
 * Display rows are the table's display elements (those of the child table being rendered when
 * the grid set FilteredChildTable, else those of the top-level group). Display columns are: 0 the
 * row header, then one indent column per grouped column, then the expand button column when
 * records have nested tables, then the visible
 * columns (see GridTableDescriptor.GetColCount). Column -1 asks for the style of the whole row.
 * With column sets a record, the column header and the filter bar take RowsPerRecord rows each,
 * and their cells show the column sets' layout (GridTableDescriptor.GetColumnSpanAt).
 *
 * A cell style gets its identity (table, kind of cell, display element, column), its value (field
 * value, header text, caption text, summary text), the appearances from the most specific (summary
 * column, column, table descriptor) to the engine's and the default one, and is then handed to the
 * engine's QueryCellStyleInfo handlers (the grid's QueryCellStyleInfo event).
 */
using System;
using System.Collections;
using System.Globalization;
using System.Web.UI.WebControls;
using Syncfusion.Grid;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A table of a <see cref="GridEngine"/>.
	/// </summary>
	public class GridTable : Syncfusion.Grouping.Table
	{
		/// <summary>Width in pixels of a group indent column and of the expand button column.</summary>
		public const int IndentWidth = 20;

		private ArrayList headerList = new ArrayList();
		private ArrayList coveredRanges = new ArrayList();

		public GridTable(Engine engine, TableDescriptor tableDescriptor, Syncfusion.Grouping.Table relationParentTable)
			: base(engine, tableDescriptor, relationParentTable)
		{
		}

		/// <summary>
		/// Occurs when the grid asks which cells a cell covers; handlers set Range (and Handled) to merge cells.
		/// </summary>
		public event GridTableQueryCoveredRangeEventHandler QueryCoveredRange;

		public new GridEngine Engine
		{
			get { return base.Engine as GridEngine; }
		}

		public new GridTableDescriptor TableDescriptor
		{
			get { return (GridTableDescriptor)base.TableDescriptor; }
		}

		/// <summary>
		/// The parent table when this table is the child of a relation.
		/// </summary>
		public new GridTable RelationParentTable
		{
			get { return base.RelationParentTable as GridTable; }
		}

		/// <summary>
		/// Table-wide options (the engine's).
		/// </summary>
		public GridTableOptionsStyleInfo TableOptions
		{
			get { return TableDescriptor.TableOptions; }
		}

		/// <summary>
		/// The column header rows rendered for this table (collected by the grid while rendering).
		/// </summary>
		public ArrayList HeaderList
		{
			get { return headerList; }
		}

		#region Sizes

		public int DefaultRowHeaderWidth
		{
			get { return TableOptions.RowHeaderWidth; }
		}

		public int DefaultIndentWidth
		{
			get { return IndentWidth; }
		}

		public Unit DefaultRecordRowHeight
		{
			get { return PixelsOrEmpty(TableOptions.RecordRowHeight); }
		}

		public Unit DefaultColumnHeaderRowHeight
		{
			get { return PixelsOrEmpty(TableOptions.ColumnHeaderRowHeight); }
		}

		public Unit DefaultCaptionRowHeight
		{
			get { return Unit.Empty; }
		}

		public Unit DefaultGroupHeaderSectionHeight
		{
			get { return Unit.Empty; }
		}

		public Unit DefaultGroupFooterSectionHeight
		{
			get { return Unit.Empty; }
		}

		public Unit DefaultGroupPreviewSectionHeight
		{
			get { return Unit.Empty; }
		}

		public Unit DefaultRecordPreviewRowHeight
		{
			get { return Unit.Empty; }
		}

		public Unit DefaultSummaryRowHeight
		{
			get { return Unit.Empty; }
		}

		private static Unit PixelsOrEmpty(int pixels)
		{
			return pixels > 0 ? Unit.Pixel(pixels) : Unit.Empty;
		}

		#endregion

		#region What is shown

		/// <summary>
		/// The options that apply to a group: the top-level options for the main table's top-level
		/// group, the nested table options for the top-level group of a related table, the child group
		/// options for sub-groups.
		/// </summary>
		internal GridGroupOptionsStyleInfo GetGroupOptions(Group group)
		{
			GridEngine engine = Engine;
			if (engine == null)
				return new GridGroupOptionsStyleInfo();
			if (group is ChildTable)
				return TableDescriptor.ParentRelation == null ? engine.TopLevelGroupOptions : engine.NestedTableGroupOptions;
			return engine.ChildGroupOptions;
		}

		public override bool ShowGroupCaption(Group group)
		{
			return GetGroupOptions(group).ShowCaption;
		}

		public override bool ShowColumnHeaders(Group group)
		{
			return group is ChildTable && GetGroupOptions(group).ShowColumnHeaders;
		}

		public override bool ShowFilterBar(Group group)
		{
			return group is ChildTable && TableDescriptor.AllowFilter && GetGroupOptions(group).ShowFilterBar;
		}

		public override bool ShowAddNewRecord(Group group)
		{
			return TableDescriptor.AllowNew && GetGroupOptions(group).ShowAddNewRecordBeforeDetails;
		}

		public override bool ShowSummaries(Group group)
		{
			return TableDescriptor.SummaryRows.Count > 0 && GetGroupOptions(group).ShowSummaries;
		}

		public override bool IsGroupExpandedInitially(Group group)
		{
			return GetGroupOptions(group).IsExpandedInitialValue;
		}

		/// <summary>
		/// The column header rows (one per row of a record), below the stacked header rows while
		/// ShowStackedHeaders is on.
		/// </summary>
		public override int GetColumnHeaderRowCount(Group group)
		{
			return (GetGroupOptions(group).ShowStackedHeaders ? TableDescriptor.StackedHeaderRows.Count : 0) + TableDescriptor.RowsPerRecord;
		}

		public override int GetRecordRowCount()
		{
			return TableDescriptor.RowsPerRecord;
		}

		#endregion

		#region Cells

		/// <summary>
		/// The display element shown in a display row, or null.
		/// </summary>
		private Element GetDisplayElement(int rowIndex)
		{
			RuntimeElementsInTableCollection elements = DisplayElements;
			if (rowIndex < 0 || rowIndex >= elements.Count)
				return null;
			return elements[rowIndex];
		}

		/// <summary>
		/// The style of a display cell (colIndex -1: the style of the whole row).
		/// </summary>
		public GridTableCellStyleInfo GetTableCellStyle(int rowIndex, int colIndex)
		{
			Element element = GetDisplayElement(rowIndex);
			CellInfo info = GetCellInfo(element, rowIndex, colIndex);
			return CreateStyle(element, info, rowIndex, colIndex);
		}

		/// <summary>
		/// The style of the field cell of a record in the column with the given name (or mapping name).
		/// </summary>
		public GridTableCellStyleInfo GetTableCellStyle(Record record, string columnName)
		{
			GridTableDescriptor td = TableDescriptor;
			GridColumnDescriptor column = td.Columns[columnName];
			if (column == null)
				column = td.Columns.FindByMappingName(columnName);
			int rowIndex = DisplayElements.IndexOf(record);
			int colIndex = -1;
			if (column != null)
			{
				int visibleIndex = td.VisibleColumns.Find(column.Name);
				if (visibleIndex != -1)
					colIndex = td.GetColumnIndentCount() + visibleIndex;
			}
			CellInfo info = new CellInfo();
			info.Column = column;
			info.CellType = column == null ? GridTableCellType.EmptyCell
				: (record is AddNewRecord ? GridTableCellType.AddNewRecordFieldCell : GridTableCellType.DataCell);
			if (column != null)
			{
				info.Value = GetRecordValue(record, column);
				info.HasValue = true;
			}
			return CreateStyle(record, info, rowIndex, colIndex);
		}

		/// <summary>
		/// The column of a display cell: the visible column shown there in record, column header and
		/// filter bar rows; null for other cells (stacked header cells too).
		/// </summary>
		public GridColumnDescriptor GetColumnDescriptorAt(Element rowElement, int colIndex)
		{
			if (rowElement == null || rowElement is GridStackedHeaderRow)
				return null;
			switch (rowElement.Kind)
			{
				case DisplayElementKind.Record:
				case DisplayElementKind.AddNewRecord:
				case DisplayElementKind.ColumnHeader:
				case DisplayElementKind.FilterBar:
					return GetColumnAt(rowElement, 0, colIndex, null);
			}
			return null;
		}

		/// <summary>
		/// The column of a cell of a record, column header, filter bar or summary row: the visible column, or
		/// with column sets the column whose span covers the cell in that row of the record's layout
		/// (the first row for a summary row);
		/// a span over more than one cell sets info.Range.
		/// </summary>
		private GridColumnDescriptor GetColumnAt(Element element, int rowIndex, int colIndex, CellInfo info)
		{
			GridTableDescriptor td = TableDescriptor;
			int indentCount = td.GetColumnIndentCount();
			if (td.ColumnSets.Count == 0)
				return td.GetVisibleColumn(colIndex - indentCount);
			ElementList rows = element is RecordRow ? element.ParentElement.RecordRows : element.ParentElement.RowElements;
			int row = element is Record || element is SummaryRow ? 0 : rows.IndexOf(element) - (rows.Count - td.RowsPerRecord);
			GridColumnSpanDescriptor span = td.GetColumnSpanAt(row, colIndex - indentCount);
			if (span == null)
				return null;
			GridRangeInfo range = span.Range;
			if (info != null && (range.Height > 1 || range.Width > 1))
				info.Range = GridRangeInfo.Cells(rowIndex - row + range.Top, indentCount + range.Left, rowIndex - row + range.Bottom, indentCount + range.Right);
			return td.Columns.FindByMappingName(span.Name);
		}

		/// <summary>
		/// The range of display cells the cell covers (a single cell unless cells are merged). Group
		/// captions and nested tables cover the rest of their row; QueryCoveredRange handlers of the
		/// table, then of the grid, can set any range.
		/// </summary>
		public GridRangeInfo GetCoveredRange(int rowIndex, int colIndex)
		{
			RuntimeElementsInTableCollection elements = DisplayElements;
			ForgetRanges(elements, rowIndex, colIndex);

			foreach (MergedRange known in coveredRanges)
			{
				if (known.Range.Contains(rowIndex, colIndex))
					return known.Range;
			}

			Element element = GetDisplayElement(rowIndex);
			CellInfo info = GetCellInfo(element, rowIndex, colIndex);
			GridRangeInfo range = info.Range != null ? info.Range : GridRangeInfo.Cell(rowIndex, colIndex);
			if (info.Range != null && (info.Range.Top != rowIndex || info.Range.Left != colIndex))
				return range;

			GridTableQueryCoveredRangeEventArgs e = new GridTableQueryCoveredRangeEventArgs(this, rowIndex, colIndex, range);
			OnQueryCoveredRange(e);
			if (!e.Handled)
			{
				GridEngine engine = Engine;
				if (engine != null && engine.ParentControl != null)
					engine.ParentControl.RaiseQueryCoveredRange(e);
			}

			range = e.Range;
			if (range == null || range.IsEmpty || !range.Contains(rowIndex, colIndex))
				range = GridRangeInfo.Cell(rowIndex, colIndex);
			if (range.Height > 1 || range.Width > 1)
				coveredRanges.Add(new MergedRange(range, elements, element));
			return range;
		}

		/// <summary>
		/// A range of merged cells found earlier, with the display elements it was found in.
		/// </summary>
		private class MergedRange
		{
			public readonly GridRangeInfo Range;
			public readonly RuntimeElementsInTableCollection Elements;
			public readonly Element Anchor;

			public MergedRange(GridRangeInfo range, RuntimeElementsInTableCollection elements, Element anchor)
			{
				Range = range;
				Elements = elements;
				Anchor = anchor;
			}
		}

		/// <summary>
		/// Drops merged ranges that no longer apply: found in other display elements (another nested
		/// table), whose first row shows another element now, or found for this cell or cells after
		/// it (the grid asks row by row, left to right, so those are from an earlier pass and are
		/// asked for again).
		/// </summary>
		private void ForgetRanges(RuntimeElementsInTableCollection elements, int rowIndex, int colIndex)
		{
			for (int i = coveredRanges.Count - 1; i >= 0; i--)
			{
				MergedRange merged = (MergedRange)coveredRanges[i];
				GridRangeInfo range = merged.Range;
				bool stale = merged.Elements != elements
					|| range.Top >= elements.Count || elements[range.Top] != merged.Anchor
					|| range.Top > rowIndex || (range.Top == rowIndex && range.Left >= colIndex);
				if (stale)
					coveredRanges.RemoveAt(i);
			}
		}

		protected virtual void OnQueryCoveredRange(GridTableQueryCoveredRangeEventArgs e)
		{
			if (QueryCoveredRange != null)
				QueryCoveredRange(this, e);
		}

		/// <summary>
		/// What a display cell shows: its kind, column, value and the range it covers by layout.
		/// </summary>
		private class CellInfo
		{
			public GridTableCellType CellType = GridTableCellType.EmptyCell;
			public GridColumnDescriptor Column;
			public GridSummaryColumnDescriptor SummaryColumn;
			public object Value;
			public bool HasValue;
			public string Description;
			public GridRangeInfo Range;
		}

		private CellInfo GetCellInfo(Element element, int rowIndex, int colIndex)
		{
			CellInfo info = new CellInfo();
			if (element == null)
				return info;

			GridTableDescriptor td = TableDescriptor;
			int indentCount = td.GetColumnIndentCount();
			int colCount = td.GetColCount();
			int groupedCount = td.GroupedColumns.Count;

			if (colIndex < 0)
			{
				info.CellType = element is Record ? GridTableCellType.AnyRecordFieldCell : GridTableCellType.Default;
				return info;
			}
			if (colIndex >= colCount)
				return info;

			switch (element.Kind)
			{
				case DisplayElementKind.Record:
				case DisplayElementKind.AddNewRecord:
				{
					Record record = element.ParentRecord;
					bool isAddNew = record is AddNewRecord;
					if (colIndex == 0)
					{
						if (isAddNew)
							info.CellType = GridTableCellType.AddNewRecordRowHeaderCell;
						else
							info.CellType = IsAlternate(record) ? GridTableCellType.AlternateRecordRowHeaderCell : GridTableCellType.RecordRowHeaderCell;
					}
					else if (colIndex < indentCount)
					{
						info.CellType = GridTableCellType.GroupIndentCell;
						if (colIndex == indentCount - 1 && td.HasNestedTableRelations() && !isAddNew && record != null && record.HasNestedTables)
						{
							info.CellType = GridTableCellType.RecordPlusMinusCell;
							info.Description = record.IsExpanded ? "-" : "+";
						}
					}
					else
					{
						GridColumnDescriptor column = GetColumnAt(element, rowIndex, colIndex, info);
						if (column != null)
						{
							info.Column = column;
							info.CellType = isAddNew ? GridTableCellType.AddNewRecordFieldCell : GridTableCellType.DataCell;
							info.Value = GetRecordValue(record, column);
							info.HasValue = true;
						}
					}
					break;
				}

				case DisplayElementKind.Caption:
				{
					Group group = element.ParentGroup;
					if (group == null)
						break;
					int level = group.GroupLevel;
					if (group is ChildTable || level == 0)
					{
						info.CellType = GridTableCellType.GroupCaptionCell;
						info.Range = GridRangeInfo.Cells(rowIndex, 0, rowIndex, colCount - 1);
						info.Value = GetCaptionText(group, element as CaptionRow);
						info.HasValue = true;
					}
					else if (colIndex == 0)
						info.CellType = GridTableCellType.TopLeftHeaderCell;
					else if (colIndex < level)
						info.CellType = GridTableCellType.GroupIndentCell;
					else if (colIndex == level && GetGroupOptions(group).ShowCaptionPlusMinus)
					{
						info.CellType = GridTableCellType.GroupCaptionPlusMinusCell;
						info.Description = group.IsExpanded ? "-" : "+";
					}
					else
					{
						int first = GetGroupOptions(group).ShowCaptionPlusMinus ? level + 1 : level;
						info.CellType = GridTableCellType.GroupCaptionCell;
						if (first < colCount)
							info.Range = GridRangeInfo.Cells(rowIndex, first, rowIndex, colCount - 1);
						info.Value = GetCaptionText(group, element as CaptionRow);
						info.HasValue = true;
					}
					break;
				}

				case DisplayElementKind.ColumnHeader:
				case DisplayElementKind.FilterBar:
				{
					if (colIndex == 0)
						info.CellType = GridTableCellType.TopLeftHeaderCell;
					else if (colIndex < indentCount)
						info.CellType = GridTableCellType.GroupIndentCell;
					else if (element is GridStackedHeaderRow)
					{
						GridStackedHeaderSpan span = GetStackedHeaderSpan(((GridStackedHeaderRow)element).StackedHeaderRowDescriptor, colIndex - indentCount);
						info.CellType = GridTableCellType.Default;
						if (span != null)
						{
							info.Range = GridRangeInfo.Cells(rowIndex, indentCount + span.FirstCol, rowIndex, indentCount + span.LastCol);
							info.Value = span.Header.HeaderText;
							info.HasValue = true;
						}
					}
					else
					{
						GridColumnDescriptor column = GetColumnAt(element, rowIndex, colIndex, info);
						if (column != null)
						{
							info.Column = column;
							if (element.Kind == DisplayElementKind.ColumnHeader)
							{
								info.CellType = GridTableCellType.CaptionCellsInCaptionRow;
								info.Value = column.HeaderText;
								info.HasValue = true;
							}
							else
								info.CellType = GridTableCellType.FilterBarCell;
						}
					}
					break;
				}

				case DisplayElementKind.Summary:
				{
					SummaryRow summaryRow = element as SummaryRow;
					GridSummaryRowDescriptor srd = summaryRow != null ? summaryRow.SummaryRowDescriptor as GridSummaryRowDescriptor : null;
					if (colIndex == 0)
						info.CellType = GridTableCellType.TopLeftHeaderCell;
					else if (colIndex < indentCount)
						info.CellType = GridTableCellType.GroupIndentCell;
					else if (srd != null)
					{
						// a summary cell stays in its one row
						GridColumnDescriptor column = GetColumnAt(element, rowIndex, colIndex, info);
						if (info.Range != null)
							info.Range = GridRangeInfo.Cells(rowIndex, info.Range.Left, rowIndex, info.Range.Right);
						GridSummaryColumnDescriptor scd = srd.GetSummaryColumnFor(column);
						if (scd != null)
						{
							info.CellType = GridTableCellType.SummaryFieldCell;
							info.SummaryColumn = scd;
							info.Value = scd.GetDisplayText(summaryRow.GetSummary(scd));
							info.HasValue = true;
						}
						else if (colIndex == indentCount && srd.Title != null && srd.Title.Length > 0)
						{
							info.CellType = GridTableCellType.SummaryTitleCell;
							info.Value = srd.Title;
							info.HasValue = true;
						}
						else
							// a column without a summary: a plain cell (CreateCell reads the summary
							// column of every SummaryFillRowCell, and this cell has none)
							info.CellType = GridTableCellType.Default;
					}
					break;
				}

				case DisplayElementKind.NestedTable:
				{
					if (colIndex == 0)
						info.CellType = GridTableCellType.TopLeftHeaderCell;
					else if (colIndex < indentCount)
						info.CellType = GridTableCellType.GroupIndentCell;
					else
					{
						info.CellType = GridTableCellType.NestedTableCell;
						info.Range = GridRangeInfo.Cells(rowIndex, indentCount, rowIndex, colCount - 1);
					}
					break;
				}
			}
			return info;
		}

		/// <summary>
		/// The span of a stacked header row over a visible column: the neighbouring visible columns
		/// under the same header (a column is under the first header of the row that names it);
		/// null when no header names the column.
		/// </summary>
		private GridStackedHeaderSpan GetStackedHeaderSpan(GridStackedHeaderRowDescriptor row, int visibleIndex)
		{
			GridVisibleColumnDescriptorCollection vc = TableDescriptor.VisibleColumns;
			GridStackedHeaderDescriptor header = GetStackedHeader(row, vc, visibleIndex);
			if (header == null)
				return null;
			GridStackedHeaderSpan span = new GridStackedHeaderSpan();
			span.header = header;
			span.parentRow = row;
			span.firstCol = span.lastCol = visibleIndex;
			while (GetStackedHeader(row, vc, span.firstCol - 1) == header)
				span.firstCol--;
			while (GetStackedHeader(row, vc, span.lastCol + 1) == header)
				span.lastCol++;
			return span;
		}

		private static GridStackedHeaderDescriptor GetStackedHeader(GridStackedHeaderRowDescriptor row, GridVisibleColumnDescriptorCollection vc, int visibleIndex)
		{
			if (visibleIndex < 0 || visibleIndex >= vc.Count)
				return null;
			foreach (GridStackedHeaderDescriptor header in row.Headers)
			{
				if (header.VisibleColumns.Contains(vc[visibleIndex].Name))
					return header;
			}
			return null;
		}

		/// <summary>
		/// True for every second record of its group.
		/// </summary>
		private static bool IsAlternate(Record record)
		{
			if (record == null)
				return false;
			Group group = record.ParentGroup;
			if (group == null)
				return false;
			return group.Records.IndexOf(record) % 2 == 1;
		}

		/// <summary>
		/// The value of a record in a column. A column without a field of the table (an unbound
		/// column) asks the grid's QueryValue handlers for it.
		/// </summary>
		private object GetRecordValue(Record record, GridColumnDescriptor column)
		{
			if (record == null)
				return null;
			FieldDescriptor fd = column.FieldDescriptor;
			if (fd != null)
				return record.GetValue(fd);
			object value = record.GetData() != null ? record.GetValue(column.MappingName) : null;
			GridEngine engine = Engine;
			if (engine != null && engine.ParentControl != null)
			{
				FieldValueEventArgs e = new FieldValueEventArgs(record, new FieldDescriptor(column.Name, column.MappingName), value);
				engine.ParentControl.RaiseQueryValue(e);
				value = e.Value;
			}
			return value;
		}

		/// <summary>
		/// The caption text of a group: the group options' CaptionText with {RecordCount},
		/// {TableName}, {Category}, {CategoryName}, {PageCount} and {CurrentPage} replaced, followed by
		/// the paging text of its caption section.
		/// </summary>
		internal string GetCaptionText(Group group, CaptionRow captionRow)
		{
			string text = GetGroupOptions(group).CaptionText;
			if (text == null)
				text = string.Empty;

			GridTableDescriptor td = TableDescriptor;
			string categoryName = string.Empty;
			int level = group.GroupLevel;
			if (level > 0 && level <= td.GroupedColumns.Count)
			{
				string mappingName = td.GroupedColumns[level - 1].Name;
				GridColumnDescriptor column = td.Columns.FindByMappingName(mappingName);
				categoryName = column != null ? column.HeaderText : mappingName;
			}
			object category = group.Category;
			string categoryText = category == null || category is DBNull ? string.Empty : Convert.ToString(category, CultureInfo.CurrentCulture);

			GridCaptionSection section = group.Caption as GridCaptionSection;
			text = text.Replace("{RecordCount}", group.GetFilteredRecordCount().ToString(CultureInfo.CurrentCulture));
			text = text.Replace("{TableName}", td.Name);
			text = text.Replace("{CategoryName}", categoryName);
			text = text.Replace("{Category}", categoryText);
			if (section != null)
			{
				text = text.Replace("{PageCount}", section.PageCount.ToString(CultureInfo.CurrentCulture));
				text = text.Replace("{CurrentPage}", section.CurrentPage.ToString(CultureInfo.CurrentCulture));
				text += section.PagingCaptionText;
			}
			return text;
		}

		private GridTableCellStyleInfo CreateStyle(Element element, CellInfo info, int rowIndex, int colIndex)
		{
			// The identity gets its cell type only after the value is in place: a new value of a record
			// field cell is written to the record, and this value comes from there.
			GridTableCellStyleInfoIdentity identity = new GridTableCellStyleInfoIdentity(this, GridTableCellType.Default, element, info.Column, rowIndex, colIndex);
			identity.SummaryColumn = info.SummaryColumn;
			GridTableCellStyleInfo style = new GridTableCellStyleInfo(identity);

			if (info.HasValue)
			{
				if (info.Column != null && info.Column.FieldDescriptor != null
					&& (info.CellType == GridTableCellType.DataCell || info.CellType == GridTableCellType.AddNewRecordFieldCell))
					style.CellValueType = info.Column.FieldDescriptor.GetPropertyType();
				style.CellValue = info.Value;
			}
			identity.TableCellType = info.CellType;
			if (info.Description != null)
				style.Description = info.Description;

			ApplyAppearances(style, element, info);

			GridTableCellStyleInfoEventArgs e = new GridTableCellStyleInfoEventArgs(style);
			GridEngine engine = Engine;
			if (engine != null)
				engine.RaiseQueryCellStyleInfo(this, e);
			style.IsHandled = e.Handled;
			return style;
		}

		/// <summary>
		/// Applies the appearances to a style, most specific first: the summary column's style and
		/// appearance, the summary row's appearance, the column's appearance, the table descriptor's
		/// appearance, the engine's appearance and the default appearance. Field cells of every
		/// second record also get the AlternateRecordFieldCell styles.
		/// </summary>
		private void ApplyAppearances(GridTableCellStyleInfo style, Element element, CellInfo info)
		{
			bool alternate = (info.CellType == GridTableCellType.DataCell) && IsAlternate(element.ParentRecord);
			GridEngine engine = Engine;

			if (info.SummaryColumn != null)
			{
				GridTableCellStyleInfo summaryStyle = info.SummaryColumn.GetStyleIfCreated();
				if (summaryStyle != null)
					style.ModifyStyle(summaryStyle, Syncfusion.Styles.StyleModifyType.ApplyNew);
				ApplyAppearance(style, info.SummaryColumn.GetAppearanceIfCreated(), false);
				SummaryRow summaryRow = element as SummaryRow;
				GridSummaryRowDescriptor srd = summaryRow != null ? summaryRow.SummaryRowDescriptor as GridSummaryRowDescriptor : null;
				if (srd != null)
					ApplyAppearance(style, srd.GetAppearanceIfCreated(), false);
			}
			if (info.Column != null)
				ApplyAppearance(style, info.Column.GetAppearanceIfCreated(), alternate);
			ApplyAppearance(style, TableDescriptor.GetAppearanceIfCreated(), alternate);
			if (engine != null)
				ApplyAppearance(style, engine.Appearance, alternate);
			style.ApplyAppearance(GridTableCellAppearance.Default);
		}

		private static void ApplyAppearance(GridTableCellStyleInfo style, GridTableCellAppearance appearance, bool alternate)
		{
			if (appearance == null)
				return;
			if (alternate)
				style.ModifyStyle(appearance.AlternateRecordFieldCell, Syncfusion.Styles.StyleModifyType.ApplyNew);
			style.ApplyAppearance(appearance);
		}

		#endregion
	}
}
