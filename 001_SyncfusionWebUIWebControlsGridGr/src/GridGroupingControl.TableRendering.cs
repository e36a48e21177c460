/*
 * Fills an ASP.NET HTML table from a grouping-engine table, either with every display element or
 * with only the elements of the current page. For paging, the recursive ParseGroupsAndCreatePages
 * walks the display elements with a shared index passed by reference and feeds them into the
 * PageInfoCollection stored in the pic field. EndParsing must run before the visible page is read
 * and rendered. CreateRowFromDisplayElement turns each element into a styled GridRow and updates
 * the shared CurrentRow and visibleSelectedRows state. It also registers client-side script events
 * through Scripter and builds the group drop area, with an optional search box.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Security.Permissions;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using System.Web.Script.Serialization;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.HtmlControls;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, Syncfusion.Grouping.ITableEventsTarget
    {
        #region Fields

        /// <summary>
        /// Joins the control ID to suffixes for the search box and search button cell, so an ID of
        /// "grid1" gives "grid1~SearchBox".
        /// </summary>
        const string CONST_SEPARATOR = "~";

        #endregion

        #region Methods

        /// <summary>
        /// Follows one of three paths. If the select arguments know the total row count, the data
        /// source has already paged the rows, so everything is rendered under a count caption. If
        /// paging is off, everything is rendered. Otherwise the display elements are split into
        /// pages and only the visible page is rendered. Column groups are added first in every
        /// case.
        /// </summary>
        private void InitHtmlTableFromGridTable(Table table, GridTable gTable, ChildTable cTable, int curPage, int pageSize)
        {
            AddColGroups(table, gTable);
            DataSourceSelectArguments args = SelectArguments;

            // DataSourceSelectArguments.TotalRowCount stays -1 unless the data source reported a
            // total, so any other value means the rows shown are already a single page.
            if (args.TotalRowCount != -1)
            {
                TopLevelGroupOptions.BeginUpdate();
                string format = "{0} Items ( Showing {1} to {2} )";
                // Example: StartRowIndex 20, pageSize 10 and total 25 give last = 30, which is
                // clamped to 25, so the caption reads "25 Items ( Showing 21 to 25 )". A pageSize
                // of 0 makes last the total.
                int last = args.StartRowIndex + pageSize;

                if (last > args.TotalRowCount || pageSize == 0)
                {
                    last = args.TotalRowCount;
                }

                string text = String.Format(format,
                   args.TotalRowCount.ToString(),
                  (args.StartRowIndex + 1).ToString(),
                  last.ToString());

                TopLevelGroupOptions.CaptionText = text;
                TopLevelGroupOptions.EndUpdate();

                RenderAll(table, gTable, cTable);

                return;
            }


            // Paging needs both a positive page number and a positive page size; otherwise every
            // display element is rendered.
            if (!IsPagingOn(curPage, pageSize))
            {
                RenderAll(table, gTable, cTable);

                return;
            }
            else
            {
                // With columns but no records, all elements (such as headers) are still rendered
                // and the empty-records text is added below them.
                if (gTable.TableDescriptor.GetColCount() > 0 && !AreRecordsFound(gTable))
                {
                    RenderAll(table, gTable, cTable);
                    FillEmptyRecordsText(table, gTable);
                    return;
                }

                // Finds the index of the first display element whose kind is neither Empty nor
                // None, which is where page parsing starts. If there is no such element, the index
                // stays -1 and no rows are rendered.
                int counter = -1;
                int searchForNextTopLevelGroup = -1;

                foreach (Element element in cTable.DisplayElements)
                {
                    counter++;

                    if (element.Kind != DisplayElementKind.Empty && element.Kind != DisplayElementKind.None)
                    {
                        searchForNextTopLevelGroup = counter;
                        break;
                    }
                }

                if (searchForNextTopLevelGroup > -1)
                {
                    int curDisplayElementIndex = searchForNextTopLevelGroup;
                    int level = gTable.TableDescriptor.GroupedColumns.Count;
                    GroupVisibleElementsInfo gvei = new GroupVisibleElementsInfo();
                    gvei.TotalChildCount = gTable.FilteredRecords.Count;
                    // The page collection is kept in the pic field. Parsing begins with the child
                    // table itself as the outermost group and shares curDisplayElementIndex as the
                    // cursor across the recursion.
                    GridPageInfo gridPageInfo = new GridPageInfo(pageSize, curPage, ensureCurrentRecordVisible, ArePageIndicesRendered);
                    this.pic = new PageInfoCollection(gridPageInfo);
                    ParseGroupsAndCreatePages(cTable, cTable, ref curDisplayElementIndex, pic);
                    pic.EndParsing(this);
                    //reset the current page to the suggested visible page when they differ
                    if (pic.SuggestedVisiblePage != CurrentPage && !((IPagingContainer)this).IsPagingOnDemand)
                        CurrentPage = pic.SuggestedVisiblePage;
                    // Renders only when the visible page has both a top row and a bottom row. The
                    // last argument tells RenderVisiblePage whether the current record already
                    // lies on this page.
                    if (pic.VisiblePage.TopRow > -1 && pic.VisiblePage.BottomRow > -1)
                        RenderVisiblePage(table, gTable, cTable, pic.VisiblePage, gridPageInfo, pic.CurrentRecordPage == CurrentPage);
                }
            }
        }

        /// <summary>
        /// The row header occupies a column only when it is enabled and has a positive width.
        /// </summary>
        private bool IsRowHeaderVisible(GridTable gTable)
        {
            if (gTable.TableOptions.ShowRowHeader && gTable.DefaultRowHeaderWidth > 0)
                return true;
            return false;
        }

        /// <summary>
        /// The indent count is treated as including the row header column, so one is taken off when
        /// the header is hidden. For example, 3 becomes 2.
        /// </summary>
        private int GetIndentColsCount(GridTable gTable)
        {
            int count = gTable.TableDescriptor.GetColumnIndentCount();
            if (!IsRowHeaderVisible(gTable))
                count--;
            return count;
        }

        /// <summary>
        /// Total HTML column count: indent columns plus visible data columns.
        /// </summary>
        private int GetVisibleColsCount(GridTable gTable)
        {
            return GetIndentColsCount(gTable) + gTable.TableDescriptor.VisibleColumns.Count;
        }

        /// <summary>
        /// In any layout other than Fixed, every column gets -1 and no width is taken from the
        /// descriptors. In Fixed layout, the widths come from the row header, the indent width and
        /// each column descriptor.
        /// </summary>
        private void AddColGroups(Table table, GridTable gTable)
        {
            int cols = GetVisibleColsCount(gTable);
            if (TableLayoutMode != TableLayoutMode.Fixed)
            {
                TableColGroup colGroup = new TableColGroup();
                for (int i = 1; i <= cols; i++)
                {
                    colGroup.Cols.Add(new TableColGroupCol(-1));
                }
                ((TableWithColGroups)table).ColGroup = colGroup;
                return;
            }

            int indentCols = GetIndentColsCount(gTable);
            bool rowHeader = IsRowHeaderVisible(gTable);
            // The first data column is narrowed by one indent width when there is an indent column
            // besides the row header. With no row header, indentCols = 1 gives true. With a row
            // header, indentCols = 1 is only the header and gives false, and indentCols = 2 gives
            // true.
            bool needAdjust = (!rowHeader && indentCols > 0) || indentCols > 1;

            TableColGroup cg = new TableColGroup();
            bool adjusted = false;
            for (int i = 1; i <= cols; i++)
            {
                TableColGroupCol colGroupCol = null;
                // With a visible row header, column 1 is the header, and it is also counted among
                // the indent columns.
                if (i == 1 && rowHeader != false)
                {
                    colGroupCol = new TableColGroupCol(gTable.DefaultRowHeaderWidth);
                }
                else if (i <= indentCols)
                {
                    colGroupCol = new TableColGroupCol(gTable.DefaultIndentWidth);
                }
                else
                {
                    // Maps the 1-based HTML column to a 0-based visible column index. With
                    // indentCols = 2, column 3 maps to visible column 0.
                    int cnt = i - indentCols - 1;
                    GridColumnDescriptor cd = gTable.TableDescriptor.Columns[gTable.TableDescriptor.VisibleColumns[cnt].Name];
                    int width = cd.Width;
                    // Only the first data column is adjusted. For example, width 100 with indent
                    // width 20 becomes 80, and later columns keep their full width.
                    if (!adjusted)
                    {
                        if (needAdjust)
                        {
                            adjusted = true;
                            width -= gTable.DefaultIndentWidth;
                        }
                    }
                    colGroupCol = new TableColGroupCol(width);
                }

                cg.Cols.Add(colGroupCol);
            }
            ((TableWithColGroups)table).ColGroup = cg;
        }

        /// <summary>
        /// True when any button bar holds a page-index item or the top-level caption contains the
        /// {PageCount} placeholder. The value is passed to GridPageInfo when pages are built.
        /// </summary>
        bool ArePageIndicesRendered
        {
            get
            {
                foreach (Bar bar in ButtonBars)
                {
                    foreach (BarItem item in bar.BarItems)
                    {
                        if (item is ButtonBarItem)
                        {
                            ButtonBarItem bbi = item as ButtonBarItem;
                            if (bbi.ButtonBarItemType == ButtonBarItemType.PageIndexes)
                                return true;
                        }
                    }
                }
                if (this.TopLevelGroupOptions.CaptionText.IndexOf("{PageCount}") != -1)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Renders every display element in order. Each row is added to the table, data bound, and
        /// then passed with its element to OnRowDataBound.
        /// </summary>
        private void RenderAll(Table table, GridTable gTable, ChildTable cTable)
        {
            for (int i = 0; i < cTable.DisplayElements.Count; i++)
            {
                Element de = cTable.DisplayElements[i];
                TableRow tr = CreateRowFromDisplayElement(de, i, gTable, table);
                table.Rows.Add(tr);
                tr.DataBind();
                RowDataBoundEventArgs args = new RowDataBoundEventArgs(tr, de);
                OnRowDataBound(args);
                // While editing in inline form mode, the form row goes directly after the last row
                // of the current record. Nested table elements are excluded.
                if (this.IsEditing && IsInlineFormEditMode() && de.Kind != DisplayElementKind.NestedTable
                    && de.ParentRecord == this.CurrentTable.CurrentRecord && IsLastRowOfRecord(de))
                    this.RenderInlineForm(table, tr);
            }
        }

        // the inline form follows a record shown in several rows (column sets) after its last row
        private static bool IsLastRowOfRecord(Element e)
        {
            // Any element that is not a GridRecordRow counts as last. For a record shown in 3
            // rows, only the row at index 2 qualifies.
            return !(e is GridRecordRow) || e.ParentElement.RecordRows.IndexOf(e) == e.ParentElement.RecordRows.Count - 1;
        }

        /// <summary>
        /// Builds one extra row whose single cell spans all cells of the given row and keeps that
        /// cell in curFormEditCell.
        /// </summary>
        private void RenderInlineForm(Table table, TableRow row)
        {
            TableRow gridFormRow = new TableRow();
            GridFormEditCell gridFormEditCell = new GridFormEditCell(CurrentRow.Record);
            gridFormEditCell.ColumnSpan = row.Cells.Count;
            // CSS classes from Appearance are applied only when auto format is off.
            if (!UseAutoFormat)
            {
                gridFormEditCell.CssClass = Appearance.AnyRecordFieldCell.CssClass;
                gridFormRow.CssClass = Appearance.AnyRecordFieldCell.CssClass;
            }
            gridFormRow.Cells.Add(gridFormEditCell);
            this.curFormEditCell = gridFormEditCell;
            ITemplate inlineTemplate = CurrentInlineFormEditTemplate();
            // The inline template is used only in template-form mode and when a template exists;
            // otherwise the default edit form is initialised.
            if (CurrentFormEditMode() == TableEditMode.UseInlineTemplateForm && inlineTemplate != null)
            {
                inlineTemplate.InstantiateIn(gridFormEditCell);
                gridFormEditCell.DataBind();
            }
            else
                InitDefaultEditModeForm();
            table.Rows.Add(gridFormRow);
        }

        /// <summary>
        /// Used by RenderVisiblePage: when such relations exist, the first record on a page is not
        /// made the current element.
        /// </summary>
        bool IsNestedTablesAvailable()
        {
            //Check if there are relations whose kind is either master-details or uniform child list
            //We must select records based on PageSize for such type of relations also
            foreach (RelationDescriptor rd in this.Table.TableDescriptor.Relations)
            {
                if (rd.RelationKind == RelationKind.RelatedMasterDetails ||
                        rd.RelationKind == RelationKind.UniformChildList)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Renders the page's group header elements first, then the display elements from TopRow
        /// through BottomRow inclusive, raising row data bound events for each.
        /// </summary>
        private void RenderVisiblePage(Table table, GridTable gTable, ChildTable cTable, PageInfo pi, GridPageInfo gpi, bool currentRecordFound)
        {
            int curDisplayElementIndex = -1;

            foreach (Element de in pi.GroupHeaders)
            {
                // Group header elements are stored without an index, so their position in the
                // display elements is looked up for row styling.
                TableRow tr = CreateRowFromDisplayElement(de, cTable.DisplayElements.IndexOf(de), gTable, table);
                table.Rows.Add(tr);
                tr.DataBind();
                RowDataBoundEventArgs args = new RowDataBoundEventArgs(tr, de);
                OnRowDataBound(args);
            }

            if (!currentRecordFound && IsNestedTablesAvailable())
                currentRecordFound = true;

            curDisplayElementIndex = pi.TopRow;

            for (; curDisplayElementIndex <= pi.BottomRow; curDisplayElementIndex++)
            {
                Element child = cTable.DisplayElements[curDisplayElementIndex];

                // When the current record is not on this page, the first record element rendered
                // becomes the current element.
                if (!currentRecordFound && child.Kind == DisplayElementKind.Record)
                {
                    currentRecordFound = true;
                    SetCurrentElement(child);
                }

                TableRow tr = CreateRowFromDisplayElement(child, curDisplayElementIndex, gTable, table);
                table.Rows.Add(tr);
                tr.DataBind();
                RowDataBoundEventArgs args = new RowDataBoundEventArgs(tr, child);
                OnRowDataBound(args);
                if (this.IsEditing && IsInlineFormEditMode() && child.Kind != DisplayElementKind.NestedTable
                    && child.ParentRecord == this.CurrentTable.CurrentRecord && IsLastRowOfRecord(child))
                    this.RenderInlineForm(table, tr);
            }
            // When the page did not reach its end and row height is not maintained, a positive
            // pixel height of the scroller is moved to a MaxHeight attribute and the height is
            // cleared. For example, 300px becomes MaxHeight "300" with an empty height.
            if (!pi.EndOfPageReached && tableScroller != null && !MaintainRowHeight)
            {
                if (tableScroller.Height.Type == UnitType.Pixel)
                {
                    if (tableScroller.Height.Value > 0)
                        tableScroller.Attributes["MaxHeight"] = ((int)tableScroller.Height.Value).ToString();
                }
                tableScroller.Height = Unit.Empty;
            }
        }

        /// <summary>
        /// Both values must be positive: page 0 or page size 0 means paging is off.
        /// </summary>
        internal bool IsPagingOn(int curPage, int pageSize)
        {
            return curPage > 0 && pageSize > 0;
        }

        internal bool IsPagingOn()
        {
            return IsPagingOn(CurrentPage, PageSize);
        }

        /// <summary>
        /// Any list-box selection mode other than None counts as selection on.
        /// </summary>
        internal bool IsSelectionOn()
        {
            return !(TableOptions.ListBoxSelectionMode == SelectionMode.None);
        }

        /// <summary>
        /// Only the two multi-select modes count.
        /// </summary>
        internal bool IsMultiSelectOn()
        {
            return TableOptions.ListBoxSelectionMode == SelectionMode.MultiSimple
                || TableOptions.ListBoxSelectionMode == SelectionMode.MultiExtended;
        }

        /// <summary>
        /// Counts the items a group contributes at its top level. With a pass-through grouping
        /// result, this is the group's child count. Otherwise it is the number of child groups that
        /// have at least one filtered record.
        /// </summary>
        int GetFilteredGroupsCount(Group group)
        {
            int count = 0;
            if (group.ParentTable.PassThroughGroupingResult != null)
            {
                count = group.GetChildCount();
            }
            else
            {
                foreach (Group child in group.Groups)
                {
                    if (child.GetFilteredRecordCount() > 0)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Recursively assigns a group's display elements to pages, starting at
        /// curDisplayElementIndex. On return, the index is left on the last element consumed, so
        /// the caller's own increment moves to the next unread element.
        /// </summary>
        private void ParseGroupsAndCreatePages(ChildTable cTable, Group group, ref int curDisplayElementIndex, PageInfoCollection pic)
        {
            Element element = cTable.DisplayElements[curDisplayElementIndex];

            Group elementGroup = element.ParentGroup;

            // The element at the cursor is passed to BeginGroup only if it belongs to this group.
            if (elementGroup != group)
                element = null;

            if (group.IsExpanded)
            {
                if (element != null)
                    pic.BeginGroup(group, element, curDisplayElementIndex);
                else pic.BeginGroup(group, null, -1);

                // The group's content is skipped once enough pages exist, but BeginGroup and
                // EndGroup still bracket it.
                if (!pic.HasGeneratedEnoughPages())
                {
                    //Get the count of visible header, Footer, AddNewRow, filterbar, Record, Group sections.
                    int filteredCount = 0;
                    bool hasInnerGroups = group.Groups.Count > 0;

                    bool includeAddNewRecord = false;

                    Record addNewRecord = group.FindAddNewRecord();
                    if (addNewRecord != null)
                    {
                        includeAddNewRecord = group.IsChildVisible(addNewRecord.ParentSection);
                    }
                    bool includeFilterBar = false;
                    foreach (Section sec in group.Sections)
                    {
                        if (sec is FilterBarSection)
                            includeFilterBar = group.IsChildVisible(sec);
                    }

                    // filteredCount is the number of items the loop must consume: child groups or
                    // filtered records, plus one for a visible add-new row and one for a visible
                    // filter bar.
                    if (hasInnerGroups)
                        filteredCount = GetFilteredGroupsCount(group) + ((includeAddNewRecord) ? 1 : 0) + ((includeFilterBar) ? 1 : 0);
                    else filteredCount = group.FilteredRecords.Count + ((includeAddNewRecord) ? 1 : 0) + ((includeFilterBar) ? 1 : 0);

                    if (element != null)
                    {
                        //adjust curDisplayElementIndex in big sections such as groupheadersection, where there are preview rows in the beginning.
                        int extraCaptionRows = 0;
                        // Moves the cursor past the group's caption rows. With one caption row at
                        // index 5, an empty group leaves the cursor at 5 and returns early, while
                        // a non-empty group moves it to 6.
                        if (element is GridCaptionRow)
                            extraCaptionRows += (element as GridCaptionRow).ParentElement.CaptionRows.Count;

                        if (filteredCount == 0)
                        {
                            curDisplayElementIndex = curDisplayElementIndex + (extraCaptionRows - 1);
                            return;
                        }
                        else
                            curDisplayElementIndex = curDisplayElementIndex + extraCaptionRows;
                    }

                    // i advances only for records, caption-headed groups and a visible filter bar;
                    // other elements do not count toward filteredCount.
                    for (int i = 0; i < filteredCount; )
                    {
                        Element child = cTable.DisplayElements[curDisplayElementIndex];
                        if (child.Kind == DisplayElementKind.Record || child.Kind == DisplayElementKind.AddNewRecord)
                        {
                            // A record spans RowsPerRecord display elements. With 2 rows per
                            // record, the first row is added as a plain element and the second is
                            // added as the record.
                            for (int n = 0; n < this.TableDescriptor.RowsPerRecord - 1; n++)
                            {
                                pic.AddElement(child, curDisplayElementIndex, false, false);
                                curDisplayElementIndex++;
                                child = cTable.DisplayElements[curDisplayElementIndex];
                            }
                            //Add the record
                            pic.AddRecord(child, curDisplayElementIndex);
                            i++;
                        }
                        else if (child.Kind == DisplayElementKind.Caption)
                        {
                            // A caption starts a nested group, which is parsed recursively and
                            // counts as one item.
                            ParseGroupsAndCreatePages(cTable, child.ParentGroup, ref curDisplayElementIndex, pic);
                            i++;
                        }
                        else
                        {
                            // When the page is already full, the trailing elements that follow are
                            // attached to it. The cursor steps back one to offset the increment at
                            // the end of the loop, and because i is unchanged, the next element is
                            // examined on the next pass.
                            if (pic.IsCurrentPageFilled())
                            {
                                AddTrailingElements(cTable, ref curDisplayElementIndex, pic);

                                curDisplayElementIndex--;
                            }
                            else
                            {
                                for (int n = 0; n < this.TableDescriptor.RowsPerRecord - 1; n++)
                                {
                                    pic.AddElement(child, curDisplayElementIndex, false, false);
                                    curDisplayElementIndex++;
                                    child = cTable.DisplayElements[curDisplayElementIndex];
                                }
                                pic.AddElement(child, curDisplayElementIndex, false, true);
                                // A filter bar counts toward filteredCount only if it was found
                                // visible.
                                if (child.Kind == DisplayElementKind.FilterBar)
                                {
                                    if (includeFilterBar)
                                        i++;
                                }
                            }
                        }

                        curDisplayElementIndex++;
                        // Stops once enough pages exist or the cursor reaches the end, so the loop
                        // never reads past the display elements.
                        if (pic.HasGeneratedEnoughPages() || curDisplayElementIndex == cTable.DisplayElements.Count)
                            break;
                    }

                    AddTrailingElements(cTable, ref curDisplayElementIndex, pic);

                    // Steps back over the increment left by the trailing-element scan so the
                    // caller resumes correctly. This is skipped when the group had nothing to
                    // count.
                    if (filteredCount > 0)
                        curDisplayElementIndex--;
                }
                pic.EndGroup(group);
            }
            else
            {
                // A collapsed group adds just its element and the trailing elements after it, then
                // steps back one for the caller's increment.
                pic.AddElement(element, curDisplayElementIndex, false, true);
                curDisplayElementIndex++;

                AddTrailingElements(cTable, ref curDisplayElementIndex, pic);
                curDisplayElementIndex--;
            }
        }

        /// <summary>
        /// Consumes consecutive trailing elements until the end of the list, leaving the cursor on
        /// the first element that is not trailing.
        /// </summary>
        private void AddTrailingElements(ChildTable cTable, ref int curDisplayElementIndex, PageInfoCollection pic)
        {
            while (cTable.DisplayElements.Count > curDisplayElementIndex &&
                IsTrailingElement(cTable.DisplayElements[curDisplayElementIndex]))
            {
                pic.AddTrailingElement(cTable.DisplayElements[curDisplayElementIndex], curDisplayElementIndex);
                curDisplayElementIndex++;
            }
        }

        /// <summary>
        /// Anything other than a record, caption or add-new row is trailing, such as footers,
        /// summaries and column headers.
        /// </summary>
        private bool IsTrailingElement(Element e)
        {
            if (e.Kind != DisplayElementKind.Record &&
                e.Kind != DisplayElementKind.Caption &&
                e.Kind != DisplayElementKind.AddNewRecord)
                return true;

            return false;
        }

        public void MovePreviousPage()
        {
            //if paging is off or this is the first page, return
            if (!IsPagingOn(CurrentPage, PageSize) || CurrentPage < 2)
                return;

            CurrentPage--;
        }

        public void MoveNextPage()
        {
            int currentPage = CurrentPage;
            // if paging is off or this is the last page, return
            if (!IsPagingOn(currentPage, PageSize) || currentPage >= Pages)
                return;

            CurrentPage++;
        }

        /// <summary>
        /// A record's rows count as selected only when the parent record is selected. For multi-row
        /// records, only the first row counts, so each record adds one row to the selection.
        /// </summary>
        bool IsSelectedRecord(Element e, GridTable gTable)
        {
            bool isSelectedRecord = false;
            if (e.ParentRecord != null)
            {
                if (e.ParentRecord.IsSelected())
                    isSelectedRecord = true;
            }

            if (isSelectedRecord)
            {
                GridTableDescriptor tableDescriptor = gTable.TableDescriptor;

                if (tableDescriptor.RowsPerRecord > 1 && e is GridRecordRow)
                {
                    GridRecordRow gRow = e as GridRecordRow;
                    if (gRow.ParentElement.RecordRows.IndexOf(gRow) != 0)
                        isSelectedRecord = false;
                }
            }
            return isSelectedRecord;
        }

        /// <summary>
        /// Builds a GridRow styled from the row style at (rowIndex, -1) and tracks selected and
        /// current rows. It then sets a height by element kind and fills the cells.
        /// </summary>
        private TableRow CreateRowFromDisplayElement(Element e, int rowIndex, GridTable gTable, Table table)
        {
            GridRow tableRow = new GridRow(e, gTable, this, rowIndex);
            GridTableCellStyleInfo rowStyle = gTable.GetTableCellStyle(rowIndex, -1);
            InitRowFromRowStyle(tableRow, rowStyle);

            Element de = CurrentTable.CurrentElement;
            // Nested table elements are never added to the visible selected rows.
            if (IsSelectedRecord(e, gTable) && IsSelectionOn() && e.Kind != DisplayElementKind.NestedTable)
            {
                visibleSelectedRows.Add(tableRow);
            }
            if (e == de)
                CurrentRow = tableRow;

            switch (e.Kind)
            {
                case DisplayElementKind.Record:
                case DisplayElementKind.AddNewRecord:
                    // The first row of the current record becomes CurrentRow and joins
                    // visibleSelectedRows. The Contains check avoids adding it twice after the
                    // selection check above.
                    if (e.ParentRecord == de && (!(e is GridRecordRow) || e.ParentElement.RecordRows.IndexOf(e) == 0))
                    {
                        CurrentRow = tableRow;
                        if (!visibleSelectedRows.Contains(tableRow))
                            visibleSelectedRows.Add(tableRow);
                    }
                    tableRow.Height = gTable.DefaultRecordRowHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;
                case DisplayElementKind.Caption:
                    // A caption becomes current when its section or group is the current element.
                    if (e.ParentSection == de  || e.ParentGroup == de)
                        CurrentRow = tableRow;
                    tableRow.Height = gTable.DefaultCaptionRowHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;
                case DisplayElementKind.ColumnHeader:
                    tableRow.Height = gTable.DefaultColumnHeaderRowHeight;
                    gTable.HeaderList.Add(tableRow);
                    tableRow.VerticalAlign = VerticalAlign.Top;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;
                case DisplayElementKind.GroupHeader:
                    tableRow.Height = gTable.DefaultGroupHeaderSectionHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;

                // Nested tables share the group footer section height.
                case DisplayElementKind.NestedTable:
                case DisplayElementKind.GroupFooter:
                    tableRow.Height = gTable.DefaultGroupFooterSectionHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;

                case DisplayElementKind.GroupPreview:
                    tableRow.Height = gTable.DefaultGroupPreviewSectionHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;

                case DisplayElementKind.RecordPreview:
                    tableRow.Height = gTable.DefaultRecordPreviewRowHeight;
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;

                case DisplayElementKind.Summary:
                    tableRow.Height = gTable.DefaultSummaryRowHeight;
                    // When relations exist, summaries are filled through the table rather than the
                    // new row.
                    if (TableDescriptor.Relations.Count > 0)
                        FillSummaryRowDisplay(table, e, gTable, rowIndex);
                    else
                        FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;

                // None and FilterBar rows are filled without setting a height.
                case DisplayElementKind.None:
                case DisplayElementKind.FilterBar:
                    FillTableRowFromRowElement(tableRow, e, gTable, rowIndex);
                    break;
            }
            return tableRow;
        }

        /// <summary>
        /// Copies the back color. Enabled rows other than previews, summaries, nested tables and
        /// column headers get a client click handler, and hover handlers are added only when a
        /// hover color is set or auto format is on, and never while printing.
        /// </summary>
        void InitRowFromRowStyle(GridRow row, GridTableCellStyleInfo rowStyle)
        {
            row.BackColor = rowStyle.BackColor;

            if (rowStyle.Enabled &&
                row.DisplayElement.Kind != DisplayElementKind.GroupPreview &&
                row.DisplayElement.Kind != DisplayElementKind.Summary &&
                row.DisplayElement.Kind != DisplayElementKind.NestedTable &&
                row.DisplayElement.Kind != DisplayElementKind.ColumnHeader)
            {
                Scripter.AddElementID(row.ClientID);
                Scripter.AddElementEvent(row.ClientID, "onclick", "EG_OnGRClick(event)", false);
                if (TableDescriptor.TableOptions.RecordMouseHoverColor != Color.Empty || UseAutoFormat)
                {
                    if (!m_bIsPrinting)
                    {
                        Scripter.AddElementEvent(row.ClientID, "onmouseover", "EG_OnGRMouseOver( event )", false);
                        Scripter.AddElementEvent(row.ClientID, "onmouseout", "EG_OnGRMouseOut( event )", false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row to the top-level table. Its first cell holds the group header rows, and
        /// when the search box is shown, a second cell holds a search text box and a search button.
        /// </summary>
        private void InitializeGroupDropArea(Table topLevelTable, GridTable gtable)
        {
            bool addSearch = this.ShowSearchBox;

            TableRow gdr = new TableRow();
            if (GroupDropAreaCssClass == string.Empty)
                gdr.BackColor = GetGroupDropAreaBackColor();
            else
                gdr.CssClass = GroupDropAreaCssClass;
            gdr.HorizontalAlign = HorizontalAlign.Justify;

            // The text gets a space on each side before spaces are replaced.
            string rowText = Utils.ReplaceSpaces(" " + GroupDropAreaText + " ");

            TableCell gdc = new TableCell();
            // The server ID and the client ID get the same "td" suffix; script registration uses
            // the client ID.
            gdc.ID = topLevelTable.ID + "td";

            string gdcClientID = topLevelTable.ClientID + "td";

            // Text selection is suppressed only at run time, while the zero border applies in both
            // modes.
            if (!DesignTime)
            {
            Scripter.AddElementID(gdcClientID);
            Scripter.AddElementEvent(gdcClientID, "onselectstart", "return false;", false);
            Scripter.AddStyleAttribute(gdcClientID, "-moz-user-select", "none");
            }
            Scripter.AddStyleAttribute(gdcClientID, "border-width", "0px");

            gdc.HorizontalAlign = HorizontalAlign.Justify;

            Table dropTable = RenderUtils.CreateTable();
            if (GroupDropAreaCssClass == string.Empty)
                dropTable.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
            gdc.Controls.Add(dropTable);
            dropTable.CellPadding = 3;

            AddGroupHeaderRows(dropTable, gtable, rowText);

            // With a control height set, the row height is the sum of the drop table's row
            // heights, so rows of 20 and 24 give 44.
            if (this.Height != System.Web.UI.WebControls.Unit.Empty)
            {
                double rowHeight = 0;
                foreach (TableRow tr in dropTable.Rows)
                {
                    rowHeight += tr.Height.Value;
                }
                gdr.Height = (int)rowHeight;
            }

            gdr.Cells.AddAt(0, gdc);
            // When search is on, the first cell spans one column fewer and the search cell takes
            // the last column. For example, 5 visible columns give a span of 4.
            gdc.ColumnSpan = GetVisibleColsCount(gtable) + (addSearch ? -1 : 0);

            if (addSearch)
            {
                gdc = new TableCell();
                gdc.BorderWidth = 0;

                gdc.HorizontalAlign = HorizontalAlign.Right;

                gdr.Cells.Add(gdc);

                dropTable = RenderUtils.CreateTable();
                if (GroupDropAreaCssClass == string.Empty)
                    dropTable.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
                gdc.Controls.Add(dropTable);

                TableRow sr = new TableRow();

                gdc = new TableCell();

                HtmlInputText searchBox = new HtmlInputText();
                searchBox.ID = this.ID + CONST_SEPARATOR + "SearchBox";
                searchBox.Attributes.Add("onselectstart", "return true");
                searchBox.Value = this.SearchTextBoxValue;
                GridAutoFormatSettingBase autoFormat = null;
                if (UseAutoFormat)
                {
                    autoFormat = OwnAutoFormatImpl.GetCurrentAutoFormat();
                    searchBox.Attributes.Add("class", autoFormat.ButtonBarEditCssClass);

                    searchBox.Style.Add(HtmlTextWriterStyle.Height, "19px");
                }

                gdc.Controls.Add(searchBox);
                sr.Cells.Add(gdc);

                gdc = new TableCell();
                // The cell around the button starts the search on click, while the submit input's
                // own handler returns false, which stops the browser's default form submit.
                gdc.ID = this.ID + CONST_SEPARATOR + "SearchButton";
                string buttonClientID = this.ClientID + CONST_SEPARATOR + "SearchButton";

                HtmlInputSubmit searchButton = new HtmlInputSubmit();
                searchButton.Value = "Search";
                searchButton.ID = this.ID + "_SearchBtn";
                string searchButtonClientId = this.ClientID + "_SearchBtn";
                Scripter.AddElementID(buttonClientID);
                Scripter.AddElementID(searchButtonClientId);
                if (!DesignTime)
                {
                    Scripter.AddElementEvent(buttonClientID, "onclick", "EG_OnSearchStart( this )", false);
                    Scripter.AddElementEvent(searchButtonClientId, "onclick", "return false;", true);
                    Scripter.AddElementAttribute(searchButtonClientId, "title", "Clear the textbox and click" +
                    " on this button to clear the search");
                }
                if (UseAutoFormat)
                {
                    searchButton.Attributes.Add("class", autoFormat.ButtonBarCssClass);

                    searchButton.Style.Add(HtmlTextWriterStyle.Height, "23px");
                }

                gdc.Controls.Add(searchButton);
                sr.Cells.Add(gdc);

                dropTable.Rows.Add(sr);
            }

            topLevelTable.Rows.Add(gdr);
        }

        #endregion
    }
}
