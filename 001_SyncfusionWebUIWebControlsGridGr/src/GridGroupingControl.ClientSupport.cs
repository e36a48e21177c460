/*
 * Builds the client-side script and CSS for the grouping grid, and handles its paging and filter
 * state. The two column-layout methods append JavaScript statements to a StringBuilder that fill
 * the `__gridTable` object. Client column indexes are counted the same way in both: row header at
 * 0, one indent column per grouped column, an optional relation column, then the data columns.
 * Data columns go through AddColumnInfoScript. RenderStyles writes a style block whose class names
 * come from the control's UniqueID and whose bodies come from the Hashtables built by the
 * style-attribute methods. The IPagingContainer members turn a start row index into a 1-based
 * CurrentPage, either by rebinding normally or by raising on-demand events that supply the data
 * and total row count. The filter members add a context menu, keep per-column filter text in view
 * state and turn a filter type string into a RecordFilterDescriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using System.Security.Permissions;
using Syncfusion.Web.UI.WebControls.Tools.Common;
using Syncfusion.Web.UI.WebControls.Tools;
using Menu = Syncfusion.Web.UI.WebControls.Tools.Menu;
using MenuItem = Syncfusion.Web.UI.WebControls.Tools.MenuItem;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
	{
        #region Methods

        #region Javascript Rendering Methods
        /// <summary>
        /// Emits the client layout for records that span several rows. It writes rowsPerRecord,
        /// then a visible-column and columnsInfo entry for each distinct data column, then a
        /// GridMultiRowRecordInfo holding one array of GridColumn entries per record row. Fixed
        /// columns (row header, indents, relation button) are placed only in the first row's list.
        /// It also sets isMultiRowTableShown as a side effect.
        /// </summary>
        private void AddMultiRowInfo(StringBuilder stb, GridTableDescriptor td)
        {
            //set flag to indicate that multi row information has been added.
            isMultiRowTableShown = true;

            // Dragging is switched off only on the first request, which is neither a postback nor
            // a callback; later requests leave AllowDragColumns as it already is.
            if (!Page.IsPostBack && !Page.IsCallback)
            {
                //Disable reordering of columns when in multirow mode
                //because the swapping of columns is too complex to deal with
                //for end user and is not going to produce an as pleasing UI affect
                //as it would in a single row table case. 
                td.TableOptions.AllowDragColumns = false;
            }

            stb.Append(string.Format("__gridTable.rowsPerRecord = {0};\n", td.RowsPerRecord));

            // rowCols holds one ArrayList of GridColumnInfo per record row; its position matches
            // the first index of vcolindex, and both loops below walk it in that order.
            ArrayList rowCols = new ArrayList();
            for (int rowI = 0; rowI < td.RowsPerRecord; rowI++)
            {
                rowCols.Add(new ArrayList());
            }

            // first one is the row header (don't worry we don't need to setup ColumnSets for this one.
            ArrayList fixedCols = rowCols[0] as ArrayList;
            // The row header always takes client index 0 and is added only when shown with a
            // positive width; indent indexes start at 1 either way.
            if (td.TableOptions.ShowRowHeader && td.TableOptions.RowHeaderWidth > 0)
            {
                fixedCols.Add(new GridColumnInfo(0, "RowHdrCol"));
            }


            // indentCount ends as the number of fixed columns after the row header (group indents
            // plus the optional relation column), and every data column index below is offset by
            // it.
            int indentCount = 0;
            for (int i = 0; i < td.GroupedColumns.Count; i++)
            {
                // indent col for every group
                indentCount++;
                fixedCols.Add(new GridColumnInfo(indentCount, "IndentCol"));
            }

            // Only RelatedMasterDetails relations add the expand/collapse column here, whereas
            // AddVisibleColumns also counts UniformChildList relations.
            if (td.Relations.Count > 0)
            {
                bool addColumnForRelations = false;

                foreach (RelationDescriptor rd in td.Relations)
                {
                    GridRelationDescriptor relation = (GridRelationDescriptor)rd;
                    // Check for a master-details relation
                    if (relation.RelationKind == RelationKind.RelatedMasterDetails)
                    {
                        addColumnForRelations = true;
                        break;
                    }
                }
                // Special column for expand/collapse buttons
                if (addColumnForRelations)
                {
                    // Special column for expand/collapse buttons 
                    indentCount++;
                    fixedCols.Add(new GridColumnInfo(indentCount, "IndentCol"));
                }
            }

            //define an array that when indexed with an VisibleColumnSet index returns first, last and total cols per row for column set index.
            int[,] vcolindex = new int[td.RowsPerRecord, td.GetColCount()];
            // -1 marks a cell where no column span starts; only the top-left cell of each span
            // receives its index, so cells covered by a wider span stay -1 and are skipped later.
            Init2dArray(vcolindex, -1);

            //define an array that when indexed with Columnset index returns first, last col, total cols and visiblecolumn index.
            string[] colNames = new string[td.Columns.Count];

            // columnSetCol is the horizontal offset where the current column set begins within the
            // record. colIndex is the running index into colNames, starting at -1 so the first
            // span gets 0.
            int columnSetCol = 0;
            int colIndex = -1;

            foreach (GridColumnSetDescriptor cs in td.ColumnSets)
            {
                int maxWidth = 0;

                // A set's width is the furthest right edge of its spans. For example, spans at
                // Left 0 width 2 and Left 2 width 1 give maxWidth 3, so the next set starts at
                // columnSetCol 3.
                foreach (GridColumnSpanDescriptor csp in cs.ColumnSpans)
                {
                    colIndex++;
                    colNames[colIndex] = csp.Name;
                    // cout all the columns in the column span and offset from columnSetCol
                    Syncfusion.Windows.Forms.Grid.GridRangeInfo csRange = csp.Range;
                    vcolindex[csRange.Top, columnSetCol + csRange.Left] = colIndex;
                    if ((csRange.Left + csRange.Width) > maxWidth)
                        maxWidth = csRange.Left + csRange.Width;
                }
                // then next column set
                columnSetCol += maxWidth;
            }
            // special cases for visible columns that are not inside a column set: one column each, in the first row
            foreach (GridVisibleColumnDescriptor vcol in td.VisibleColumns)
            {
                // A visible column is skipped when its name matches no plain column, or when its
                // mapping name already belongs to a column set. Each remaining column takes one
                // cell in row 0, after all the sets.
                if (td.Columns[vcol.Name] == null || td.ColumnSets.ContainsColumn(td.Columns[vcol.Name].MappingName))
                    continue;
                colIndex++;
                colNames[colIndex] = td.Columns[vcol.Name].MappingName;
                vcolindex[0, columnSetCol] = colIndex;
                columnSetCol++;
            }

            // uniqueTable holds the colIndex values already emitted. Seeding it with -1 makes the
            // empty cells of vcolindex be skipped in the loop below.
            Hashtable uniqueTable = new Hashtable();
            // add column info for table row header
            uniqueTable[-1] = 1;

            int rowIndex = -1;
            // dataColIndex is never reset between rows, so a cell's client index is indentCount
            // plus its running position over all cells, row by row. For example, with indentCount
            // 1 and 3 cells per row, row 0 gets 2,3,4 and row 1 gets 5,6,7, even when some cells
            // are empty.
            int dataColIndex = 0;
            foreach (ArrayList vCols in rowCols)
            {
                rowIndex++;
                int nCols = vcolindex.GetLength(1);
                for (int cs = 0; cs < nCols; cs++)
                {
                    dataColIndex++;
                    int csIndex = vcolindex[rowIndex, cs];
                    if (!uniqueTable.Contains(csIndex))
                    {
                        uniqueTable[csIndex] = 1;
                        vCols.Add(new GridColumnInfo(indentCount + dataColIndex, "DataCol", colNames[csIndex]));
                        // insert columnInfo for data col
                        GridColumnDescriptor col = td.Columns.FindByMappingName(colNames[csIndex]);
                        AddColumnInfoScript(stb, indentCount + dataColIndex, col, td);
                    }
                }
            }



            // The multiRowInfo object is created only after all column entries are pushed. The
            // loop then pushes a row array before its columns, so rows[rowIndex] always exists
            // when it is indexed.
            stb.Append("__gridTable.multiRowInfo = new GridMultiRowRecordInfo();\n");

            rowIndex = -1;
            foreach (ArrayList rowInfo in rowCols)
            {
                // add rows
                rowIndex++;
                stb.Append(string.Format("__gridTable.multiRowInfo.rows.push(new Array);\n"));
                foreach (GridColumnInfo info in rowInfo)
                {
                    // add cols
                    stb.Append(string.Format("__gridTable.multiRowInfo.rows[{0}].push(new GridColumn({1}, \"{2}\", \"{3}\"));\n", rowIndex, info.index, info.colType, info.Name));
                }
            }
        }


        /// <summary>
        /// Emits the single-row client layout: showRowHeader, the row header at index 0 when shown,
        /// one IndentCol per grouped column, and one relation column. Then each visible column
        /// descriptor gets one client index, and all columns of a set share it. For example, with 2
        /// grouped columns, one master-details relation and visible entries A and set S (B, C), the
        /// indexes are indents 1 and 2, relation 3, A 4, and B and C both 5.
        /// </summary>
        private void AddVisibleColumns(StringBuilder stb, GridTableDescriptor td)
        {
            if (td.TableOptions.ShowRowHeader && td.TableOptions.RowHeaderWidth > 0)
            {
                // add column for table row header
                stb.Append("__gridTable.showRowHeader = true; \n");
                stb.Append("__gridTable.visibleColumns.push(new GridColumn(0,\"RowHdrCol\"));\n");
            }
            else
                stb.Append("__gridTable.showRowHeader = false; \n");

            int colIndex = 0;
            for (int i = 0; i < td.GroupedColumns.Count; i++)
            {
                // indent col for every group
                colIndex++;
                stb.Append("__gridTable.visibleColumns.push(new GridColumn(" + colIndex + ",\"IndentCol\"));\n");
            }

            // Both RelatedMasterDetails and UniformChildList relations make this extra column; one
            // qualifying relation is enough.
            if (td.Relations.Count > 0)
            {
                bool addColumnForRelations = false;
                foreach (RelationDescriptor rd in td.Relations)
                {
                    GridRelationDescriptor relation = (GridRelationDescriptor)rd;
                    // Check for a master-details or a child list relation
                    if (relation.RelationKind == RelationKind.RelatedMasterDetails || relation.RelationKind == RelationKind.UniformChildList)
                    {
                        addColumnForRelations = true;
                        break;
                    }
                }
                // Special column for expand/collapse buttons
                if (addColumnForRelations)
                {
                    colIndex++;
                    stb.Append("__gridTable.visibleColumns.push(new GridColumn(" + colIndex + ",\"IndentCol\"));\n");
                }
            }

            // colIndex advances once per visible descriptor even when GetColumns returns an empty
            // list, so later columns keep their positions.
            foreach (GridVisibleColumnDescriptor vcol in td.VisibleColumns)
            {
                // consists either of just one regular column or
                // one or more columns that are part of a column span decriptor
                ArrayList columns = GetColumns(vcol, td);

                colIndex++;

                foreach (GridColumnDescriptor col in columns)
                {
                    AddColumnInfoScript(stb, colIndex, col, td);
                }

            }

            // need to add visible columns for grouped columns not already
            // visible in the itemsarea
            foreach (SortColumnDescriptor sd in td.GroupedColumns)
            {
                // Find returns -1 when a grouped column is not among the visible columns. Such a
                // column still receives its own client index after all visible ones, so the client
                // has sort/group info for it.
                if (td.VisibleColumns.Find(sd.Name) == -1)
                {
                    GridColumnDescriptor col = td.Columns.FindByMappingName(sd.Name);
                    colIndex++;
                    AddColumnInfoScript(stb, colIndex, col, td);
                }
            }

        }

        /// <summary>
        /// Initializes the Two-Dimensional Array specified
        /// </summary>
        /// <param name="array">Two-Dimensional Array to be initialized</param>
        /// <param name="value">Value to be "filled-in"</param>
        private void Init2dArray(int[,] array, int value)
        {
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    array[i, j] = value;
                }
            }
        }

        /// <summary>
        /// Appends two statements per column: a DataCol GridColumn at the client index, and a
        /// GridColumnInfo with the descriptor's index, the constant 25 and five boolean flags. The
        /// arguments are positional, so their order is what the client script reads. The second and
        /// fourth flags both come from AllowDragColumns.
        /// </summary>
        private void AddColumnInfoScript(StringBuilder stb, int colIndex, GridColumnDescriptor col, GridTableDescriptor td)
        {
            stb.Append(@"__gridTable.visibleColumns.push(new GridColumn(" + colIndex + ",\"DataCol\", \"" + col.Name + "\" ));\n");
            stb.Append(@"__gridTable.columnsInfo.push(new GridColumnInfo(" + col.index + "," + 25 + ",");
            // Sorting is reported as allowed only when both the table options and the column
            // itself allow it.
            stb.Append((td.TableOptions.AllowSortColumns && col.AllowSort ? "true" : "false") + ",");
            stb.Append((td.TableOptions.AllowDragColumns ? "true" : "false") + ",");
            stb.Append((col.AllowGroupByColumn ? "true" : "false") + ",");
            stb.Append((td.TableOptions.AllowDragColumns ? "true" : "false") + ",");
            stb.Append((td.AllowColumnResize ? "true" : "false"));
            stb.Append("));\n");

        }

        #endregion

        #region RenderStyles

        /// <summary>
        /// Renders style elements.
        /// </summary>
        private void RenderStyles(HtmlTextWriter writer)
        {
            // The inline style block is written only without auto-format; with auto-format,
            // RegisterResourceFiles registers a CSS link instead. Each rule is "." plus a name
            // from a Get...StyleName method and a body from GetStyleHtml of the matching attribute
            // table. The dragging-header rule needs a non-flat hot-tracking look, the
            // grouping-button rule needs ShowHeaderGroupingIndicators, and the bar-button rule
            // needs at least one button bar.
            if (!UseAutoFormat)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");

                writer.RenderBeginTag(HtmlTextWriterTag.Style);
                writer.WriteLineNoTabs("");
                writer.Write("." + GetColumnHeaderStyleName() + "{" + GetStyleHtml(GetColumnHeaderStyleAttributes()) + "}");

                if (!FlatStyle && HotTrack)
                {
                    writer.WriteLineNoTabs("");
                    writer.Write("." + GetDraggingHeaderStyleName() + "{" + GetStyleHtml(GetDraggingHeaderStyleAttributes()) + "}");
                }

                writer.WriteLineNoTabs("");
                writer.Write("." + GetExpandButtonStyleName() + "{" + GetStyleHtml(GetExpandButtonStyleAttributes()) + "}");
                if (ShowHeaderGroupingIndicators)
                {
                    writer.WriteLineNoTabs("");
                    writer.Write("." + GetGroupingButtonStyleName() + "{" + GetStyleHtml(GetGroupingButtonStyleAttributes()) + "}");
                }

                if (this.ButtonBars.Count > 0)
                {
                    writer.WriteLineNoTabs("");
                    writer.Write("." + GetBarButtonStyleName() + "{" + GetStyleHtml(GetBarButtonStyleAttributes()) + "}");
                }
                writer.RenderEndTag();
                writer.WriteLineNoTabs("");
            }
        }


        /// <summary>
        /// Fixed cursor, overflow and centring for bar buttons; borders follow
        /// AddBtnBordersAttributes using BarButtonBorderColor, so a flat grid with no border color
        /// gets none.
        /// </summary>
        internal Hashtable GetBarButtonStyleAttributes()
        {
            Hashtable styles = new Hashtable();

            styles.Add("cursor", "default");
            //write overflow=hidden to enable processing in NN6 to make the table always fit in the border.
            styles.Add("overflow", "hidden");

            styles.Add("text-align", "center");
            styles.Add("vertical-align", "middle");

            AddBtnBordersAttributes(styles, this.BarButtonBorderColor);
            return styles;
        }

        /// <summary>
        /// There are three cases. When neither flat nor hot-tracking, headers get the raised 3D
        /// border. Otherwise, if the header cell defines borders, the left border's style and color
        /// apply to all sides, with widths 1px top and left, 0 right and bottom. Failing both, only
        /// a 1px solid left border in ControlDark is written.
        /// </summary>
        internal Hashtable GetColumnHeaderStyleAttributes()
        {
            Hashtable attributes = new Hashtable();
            if (!FlatStyle && !HotTrack)
                AddBtnBordersAttributes(attributes, System.Drawing.Color.Empty);
            else if (this.Appearance.ColumnHeaderCell.HasBorders)
            {
                GridBordersInfo bi = Appearance.ColumnHeaderCell.Borders;
                string borderStyle = bi.Left.Style.ToString();
                attributes.Add("border-style", borderStyle);
                attributes.Add("border-width", "1px 0px 0px 1px");
                attributes.Add("border-color", ColorTranslator.ToHtml(bi.Left.Color));
            }
            else
            {
                attributes.Add("border-left-style", "solid");
                attributes.Add("border-left-width", "1px");
                attributes.Add("border-left-color", ColorTranslator.ToHtml(SystemColors.ControlDark));
            }
            return attributes;
        }

        /// <summary>
        /// Borders depend on ExpandButtonBorderColor through AddBtnBordersAttributes; the
        /// background is always written, translated by ColorTranslator.ToHtml.
        /// </summary>
        internal Hashtable GetExpandButtonStyleAttributes()
        {
            Hashtable attributes = new Hashtable();
            this.AddBtnBordersAttributes(attributes, this.ExpandButtonBorderColor);
            attributes.Add("text-align", "center");
            attributes.Add("vertical-align", "middle");

            attributes.Add("background-color", ColorTranslator.ToHtml(ExpandButtonBackColor));

            return attributes;
        }

        /// <summary>
        /// Passing Color.Empty means that, when not flat and hot-tracking, only a solid 1-width
        /// border without a color is added; a flat grid gets no border entries at all.
        /// </summary>
        internal Hashtable GetGroupingButtonStyleAttributes()
        {
            Hashtable attributes = new Hashtable();
            if (!FlatStyle)
                this.AddBtnBordersAttributes(attributes, System.Drawing.Color.Empty);

            attributes.Add("text-align", "center");
            attributes.Add("vertical-align", "middle");
            return attributes;
        }

        /// <summary>
        /// A raised look: bright left and top edges, dark right and bottom edges, from the
        /// brightBtnBorder and darkBtnBorder fields.
        /// </summary>
        internal Hashtable GetDraggingHeaderStyleAttributes()
        {
            Hashtable styles = new Hashtable();
            styles.Add("border-style", "solid");
            styles.Add("border-width", "1");

            styles.Add("border-left-color", ColorTranslator.ToHtml(brightBtnBorder));
            styles.Add("border-top-color", ColorTranslator.ToHtml(brightBtnBorder));

            styles.Add("border-right-color", ColorTranslator.ToHtml(darkBtnBorder));
            styles.Add("border-bottom-color", ColorTranslator.ToHtml(darkBtnBorder));

            styles.Add("cursor", "default");

            return styles;
        }
        /// <summary>
        /// The class names are UniqueID passed through Utils.StripColon and then
        /// Utils.StripUnderline, plus a two-letter suffix per element kind; RenderStyles writes
        /// rules under these same names.
        /// </summary>
        internal string GetColumnHeaderStyleName()
        {
            return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "CH";
        }

        internal string GetDraggingHeaderStyleName()
        {
            return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "DH";
        }

        internal string GetExpandButtonStyleName()
        {
            return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "EB";
        }

        internal string GetGroupingButtonStyleName()
        {
            return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "GB";
        }

        internal string GetBarButtonStyleName()
        {
            return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "BB";
        }


        /// <summary>
        /// Adds nothing when the grid is flat and no color is given. When neither flat nor
        /// hot-tracking, it writes four border shorthands, bright top-left and dark bottom-right.
        /// Otherwise it writes a solid width-1 border, with a color only if one is given.
        /// Hashtable.Add throws on an existing key, so the table must not already contain these
        /// border keys; the callers here add only non-border keys.
        /// </summary>
        private void AddBtnBordersAttributes(Hashtable attributes, System.Drawing.Color borderColor)
        {
            if (!FlatStyle || !borderColor.IsEmpty)
            {
                if (!FlatStyle && !HotTrack)
                {
                    attributes.Add("border-left", ColorTranslator.ToHtml(brightBtnBorder) + " 1px solid");
                    attributes.Add("border-top", ColorTranslator.ToHtml(brightBtnBorder) + " 1px solid");
                    attributes.Add("border-right", ColorTranslator.ToHtml(darkBtnBorder) + " 1px solid");
                    attributes.Add("border-bottom", ColorTranslator.ToHtml(darkBtnBorder) + " 1px solid");
                }
                else
                {
                    attributes.Add("border-style", "solid");
                    attributes.Add("border-width", "1");
                    if (!borderColor.IsEmpty)
                        attributes.Add("border-color", ColorTranslator.ToHtml(borderColor));
                }
            }
        }

        /// <summary>
        /// Applies the same three-way rule as AddBtnBordersAttributes directly to a control's
        /// Style. Here the solid style and width 1 are set first in every non-skipped case, and the
        /// 3D look comes from four separate side colors.
        /// </summary>
        private void AddBtnBorderStyles(WebControl btn, System.Drawing.Color borderColor)
        {
            if (!FlatStyle || !borderColor.IsEmpty)
            {
                btn.Style.Add("border-style", "solid");
                btn.Style.Add("border-width", "1");
                if (!FlatStyle && !HotTrack)
                {
                    btn.Style.Add("border-left-color", ColorTranslator.ToHtml(brightBtnBorder));
                    btn.Style.Add("border-top-color", ColorTranslator.ToHtml(brightBtnBorder));

                    btn.Style.Add("border-right-color", ColorTranslator.ToHtml(darkBtnBorder));
                    btn.Style.Add("border-bottom-color", ColorTranslator.ToHtml(darkBtnBorder));
                }
                else
                {
                    if (!borderColor.IsEmpty)
                        btn.Style.Add("border-color", ColorTranslator.ToHtml(borderColor));
                }
            }

        }

        #endregion

        


        /// <summary>
        /// A visible column name is first looked up as a plain column, giving a one-item list.
        /// Failing that, the column set with that name gives one entry per span, looked up by
        /// mapping name. If neither matches, the list is empty.
        /// </summary>
        private ArrayList GetColumns(GridVisibleColumnDescriptor vcol, GridTableDescriptor td)
        {
            ArrayList columns = new ArrayList();
            GridColumnDescriptor col = td.Columns[vcol.Name];
            if (col != null)
            {
                columns.Add(col);
                return columns;
            }
            // find column span that had that name
            if (td.ColumnSets.Count > 0)
            {
                GridColumnSetDescriptor cs = td.ColumnSets.GetColumnSetDescriptor(vcol.Name);
                if (cs != null)
                {
                    foreach (GridColumnSpanDescriptor csd in cs.ColumnSpans)
                    {
                        columns.Add(td.Columns.FindByMappingName(csd.Name));
                    }
                }
            }
            return columns;
        }

        #region PreRender Methods

        /// <summary>
        /// A new resource manager is created on every call. The auto-format CSS link is registered
        /// first. At design time no scripts are registered. A disabled grid gets only the common
        /// set and the object scripts, and the selection manager script is added only with
        /// AllowDragOnSelect. FlushRegistrationData runs after every registration and before the
        /// base call.
        /// </summary>
        protected override void RegisterResourceFiles()
        {

            ggwrmWebResourceManager = new GroupingGridWebResourceManager(this);
            if (this.UseAutoFormat)
            {
                string autoFormatCSSLink = this.OwnAutoFormatImpl.GetAutoFormatCSSLink(AutoFormat);
                ggwrmWebResourceManager.RegisterClientCSSResource(autoFormatCSSLink, EResourceScope.AssemblyScope, this.CssClass);
            }

            if (!this.DesignTime)
            {
                ggwrmWebResourceManager.RegisterNeededCommonScriptSet();
                if (Enabled)
                {
                    if (AllowDragOnSelect)
                        ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridSelectionManager.js", EResourceScope.AssemblyScope);
                    ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridDnDScript.js", EResourceScope.AssemblyScope);
                    ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridDnDManager.js", EResourceScope.AssemblyScope);
                    ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridScript.js", EResourceScope.AssemblyScope);
                }
                ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridObject.js", EResourceScope.AssemblyScope);
                ggwrmWebResourceManager.RegisterClientScriptResource("EssentialGridTableObject.js", EResourceScope.AssemblyScope);
                ggwrmWebResourceManager.RegisterClientScriptResource("EGMultiRowTableObject.js", EResourceScope.AssemblyScope);

            }

            ggwrmWebResourceManager.FlushRegistrationData();
            base.RegisterResourceFiles();
        }
        #endregion

        #region IPagingContainer Members

        int IPagingContainer.MaximumRows
        {
            get
            {
                return this.PageSize;
            }
        }

        int IPagingContainer.StartRowIndex
        {
            get
            {
                // CurrentPage is 1-based, so PageSize 10 on page 3 gives a start row of 20.
                return this.PageSize * (this.CurrentPage - 1);
            }
        }

        bool IPagingContainer.IsPagingOnDemand
        {
            get
            {
                // A value never stored in view state reads as false.
                object obj = this.ViewState["IsPagingOnDemand"];
                if (obj == null) return false;
                return (bool)obj;
            }
            set
            {
                this.ViewState["IsPagingOnDemand"] = value;
            }
        }

        /// <summary>
        /// Handlers are kept in the control's Events list under EventTotalRowCountAvailable, which
        /// OnPagingContainerTotalRowCountAvailable reads back.
        /// </summary>
        event EventHandler<GridPagerEventArgs> IPagingContainer.TotalRowCountAvailable
        {
            add
            {
                Events.AddHandler(EventTotalRowCountAvailable, value);

            }
            remove
            {
                Events.RemoveHandler(EventTotalRowCountAvailable, value);
            }
        }

        /// <summary>
        /// Raises the TotalRowCountAvailable event.
        /// </summary>
        /// <param name="e">The <see cref="GridPagerEventArgs"/>
        /// instance containing the event data.</param>
        protected virtual void OnPagingContainerTotalRowCountAvailable(GridPagerEventArgs e)
        {
            EventHandler<GridPagerEventArgs> Ev =
                (EventHandler<GridPagerEventArgs>)Events[EventTotalRowCountAvailable];

            if (Ev != null)
                Ev(this, e);
        }


        /// <summary>
        /// Allow pagination in process when condition is true
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <returns>A boolean value, to return True if it is not necessary to paginate</returns>
        private bool CheckPagingOnDemand(int startRowIndex)
        {
            // Returns the stored on-demand flag, but clears it when the requested start row falls
            // within rows already present. startIndex is the position of the first display element
            // that is neither caption nor record. Each expanded top-level group then adds its
            // child count (with pass-through grouping) or its filtered record count, and the flag
            // drops once startRowIndex is below the running total. For example, with startIndex 1
            // and one expanded group of 5, the total is 6: row 0 pages normally, row 10 stays on
            // demand. With no such element, the flag is unchanged.
            bool isPagingOnDemand = ((IPagingContainer)this).IsPagingOnDemand;

            if (isPagingOnDemand)
            {
                int index = -1;
                int startIndex = -1;
                foreach (Element dr in (RuntimeElementsInTableCollection)this.Table.TopLevelGroup.DisplayElements)
                {
                    index += 1;
                    if (dr.Kind != DisplayElementKind.Caption && dr.Kind != DisplayElementKind.Record)
                    {
                        startIndex = index;
                        break;
                    }
                }

                if (startIndex > -1)
                {
                    foreach (Group group in this.Table.TopLevelGroup.Groups)
                    {
                        if (group.IsExpanded)
                        {
                            if (group.ParentTable.PassThroughGroupingResult != null)
                            {
                                startIndex += group.GetChildCount();
                            }
                            else
                            {
                                startIndex += group.GetFilteredRecordCount();
                            }
                            if (startRowIndex < startIndex)
                            {
                                isPagingOnDemand = false;
                            }
                        }
                    }
                }

            }

            return isPagingOnDemand;
        }

        /// <summary>
        /// currentPage is zero-based: start row 25 with 10 rows gives 2, stored as CurrentPage 3.
        /// maximumRows must be nonzero, because the integer division throws otherwise. PageSize is
        /// updated before either path runs.
        /// </summary>
        void IPagingContainer.SetPagingParameters(int startRowIndex, int maximumRows, bool databind)
        {
            int currentPage = startRowIndex / maximumRows;
            this.PageSize = maximumRows;
            if (!this.CheckPagingOnDemand(startRowIndex))
            {
                // Normal paging acts only when the page actually changes. With databind, a
                // BeginMove handler may cancel the move; EndMove is raised only if the move was
                // not cancelled, but RequiresDataBinding is set in both cases.
                if ((this.CurrentPage - 1) != currentPage)
                {
                    bool cancel = false;
                    if (databind)
                    {
                        CurrentRecordContextChangeEventArgs args = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.BeginMove, this.CurrentTable, this.CurrentTable.CurrentElement, true);
                        this.OnCurrentRecordContextChange(args);
                        cancel = args.Cancel;
                    }
                    if (!cancel)
                    {
                        CurrentPage = currentPage + 1;
                        if (databind)
                        {
                            CurrentRecordContextChangeEventArgs args = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.EndMove, this.CurrentTable, this.CurrentTable.CurrentElement, true);
                            this.OnCurrentRecordContextChange(args);
                        }
                    }
                    if (databind)
                        RequiresDataBinding = true;
                }
            }
            else if (databind)
            {
                // Get Dataset and assign the dataset to DataSource
                GridPagerOnDemandDataSourceLoadArgs args = new GridPagerOnDemandDataSourceLoadArgs(startRowIndex, maximumRows);
                OnPagingContainerDemandDataSourceLoadAvailable(args);
                if (args.PagedDataSource != null)
                {
                    DataSource = args.PagedDataSource;
                }

                // Get the TotalRowCount
                GridPagerOnDemandTotalRowCountArgs countArgs = new GridPagerOnDemandTotalRowCountArgs();
                OnPagingContainerDemandTotalRowCountAvailable(countArgs);
                // A zero or negative count from the handler becomes 0. When columns are grouped,
                // GetGroupCount is added, and that total is passed to TotalRowCountAvailable
                // subscribers.
                int totalRowCount = countArgs.TotalRowCount > 0 ? countArgs.TotalRowCount : 0;
                if (TableDescriptor.GroupedColumns.Count > 0)
                {
                    totalRowCount = totalRowCount + this.GetGroupCount();
                }

                OnPagingContainerTotalRowCountAvailable(new GridPagerEventArgs(startRowIndex, maximumRows, totalRowCount));

                this.CurrentPage = currentPage + 1;
                // _isAlreadyPaged records that this page came from the on-demand path.
                _isAlreadyPaged = true;
            }
        }

        event System.EventHandler<GridPagerOnDemandDataSourceLoadArgs> IPagingContainer.OnDemandDataSourceLoad
        {
            add
            {
                Events.AddHandler(EventOnDemandDataSource, value);

            }
            remove
            {
                Events.RemoveHandler(EventOnDemandDataSource, value);
            }
        }

        event System.EventHandler<GridPagerOnDemandTotalRowCountArgs> IPagingContainer.OnDemandTotalRowCount
        {
            add
            {
                Events.AddHandler(EventOnDemandTotalRowCount, value);

            }
            remove
            {
                Events.RemoveHandler(EventOnDemandTotalRowCount, value);
            }
        }

        /// <summary>
        /// Raises the OnDemandDataSourceLoad event.
        /// </summary>
        /// <param name="args">The <see cref="GridPagerOnDemandDataSourceLoadArgs"/>
        /// instance containing the event data.</param>
        protected virtual void OnPagingContainerDemandDataSourceLoadAvailable(GridPagerOnDemandDataSourceLoadArgs args)
        {
            EventHandler<GridPagerOnDemandDataSourceLoadArgs> Ev =
                (EventHandler<GridPagerOnDemandDataSourceLoadArgs>)Events[EventOnDemandDataSource];

            if (Ev != null)
                Ev(this, args);
        }

        /// <summary>
        /// Raises the OnDemandTotalRowCount event.
        /// </summary>
        /// <param name="args">The <see cref="GridPagerOnDemandTotalRowCountArgs"/>
        /// instance containing the event data.</param>
        protected virtual void OnPagingContainerDemandTotalRowCountAvailable(GridPagerOnDemandTotalRowCountArgs args)
        {
            EventHandler<GridPagerOnDemandTotalRowCountArgs> Ev =
                (EventHandler<GridPagerOnDemandTotalRowCountArgs>)Events[EventOnDemandTotalRowCount];

            if (Ev != null)
                Ev(this, args);
        }


        #endregion

        #region Context Menu for filter

        /// <summary>
        /// The filter menu is created only if no control with ID plus "InnerMenu" exists yet, so
        /// repeated calls add it once. Without active filtering mode it lists every
        /// FilterBoxConstants.ComparerList entry; with active filtering mode it has only
        /// "NoFilter". Item selection is handled by the client function named in
        /// FilterBoxConstants.ClientItemOnSelect.
        /// </summary>
        private void AddContextMenu()
        {
            if (this.FindControl(this.ID + "InnerMenu") == null)
            {
                Menu filterMenu = new Menu();
                filterMenu.ID = this.ID + "InnerMenu";
                filterMenu.ContextMenu = ContextMenuType.Body;
                filterMenu.AutoFormat = "Lucent Blue";
                filterMenu.Layout = MenuPanelLayout.Vertical;
                filterMenu.ClientSideOnItemSelect = FilterBoxConstants.ClientItemOnSelect;
                if (!TopLevelGroupOptions.AllowActiveFilteringMode)
                {
                    foreach (string item in FilterBoxConstants.ComparerList)
                    {
                        filterMenu.Items.Add(new MenuItem(item));
                    }
                }
                else
                {
                    filterMenu.Items.Add(new MenuItem("NoFilter"));
                }
                Controls.Add(filterMenu);
            }
        }

        /// <summary>
        /// Created lazily: the first read stores an empty dictionary in view state, so the same
        /// instance is returned and kept across requests. Keys are column names and values are
        /// their filter text.
        /// </summary>
        internal Dictionary<string, string> SavedFilterText
        {
            get
            {
                object obj = this.ViewState["SavedFilterTextCell"];
                if (obj == null)
                    return (Dictionary<string, string>)(this.ViewState["SavedFilterTextCell"] = new Dictionary<string, string>());
                return (Dictionary<string, string>)obj;

            }
        }

        /// <summary>
        /// A "NoFilter" type or "Clear" text removes the column's entry; anything else adds the
        /// entry or overwrites it. ColKeyExists is found by scanning the keys with ordinal string
        /// equality. When the dictionary is empty, a clear request does nothing.
        /// </summary>
        private void AddSavedFilterData(string colName, string filterText, string filterType)
        {
            if (SavedFilterText.Count > 0)
            {
                bool ColKeyExists = false;
                IEnumerator<string> colEnum = SavedFilterText.Keys.GetEnumerator();
                while (colEnum.MoveNext())
                {
                    if (colEnum.Current == colName)
                    {
                        ColKeyExists = true;
                        break;
                    }

                }
                if (filterType != "NoFilter" && filterText != "Clear")
                {
                    if (ColKeyExists)
                        SavedFilterText[colName] = filterText;
                    else
                        SavedFilterText.Add(colName, filterText);
                }
                else
                {
                    if (ColKeyExists)
                        SavedFilterText.Remove(colName);
                }
            }
            else
            {
                if (filterType != "NoFilter" && filterText != "Clear")
                {
                    SavedFilterText.Add(colName, filterText);
                }
            }
        }

        /// <summary>
        /// Uses the same "NoFilter"/"Clear" rule as AddSavedFilterData, removing the table's record
        /// filter named after the column. Otherwise a new descriptor named after the column is
        /// built with a single condition and added. A filterType outside the listed cases adds the
        /// descriptor with no condition or expression.
        /// </summary>
        private void ProcessFilters(string filterType, string filterString, GridColumnDescriptor column)
        {
            RecordFilterDescriptor recordFilter = new RecordFilterDescriptor(column.Name);
            if (filterType == "NoFilter" || filterString=="Clear")
            {
                if (column.TableDescriptor.RecordFilters.Contains(column.Name))
                {
                    column.TableDescriptor.RecordFilters.Remove(column.Name);
                }
            }

            else
            {
                switch (filterType)
                {
                    case "Equals":
                        recordFilter.Conditions.Add(FilterCompareOperator.Equals, filterString);
                        break;
                    case "NotEquals":
                        recordFilter.Conditions.Add(FilterCompareOperator.NotEquals, filterString);
                        break;
                    case "GreaterThan":
                        recordFilter.Conditions.Add(FilterCompareOperator.GreaterThan, filterString);
                        break;
                    case "GreaterThanOrEqualTo":
                        recordFilter.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, filterString);
                        break;
                    case "LessThan":
                        recordFilter.Conditions.Add(FilterCompareOperator.LessThan, filterString);
                        break;
                    case "LessThanOrEqualTo":
                        recordFilter.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, filterString);
                        break;
                    case "Like":
                        recordFilter.Conditions.Add(FilterCompareOperator.Like, filterString);
                        break;
                    case "Match":
                        recordFilter.Conditions.Add(FilterCompareOperator.Match, filterString);
                        break;
                    // Active filtering is a prefix match through an expression rather than a
                    // condition. For a column City it takes the form [City] LIKE '<escaped
                    // text>*', with the text passed through EscapeLikeText.
                    case "ActiveFilter": recordFilter.Expression = String.Format("[{0}] LIKE '{1}*'", column.Name, EscapeLikeText(filterString)); recordFilter.Name = column.Name; break;
                }
                column.TableDescriptor.RecordFilters.Add(recordFilter);

            }
        }
        #endregion

        #endregion
	}
}
