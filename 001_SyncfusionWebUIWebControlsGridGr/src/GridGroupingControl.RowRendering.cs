/*
 * Builds the server-side HTML table rows for the grouping grid from its display elements.
 * AddGroupHeaderRows writes the group drop area, and it calls itself once for each related
 * master-details table. FillTableRowFromRowElement and FillSummaryRowDisplay turn one grid row
 * index into table cells. Both ask CreateCell to pick a cell class and template, then configure
 * the cell with InitCell. Element ids and style attributes for the client script are registered
 * through Scripter as the rows are built. The methods share the editControlIndex counter, the
 * nestedTableRendered flag and CorrectParentRecord, which is set only while a nested table
 * renders.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Styles;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping {

public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner,
    IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor,
    ITableEventsTarget
{
    /// <summary>
    /// This method renders group drop area.
    /// </summary>
    private void AddGroupHeaderRows(Table table, GridTable gtable, string dropAreaText)
    {
        // The drop row is added to the outer table first, then given an ID made from the control
        // ID and the table key, so each related table gets its own drop area row.
        TableRow dropRow = new TableRow();
        table.Rows.Add(dropRow);
        dropRow.ID = ID + Utils.GetTableKey(gtable) + "groupdroparea";
        // The server control uses ID, but Scripter attributes are keyed by the ClientID-based
        // name, because that is the id the browser will see.
        string scriptingId = ClientID + Utils.GetTableKey(gtable) + "groupdroparea";
        Scripter.AddElementID(scriptingId);
        // The height value is passed with no unit here, while the inner grouped-header row below
        // appends "px" explicitly.
        Scripter.AddStyleAttribute(scriptingId, "height",
                                   gtable.DefaultColumnHeaderRowHeight.ToString());
        TableCell dropCell = new TableCell();
        // The first cell always shows the table descriptor's name, whether or not any column is
        // grouped.
        dropCell.Text = gtable.TableDescriptor.Name;
        if (UseAutoFormat)
        {
            // With auto format on, the format's drop-area class gets the "Text" suffix; otherwise
            // the descriptor's own class is used as is.
            dropCell.CssClass = OwnAutoFormatImpl.GetCurrentAutoFormat().GroupDropAreaCssClass + "Text";
        }
        else
            dropCell.CssClass = gtable.TableDescriptor.GroupDropAreaCssClass;

        Scripter.AddStyleAttribute(scriptingId, "border-width", "0");
        dropRow.Cells.AddAt(0, dropCell);

        // With no grouped columns, the second cell holds a div with the prompt text or template.
        // Otherwise it holds an inner table with one header cell per grouped column.
        if (gtable.TableDescriptor.GroupedColumns.Count == 0)
        {
            TableCell cell = new TableCell();
            cell.Style.Add("cursor", "default");
            WebControl control = new WebControl(HtmlTextWriterTag.Div);
            control.ID = dropRow.ID + "_div";

            string scrID = scriptingId + "_div";
            Scripter.AddElementID(scrID);
            Scripter.AddElementAttribute(scrID, "nowrap", "nowrap");
            Scripter.AddStyleAttribute(scrID, "overflow", "hidden");
            LiteralControl literalControl = new LiteralControl(dropAreaText);
            control.ToolTip = GroupDropAreaTextTooltip;
            if (UseAutoFormat)
            {
                control.CssClass = OwnAutoFormatImpl.GetCurrentAutoFormat().GroupDropAreaCssClass + "Text";
            }
            else
                control.CssClass = gtable.TableDescriptor.GroupDropAreaCssClass;

            // A GroupDropAreaTemplate takes precedence over the dropAreaText literal; only one of
            // the two is placed in the div.
            if (GroupDropAreaTemplate != null)
                GroupDropAreaTemplate.InstantiateIn(control);
            else
                control.Controls.Add(literalControl);

            cell.Controls.Add(control);
            dropRow.Controls.Add(cell);
        }
        else
        {
            TableCell cell = new TableCell();
            dropRow.Cells.Add(cell);
            cell.BorderWidth = 0;
            Table itable = RenderUtils.CreateTable();
            itable.ForeColor = Appearance.ColumnHeaderCell.TextColor;
            cell.Controls.Add(itable);

            TableRow newRow = new TableRow();
            // The suffix comes from Random.Next(100), a value from 0 to 99, so this row's ID is
            // not stable between renders.
            newRow.ID = dropRow.ID + "_" + new System.Random().Next(100);
            Scripter.AddElementID(newRow.ClientID);
            Scripter.AddElementAttribute(newRow.ClientID, "height",
                                         gtable.DefaultColumnHeaderRowHeight.ToString() + "px");
            itable.Rows.Add(newRow);
            newRow.BackColor = SystemColors.Control;

            SortColumnDescriptorCollection groupColumns = gtable.TableDescriptor.GroupedColumns;

            // Header cells follow the order of GroupedColumns, so the leftmost cell is the
            // outermost grouping. Each cell is initialised with the column descriptor found by the
            // sort descriptor's name.
            for (int currentColumn = 0; currentColumn < groupColumns.Count; currentColumn++)
            {
                SortColumnDescriptor colDesc = groupColumns[currentColumn];
                TableCell newCell = new TableCell();
                InitGroupHeader(newCell, gtable.TableDescriptor.Columns.FindByMappingName(colDesc.Name), gtable);
                newRow.Cells.Add(newCell);
            }
        }

        // An empty trailing cell is appended in both branches, after the name cell and the content
        // cell.
        TableCell dummyCell = new TableCell();
        dropRow.Cells.Add(dummyCell);

        //process child tables
        foreach (RelationDescriptor relDesc in gtable.TableDescriptor.Relations)
        {
            // Only RelatedMasterDetails relations recurse. With one master and two such detail
            // relations, the same outer table receives three drop rows, one per table.
            if (relDesc.RelationKind == RelationKind.RelatedMasterDetails)
            {
                AddGroupHeaderRows(table, gtable.RelatedTables[relDesc.Name] as GridTable, dropAreaText);
            }
        }
    }



    /// <summary>
    /// Emits the cells of one grid row into row, walking every column of the table descriptor.
    /// Merged ranges are emitted once, from their top-left cell with spans. Hidden row headers and
    /// EmptyCell cells are skipped, and a NestedTableCell renders the whole child table into the
    /// cell.
    /// </summary>
    private void FillTableRowFromRowElement(GridRow row, Element rowElem, GridTable table, int rowIndex)
    {
        GridTableDescriptor tableDescriptor = table.TableDescriptor;
        int colCount = tableDescriptor.GetColCount();

        for (int c = 0; c < colCount; c++)
        {
            GridTableCellStyleInfo style = table.GetTableCellStyle(rowIndex, c);

            // Row header cells are dropped when the row header is hidden or has no width, so the
            // remaining cells start at the first data column.
            if ((style.CellType == "RowHeaderCell" &&
                 (!table.TableOptions.ShowRowHeader || table.DefaultRowHeaderWidth <= 0)))
                continue;

            // rangeInfo is the single cell at this position. If the covered range differs from it,
            // the cell is part of a merged block.
            GridRangeInfo rangeInfo = GridRangeInfo.FromTlhw(rowIndex, c, 1, 1);
            GridRangeInfo cr = table.GetCoveredRange(rowIndex, c);

            GridColumnDescriptor gcd = table.GetColumnDescriptorAt(rowElem, c);
            TableCell cell = CreateCell(style, rowElem, gcd, cr, row, table);

            bool bInit = true;

            if (cr != rangeInfo)
            {
                // A block that started in an earlier row was already emitted there with a RowSpan.
                // For example, a range with Top 4 seen at row 5 is skipped so no duplicate cell
                // appears.
                if (cr.Top < rangeInfo.Top)
                {
                    bInit = false;
                }

                if (bInit)
                {
                    cell.ColumnSpan = cr.Width;
                    cell.RowSpan = cr.Height;

                    // When the row header is hidden, a group caption starting at column 0 loses
                    // one span. A caption of width 6 then spans 5 cells.
                    if (style.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell && cr.Left == 0)
                    {
                        if (!table.TableOptions.ShowRowHeader || table.DefaultRowHeaderWidth <= 0)
                        {
                            cell.ColumnSpan--;
                        }
                    }

                    // This jumps past the rest of the merged block, and the loop's c++ lands on
                    // the first column after it. For example, c=2 with width 3 gives c=4, so the
                    // loop continues at 5.
                    c = c + cr.Width;
                    c--;

                    if (style.TableCellIdentity.TableCellType == GridTableCellType.NestedTableCell)
                    {
                        // This flag stays set for the rest of the render until
                        // ClearControlHierarchy resets it.
                        nestedTableRendered = true;
                        
                        if (this.TableLayoutMode == TableLayoutMode.Fixed)
                        {
                            // In fixed layout, the nested table cell spans all visible columns of
                            // the top-level Table's descriptor, not just the covered range width.
                            cell.ColumnSpan = Table.TableDescriptor.VisibleColumns.Count;
                        }

                        cell.Style.Add("padding-top", "5px");
                        cell.Style.Add("padding-bottom", "5px");
                        cell.Style.Add("padding-right", "2px");
                        cell.Style.Add("padding-left", "2px");
                        cell.Style.Add("border", "none");

                        // The cast relies on a NestedTableCell always belonging to a
                        // GridNestedTable element; any other element type would throw
                        // InvalidCastException here.
                        GridNestedTable nestedTable = (GridNestedTable)rowElem;
                        bool addToControlHierarchy = true;
                        // The id joins the top-level table's client id with the child table's name
                        // and Id, so sibling nested tables get distinct ids.
                        string nestedTableId = topLevelTable.ClientID + string.Format("_Table{0}{1}", nestedTable.ChildTable.Name, nestedTable.ChildTable.Id);

                        Table htmlTable = CreateWebTable(nestedTable.ChildTable, true, out addToControlHierarchy, nestedTableId);

                        htmlTable.ID = topLevelTable.ID + string.Format("_Table{0}{1}", nestedTable.ChildTable.Name,
                                                                       nestedTable.ChildTable.Id);

                        // The parent's FilteredChildTable is pointed at this child for the
                        // recursive RenderAll call, and it is restored right afterwards so later
                        // rows see the original value.
                        ChildTable oldChildFilter = nestedTable.ChildTable.ParentTable.FilteredChildTable;
                        nestedTable.ChildTable.ParentTable.FilteredChildTable = nestedTable.ChildTable;
                        // CorrectParentRecord is set only when the nested table's parent record
                        // differs from the one reached through the child's display element. It is
                        // cleared after rendering.
                        if (nestedTable.ParentRecord != nestedTable.ChildTable.ParentDisplayElement.ParentRecord)
                            CorrectParentRecord = nestedTable.ParentRecord;

                        RenderAll(htmlTable, nestedTable.ChildTable.ParentTable, nestedTable.ChildTable);

                        CorrectParentRecord = null;
                        nestedTable.ChildTable.ParentTable.FilteredChildTable = oldChildFilter;
                        cell.Controls.Add(htmlTable);

                    }
                    else if (rowElem.Kind == DisplayElementKind.Space ||
                             rowElem.Kind == DisplayElementKind.EmptyGroupText)
                    {
                        // Spacer and empty-group-text cells with no text get a fixed 10-pixel
                        // height, so the row does not collapse.
                        if (style.Text == string.Empty)
                        {
                            cell.Height = 10;
                        }
                    }
                }
            }

            if (bInit)
            {
                // Cells fill the row's height when the row has none of its own. Caption rows are
                // excluded.
                if (row.Height.IsEmpty)
                    if (rowElem.Kind != DisplayElementKind.Caption)
                        cell.Height = new Unit(100, UnitType.Percentage);

                InitCell(cell, style, rowElem, gcd, cr, row, table);

                bool isEmpty = false;
                GridChildTable cTable = rowElem.ParentChildTable as GridChildTable;
                if (cTable != null && cTable.IsEmpty)
                    isEmpty = true;

                // A cell is dropped only when all three hold: the parent descriptor disallows new
                // records, the cell is a PushButton, and its child table is empty. So an empty
                // child table shows no expand button unless adding is allowed.
                if (table.ParentTableDescriptor.AllowNew
                    ||
                    style.CellType != "PushButton"
                    ||
                    !isEmpty)
                {
                    if (style.TableCellIdentity.TableCellType != GridTableCellType.EmptyCell)
                    {
                        // Each added cell overwrites the row's CssClass, so the row ends up with
                        // the class of the last cell added.
                        row.CssClass = style.CssClass;
                        row.Cells.Add(cell);
                    }
                }
            }
        }
    }


    /// <summary>
    /// This method fills Summary row display
    /// </summary>
    private void FillSummaryRowDisplay(Table htmlTable, Element rowElement, GridTable table, int rowIndex)
    {
        // Rows and cells get empty IDs, so summary rows carry no generated server IDs.
        GridRow row = new GridRow(rowElement, table, this, rowIndex);
        row.ID = string.Empty;
        htmlTable.Rows.Add(row);

        int iColCount = table.TableDescriptor.GetColCount();
        for (int c = 0; c < iColCount; c++)
        {
            GridTableCellStyleInfo style = table.GetTableCellStyle(rowIndex, c);
            GridRangeInfo rangeInfo = GridRangeInfo.FromTlhw(rowIndex, c, 1, 1);
            GridRangeInfo cr = table.GetCoveredRange(rowIndex, c);
            GridColumnDescriptor gcd = table.GetColumnDescriptorAt(rowElement, c);

            TableCell cell = CreateCell(style, rowElement, gcd, cr, row, table);
            cell.ID = string.Empty;

            switch (style.TableCellIdentity.TableCellType)
            {
                // A title cell spans all columns on its own row. A fresh row is then started for
                // the following summary fields.
                case GridTableCellType.SummaryTitleCell:
                    cell.ColumnSpan = iColCount;
                    row.CssClass = style.CssClass;
                    row.Cells.Add(cell);
                    htmlTable.Rows.Add(row);
                    InitCell(cell, style, rowElement, gcd, cr, row, table);
                    row = new GridRow(rowElement, table, this, rowIndex);
                    row.ID = string.Empty;
                    row.CssClass = style.CssClass;
                    htmlTable.Rows.Add(row);

                    // The new row is padded with one empty cell for each column before the title.
                    // A title at column 1 adds one blank cell, so later field cells keep their
                    // column positions.
                    for (int i = 0; i < c; i++)
                    {
                        row.Cells.Add(new TableCell());
                    }
                    break;

                case GridTableCellType.SummaryFillRowCell:
                    // A fill-row cell also spans every column, but it stays in the current row.
                    cell.ColumnSpan = iColCount;
                    InitCell(cell, style, rowElement, gcd, cr, row, table);
                    row.CssClass = style.CssClass;
                    row.Cells.Add(cell);
                    break;

                default:
                    if (style.TableCellIdentity.TableCellType != GridTableCellType.EmptyCell)
                    {
                        InitCell(cell, style, rowElement, gcd, cr, row, table);
                        row.CssClass = style.CssClass;
                        row.Cells.Add(cell);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// This method renders when no data available in particular table
    /// </summary>
    private void FillEmptyRecordsText(Table htmlTable, GridTable table)
    {
        // Writes one row whose single cell spans every column and shows the localized
        // empty-records text.
        TableRow tr = new TableRow();
        tr.CssClass = Appearance.RecordFieldCell.CssClass;
        htmlTable.Rows.Add(tr);
        TableCell td = new TableCell();
        tr.Cells.Add(td);
        td.ColumnSpan = table.TableDescriptor.GetColCount();

        td.Style.Add(HtmlTextWriterStyle.Padding, "3px");

        Label lbl = new Label();
        lbl.Text = Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization.SR.GetString(SR.EmptyRecordsText);
        td.Controls.Add(lbl);
    }

    /// <summary>
    /// returns the sort image
    /// </summary>
    private string GetSortImage(ListSortDirection sortDir)
    {
        // The auto-format image is used first. A null or empty result falls back to the
        // TableDescriptor's sort images.
        string imageUrl = string.Empty;
        if (UseAutoFormat)
        {
            imageUrl = sortDir == ListSortDirection.Ascending ? OwnAutoFormatImpl.GetCurrentAutoFormat().SortUpImg : OwnAutoFormatImpl.GetCurrentAutoFormat().SortDownImg;
        }
        if (imageUrl == string.Empty || imageUrl == null)
            imageUrl = sortDir == ListSortDirection.Ascending ? TableDescriptor.SortUpImage : TableDescriptor.SortDownImage;
        return imageUrl;
    }

    private bool IsCurrentRow(GridRow gridRow)
    {
        // Rows are matched by Record, not by row object, so a rebuilt row for the same record
        // still counts as current. The result is false when there is no CurrentRow.
        return CurrentRow != null && CurrentRow.Record == gridRow.Record;
    }

    private int NextEditControlIndex
    {
        get
        {
            // This pre-increments, so after ClearControlHierarchy sets the counter to -1, the
            // first read returns 0. Every CreateCell call advances it, even when the id is later
            // discarded.
            return ++editControlIndex;
        }
    }
  
    /// <summary>
    /// Picks the template and cell class for one cell. It starts with the column's edit or item
    /// template, then overrides it for group captions and for the CellType cases. Editor cells are
    /// built only for the current row when the column can be edited. Anything left unbuilt becomes
    /// a plain TableCell for nested tables, a GridCellTemplated when a template exists, or a
    /// GridCell.
    /// </summary>
    private TableCell CreateCell(GridTableCellStyleInfo style, Element rowElem, GridColumnDescriptor gcd, GridRangeInfo cellRange, GridRow gridRow, GridTable table)
    {

        bool isCurrent = IsCurrentRow(gridRow);

        TableCell cell = null;
        ITemplate template = null;
        if (gcd != null)
        {
            if (
                isCurrent
                &&
                IsEditing
                &&
                !gcd.ReadOnly
                )
            {
                template = gcd.GetEditItemTemplate();
            }
            else
            {
                template = gcd.GetItemTemplate();
            }
        }


        // The counter is always advanced, but the id is kept only for cells of the current row
        // while editing; all other cells get an empty id.
        string id =  ID + "EditCell" + NextEditControlIndex;
        if (!(isCurrent && IsEditing))
        {
            id = string.Empty;
        }

        // A group caption always uses the descriptor's GroupCaptionTemplate, replacing any column
        // template chosen above.
        switch (style.TableCellIdentity.TableCellType)
        {
            case GridTableCellType.GroupCaptionCell:
                template = table.TableDescriptor.GroupCaptionTemplate;
                break;
        }

        switch (style.CellType)
        {
            case "PushButton":
                template = table.TableDescriptor.ExpandBtnTemplate;
                break;

            case "ColumnHeaderCell":
                template = gcd.GetHeaderTemplate();
                break;

            case "RowHeaderCell":
                template = table.TableDescriptor.RowBtnTemplate;
                break;

            // Editor cells are created only with no template, on the current row, and when
            // ShouldCellBeEditable allows it. Otherwise the fallback below builds a display cell.
            case "TextBox":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new TextBox());
                break;

            case "Static":
                // Summary rows take their template from the summary column or the summary row
                // title. Caption rows take the GroupCaptionTemplate of the caption section's
                // parent descriptor.
                if (rowElem is GridSummaryRow)
                {
                    GridSummaryRow gridSummaryRow = rowElem as GridSummaryRow;

                    switch (style.TableCellIdentity.TableCellType)
                    {
                        case GridTableCellType.SummaryFieldCell:
                        case GridTableCellType.SummaryFillRowCell:
                            template = style.TableCellIdentity.SummaryColumn.DisplayTemplate;
                            break;

                        case GridTableCellType.SummaryTitleCell:
                            template = gridSummaryRow.SummaryRowDescriptor.TitleTemplate;
                            break;
                    }

                }
                else if (rowElem is GridCaptionRow)
                {
                    GridCaptionRow captionRow = rowElem as GridCaptionRow;
                    template = ((GridTableDescriptor)captionRow.GetCaptionSection().ParentTableDescriptor).GroupCaptionTemplate;
                }
                break;

            case "MonthCalendar":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridDDCalControlCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new DropDownCalendarControl());
                break;

            case "CheckBox":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridCheckBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new CheckBox());
                break;

            case "NumericUpDown":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridNumericTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new NumericTextBox());
                break;

            case "MaskEdit":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridMaskedEditTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new MaskedEditTextBox());
                break;
            case "Currency":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridCurrencyTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new CurrencyTextBox());
                break;

            case "ComboBox":
                // Unlike the other editors, this one checks IsEditing directly. Because && binds
                // tighter than ||, it is also skipped in inline form-edit mode when FormEditCell
                // is null.
                if (template != null
                    || !isCurrent
                    || !IsEditing || IsInlineFormEditMode() && FormEditCell == null
                    )
                    break;
                cell = new GridDropDownListCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new DerivedDropDownList());
                break;

            case "ForeignKeyCell":
                if (template != null
                    || !isCurrent
                    || !IsEditing || IsInlineFormEditMode() && FormEditCell == null
                    )
                    break;
                cell = new GridMultiColumnDropDownListCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new MultiColumnDropDownCombo());
                break;

            case "RadioButton":
                if (template != null
                    || !isCurrent
                    || !ShouldCellBeEditable(gcd)
                    )
                    break;
                cell = new GridRadioButtonListCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id, new DerivedRadioButtonList());
                break;

            case "Image":
                // Image cells are built here in every case, so they never reach the fallback
                // below.
                if (template != null)
                {
                    cell = new GridCellTemplated(this, style, rowElem, gcd, cellRange, gridRow, table, template, id);
                }
                else
                {
                    cell = new GridCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id);
                }
                break;

            case "FilterBarCell":
                // Filter bar cells are always plain TableCells, without any template.
                cell = new TableCell();
                break;
        }

        // The fallback runs when no branch above produced a cell, including editor types whose
        // conditions were not met.
        if (cell == null)
        {
	    	if( style.TableCellIdentity.TableCellType == GridTableCellType.NestedTableCell )
                cell = new TableCell();
			else if( template != null )
                cell = new GridCellTemplated(this, style, rowElem, gcd, cellRange, gridRow, table, template, id);
            else
                cell = new GridCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, id);
        }

        return cell;
    }
}
}
