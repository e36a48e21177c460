/*
 * Handles the grid's postback events and also holds the constructor, Dispose and the auto-format
 * plumbing. RaisePostBackEvent sends a JSON argument to ProcessJSONClientEvent and any other
 * string to ProcessClientEvent. ProcessClientEvent splits the string into an event type, a source
 * type, an active element key and an argument, then changes sorting, grouping, column order or
 * width, filters, the search filter, paging, printing, navigation or editing. Button bar actions
 * first raise OnBarButtonItemClicked, and a handler that sets Handled stops the built-in action.
 * Many cases end in DoDataBound, and PRINT_END expects the view state values that PRINT_START
 * stored.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Windows.Forms.Design;
using System.Web.UI.HtmlControls;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.Collections;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using Syncfusion.Web.UI.WebControls.Shared;
using GridToolTipInfo = Syncfusion.Web.UI.WebControls.Shared.GridToolTipInfo;
using Alignment = Syncfusion.Web.UI.WebControls.Shared.Alignment;
using System.Web.Script.Serialization;
using Syncfusion.Documentation;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Shared.Common.Designers;
using VerticalAlignment = Syncfusion.Web.UI.WebControls.Shared.VerticalAlignment;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents an Essential Grid for ASP.NET GridGroupingControl control.
	/// </summary>
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, System.Web.UI.IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
    {
        #region Fields
        private bool m_bEnsureSelection = true;
        private bool m_bMaintainRowHeight = true;
        private bool m_bIsInitializing = true;
        private int sortImgWidth = 18;
        private int groupImgWidth = 15;
        private int arrowImgWidth = 11;
        /// <summary>
        /// Both button border colors start as Color.Empty and are set to White and Gray in the
        /// constructor.
        /// </summary>
        internal Color brightBtnBorder = Color.Empty;
        internal Color darkBtnBorder = Color.Empty;
        private Color m_cDragSelectionBackColor = Color.Yellow;
        private string m_sClientSideOnContextMenu = string.Empty;
        private string m_sClientSideOnSelectionChanged = string.Empty;
        private string m_sClientSideOnRecordClick = string.Empty;
        private bool m_bShouldRestoreScrollPosition = true;
        private readonly string InitializeEssentialGridObjectScriptKey = "InitializeEssentialGridObject";
        private Hashtable headerSamples = new Hashtable();
        private ArrayList visibleSelectedRows = new ArrayList();
        private Hashtable htTablesByTdid = new Hashtable();
        private int editControlIndex = -1;
        private int focusedColumnIndex = -1;
        private string warningMessage = string.Empty;
        private string _sClientSideOnRowMouseOver = string.Empty;
        private string _sClientSideOnRowMouseOut = string.Empty;
        private string _sClientSideOnBeginDragRows = string.Empty;
        private string _sClientSideRowsDropping = string.Empty;
        private string versionInfo = "";
        private int typePropertiesCount = -1;
        internal ArrayList tdPropertiesCache = new ArrayList();
        private int pdcPropertiesCount = -1;
        private Hashtable htIndentInfo = new Hashtable();
        private Hashtable uniqueIdPropNameVsPropValue = new Hashtable();
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GridGroupingControl"/> class.
        /// </summary>
        public GridGroupingControl() : 
                base( "_ggc", null)
		{
            // The license is validated only when the security permission check succeeds, so the
            // constructor does not fail in environments where that permission is not granted.
            if (Utilities.IsSecurityPermissionAvailable())
            {
                Utilities.ValidateLicense(typeof(GridGroupingControl));
            }

            brightBtnBorder = Color.FromKnownColor( System.Drawing.KnownColor.White );
            darkBtnBorder = Color.FromKnownColor( System.Drawing.KnownColor.Gray );

            // The callback waiting popup text and the button bar collection must exist before any
            // rendering or event handling that reads them.
            CallbackEnabler.WaitingPopupText = c_sDefaultWaitingPopupText;
            buttonBars = new ButtonBarCollection( this );

            // Registers the grouping cell object factory with the shared grid factory provider, so
            // the cell objects the grid creates come from that factory.
            Syncfusion.Windows.Forms.Grid.GridFactoryProvider.Init( new GridGroupingCellObjectFactory( ) );
        }
        #endregion

        #region Overriden methods - Dispose
        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // In the designer the saved design-time images are cleared; at run time the script
            // builder is cleared instead. Base disposal runs in both cases.
            if ( InDesigner )
            {
                ImageHolder.ClearSavedImages( );
            }
            else if ( Scripter != null )
            {
                Scripter.Clear(); // release any references
            }

            base.Dispose();
        } //Dispose
        #endregion

        #region CssClass
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InDesigner
        {
            get
            {
                // Mirrors the control's DesignTime value, so design-only code paths can test it
                // under a clearer name.
                return DesignTime;
            }
        }

        string IImagePropertiesOwner.GetResolvedImageFilesPath(string filename)
        {
            // The image is looked up as an embedded web resource whose name is the fixed resources
            // prefix followed by the trimmed file name, e.g. " sort.gif " becomes the prefix plus
            // "sort.gif". Any exception, such as having no Page yet, leaves the empty string as
            // the result.
            string sPath = string.Empty;
            try
            {               
                sPath = this.Page.ClientScript.GetWebResourceUrl(typeof(GridGroupingControl),
                    "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images." + filename.Trim());
            }
            catch (Exception)
            {
            }            

            return sPath;
        } //GridGroupingControl.GetResolvedImageFilesPath

        void ResolveResourceFiles()
        {
        }

        #endregion CssClass

        #region Auto Format
        /// <summary>
        /// Gets or sets a predefined color, border style, and other formatting attributes for the control. 
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        Browsable(true), 
		Description("Predefined set of colors, border styles, and other settings."),
         DefaultValue("None"),
         TypeConverter(typeof(AutoFormatAsStringConverter))]
		public string AutoFormat
        {
            get{
                               
                    // The value lives in view state, so it survives postbacks; a null or empty
                    // stored value is reported as "None".
                    string myAutoFormat = (string)ViewState["AutoFormat"];

                    if (string.IsNullOrEmpty(myAutoFormat))
                        return "None";

                return (string)ViewState["AutoFormat"];
            }
            set{
                
                ViewState["AutoFormat"] = value;
            }
        }

       
		internal GridAutoFormatImpl OwnAutoFormatImpl
        {
            get{
                // Created lazily on first use and then reused, so every IAutoFormat member below
                // works on the same implementation object.
                if( m_mafAutoFormatImpl == null )
                    m_mafAutoFormatImpl = new GridAutoFormatImpl( this );
                return m_mafAutoFormatImpl;
            }
        }
		
        string[] IAutoFormat.AutoFormats
        {
            get
            {
                return OwnAutoFormatImpl.AutoFormats;
            }
        }

        string IAutoFormat.GetAutoFormatCSSLink(string sAutoFormat)
        {
            return OwnAutoFormatImpl.GetAutoFormatCSSLink( sAutoFormat );
        }

        bool IAutoFormat.HasItems
        {
            get
            {
                // Always true, so designers treat this control as having auto-format entries.
                return true;
            }
        }

        CommonAutoFormatBase IAutoFormat.GetCurrentAutoFormat()
        {
            return OwnAutoFormatImpl.GetCurrentAutoFormat( );
        }

        internal bool UseAutoFormat
        {
            get
            {
                // The comparison is exact and case-sensitive, so only the literal "None" (or an
                // unset value, which the getter turns into "None") disables auto-formatting.
                return AutoFormat != "None";
            }
        }

		#endregion Auto Format

        #region Event Handling

		private void ProcessClientEvent(string eventArgument)
		{
			// All four parts start empty and are filled by ParseEventArgument; an event with no
			// type or no active element key is ignored entirely.
			string type = string.Empty;
			string sourceType = string.Empty;
			string activeElement = string.Empty;
			string argument = string.Empty;
			ParseEventArgument(eventArgument,ref type, 
				ref sourceType, ref activeElement, 
				ref argument);

            if (type != string.Empty && activeElement != string.Empty)
            {
                // Any recognised event asks for focus to return to the grid after the round trip.
                forceFocusOnGrid = true;

                switch (type)
                {
                    case "SORT":
                        CheckBrowseMode();
                        GridTable tableSort = null;
                        bool inHeader = true;

                        // The key resolves to a column and its table; inHeader tells whether the
                        // click came from a column header or a group drop area, which picks column
                        // or group sorting in ChangeSorting.
                        GridColumnDescriptor colSortDescr = Utils.GetColumnFromKey(activeElement, Table, out tableSort, out inHeader);
                        
                        if (colSortDescr.TableDescriptor.TableOptions.AllowSortColumns)
                        {
                            ChangeSorting(colSortDescr, tableSort, inHeader);

                            DoDataBound();
                        }

                        break;
                    case "GROUP":
                        CheckBrowseMode();
                        GridTable tableGroup = null;
                        // The argument is the target position in the grouped columns, and -1 means
                        // append after the current last grouped column.
                        GridColumnDescriptor colGroupDescr = Utils.GetColumnFromKey(activeElement, Table, out tableGroup, out inHeader);


                        int colIndex = Convert.ToInt32(argument);
                        if (colIndex == -1)
                            colIndex = tableGroup.TableDescriptor.GroupedColumns.Count;

                        ListSortDirection lsd = ListSortDirection.Ascending;

                        // Grouping needs the column sorted: an existing sort direction is reused,
                        // otherwise an ascending sort is inserted at the same position as the new
                        // group.
                        if (tableGroup.TableDescriptor.SortedColumns.Contains(colGroupDescr.MappingName))
                            lsd = tableGroup.TableDescriptor.SortedColumns[colGroupDescr.MappingName].SortDirection;
                        else
                        {
                            SortColumnDescriptor sortColumnDescr = new SortColumnDescriptor(colGroupDescr.MappingName, lsd);
                            tableGroup.TableDescriptor.SortedColumns.Insert(colIndex, sortColumnDescr);
                        }

                        SortColumnDescriptor sortColumn = new SortColumnDescriptor(colGroupDescr.MappingName, lsd);

                        // Grouping toggles: a column that is already grouped is removed from the
                        // grouped columns, otherwise it is inserted at colIndex with the sort
                        // direction found above.
                        if (tableGroup.TableDescriptor.GroupedColumns.IndexOf(colGroupDescr.MappingName) != -1)
                        {
                            sortColumn.SortDirection = tableGroup.TableDescriptor.GroupedColumns[colGroupDescr.MappingName].SortDirection;

                            tableGroup.TableDescriptor.GroupedColumns.Remove(sortColumn.Name);
                        }
                        else
                            tableGroup.TableDescriptor.GroupedColumns.Insert(colIndex, sortColumn);

                        // Asks rendering to bring the current record back into view after the
                        // regroup.
                        ensureCurrentRecordVisible = true;

                        break;
                    case "UNGROUP":
                        CheckBrowseMode();
                        GridTable tableUngroup = null;
                        GridColumnDescriptor col = Utils.GetColumnFromKey(activeElement, Table, out tableUngroup, out inHeader);

                        // The argument is the drop position in the column list; -1 keeps the
                        // column where it is.
                        int newIndex = Convert.ToInt32(argument);
                        if (newIndex == -1)
                            newIndex = col.index;

                        if (newIndex != col.index && tableUngroup.TableOptions.AllowDragColumns)
                        {
                            // Moving to the right is one less because the column leaves its old
                            // slot first, e.g. col.index 2 dropped at 5 lands at 4.
                            if (col.index < newIndex)
                                newIndex--;

                            tableUngroup.TableDescriptor.Columns.Move(col.index, newIndex);
                        }

                        // Ungrouping also drops the column's sort entry, so the column is no
                        // longer sorted by that field.
                        if (tableUngroup.TableDescriptor.SortedColumns.Contains(col.MappingName))
                            tableUngroup.TableDescriptor.SortedColumns.Remove(col.MappingName);

                        tableUngroup.TableDescriptor.GroupedColumns.Remove(col.MappingName);

                        break;
                    case "MOVECOLUMN":
                        GridTable tableMove = null;
                        GridColumnDescriptor colDescr = Utils.GetColumnFromKey(activeElement, Table, out tableMove, out inHeader);

                        // The argument is an index into all columns and is converted to the
                        // matching index in the visible columns before the move, since hidden
                        // columns would otherwise shift the target.
                        int newToIndex = Convert.ToInt32(argument);

                        int newToVisibleIndex = Utils.ConvertColumnsIndexToVisibleColumnsIndex(newToIndex, tableMove.TableDescriptor);
                        int fromIndex = tableMove.TableDescriptor.VisibleColumns.IndexOf(colDescr.Name);

                        tableMove.TableDescriptor.VisibleColumns.Move(fromIndex, newToVisibleIndex);
                        break;

                    case "RESIZECOLUMN":
                        // The active element names the column and the argument carries the new
                        // width.
                        ResizeColumn(activeElement, argument);
                        break;

                    case "GROUP_EXPAND":
                        // The key can resolve to a group, which just toggles, or to a record,
                        // which toggles and then becomes the current element.
                        object target = Utils.GetTableElement(activeElement, Table);
                        if (target is Group)
                        {
                            ((Group)target).IsExpanded = !((Group)target).IsExpanded;
                        }
                        else if (target is Record)
                        {
                            Record record = (Record)target;
                            bool expand = !record.IsExpanded;
                            record.IsExpanded = expand;

                            // When a record with exactly one nested table is expanded, that nested
                            // table is expanded as well, so its rows show in one click.
                            if (expand && record.HasNestedTables)
                            {
                                if (record.NestedTables.Count == 1)
                                    record.NestedTables[0].IsExpanded = true;
                            }

                            SetCurrentElement(target as Element);
                        }

                        break;
                    case "START_EDIT":
                        bool forward = true;
                        // A button bar source with a button id raises the bar button click first;
                        // a handler that sets Handled cancels the edit start.
                        if (sourceType == "BB" && argument != "")
                        {
                            ButtonBarItem b = ParseBarButtonID(argument);
                            ButtonBarItemClickEventArgs eva = new ButtonBarItemClickEventArgs(b);

                            OnBarButtonItemClicked(eva);
                            forward = !eva.Handled;
                        }

                        if (!forward)
                            return;

                        this.CurrentTable.BeginEdit();
                        break;
                    case "PRINT_START":
                        bool forwardPrint = true;
                        if (sourceType == "BB" && argument != "")
                        {
                            ButtonBarItem b = ParseBarButtonID(argument);
                            ButtonBarItemClickEventArgs eva = new ButtonBarItemClickEventArgs(b);

                            OnBarButtonItemClicked(eva);
                            forwardPrint = !eva.Handled;
                        }

                        if (!forwardPrint)
                            return;

                        CheckBrowseMode();
                        // Page size, expanded rows, height and width are saved to view state so
                        // PRINT_END can restore them after the print layout is sent.
                        this.ViewState["PageSizeBeforePrint"] = PageSize;
                        this.ViewState["RowStatesBeforePrint"] = GetExpandedState();
                        this.ViewState["HeightBeforePrint"] = this.Height;
                        this.ViewState["WidthBeforePrint"] = Width;

                        // The print layout clears height and width, expands groups and sets
                        // PageSize to 0 so every row is rendered on one page.
                        Height = Unit.Empty;
                        Width = Unit.Empty;

                        Table.TopLevelGroup.ExpandAllGroups(false);

                        PageSize = 0;

                        m_bIsPrinting = true;

                        string tempAutoFormatCSS = CssClass;
                        string tempResolver = ggwrmWebResourceManager.GetCommonHtmlWebResourceUrl(EResourceHtml.WebControls_Grouping);

                        // This script runs on the client after the callback response and calls the
                        // client grid object's Print with the grouping HTML resource URL and the
                        // current CSS class.
                        this.CallbackEnabler.AfterCallbackResponseScriptInternal = "var gridObj = __EssentialGridCollection.Get('" + this.ClientID + "');gridObj.Print('" + tempResolver + "', '" + tempAutoFormatCSS + "');";

                        DoDataBound();
                        break;
                    case "PRINT_END":
                        CheckBrowseMode();
                        // Expects the four values stored by PRINT_START; once restored they are
                        // set to null so they do not stay in view state.
                        PageSize = (int)this.ViewState["PageSizeBeforePrint"];

                        SetExpandedState(this.ViewState["RowStatesBeforePrint"]);

                        Height = (Unit)this.ViewState["HeightBeforePrint"];
                        Width = (Unit)this.ViewState["WidthBeforePrint"];

                        this.ViewState["PageSizeBeforePrint"] = null;
                        this.ViewState["RowStatesBeforePrint"] = null;
                        this.ViewState["HeightBeforePrint"] = null;
                        this.ViewState["WidthBeforePrint"] = null;

                        break;
                    case "MOVETO":
                        object objectToMove = Utils.GetTableElement(activeElement, Table);

                        // An unresolved key leaves the current element unchanged.
                        if (objectToMove == null)
                            return;

                        SetCurrentElement(objectToMove as Element);

                        break;
                    case "FILTER":
                        CheckBrowseMode();
                        bool custom = false;

                        // A "Custom~" prefix marks a custom filter dialog: the prefix is stripped
                        // to find the column, and the argument then carries several conditions
                        // instead of one value.
                        if (activeElement.StartsWith("Custom~"))
                        {
                            activeElement = activeElement.Replace("Custom~", string.Empty);
                            custom = true;
                        }

                        object targetFilter = Utils.GetTableElement(activeElement, Table);

                        if (!(targetFilter is GridColumnDescriptor))
                            return;

                        GridColumnDescriptor columnFilter = targetFilter as GridColumnDescriptor;

                        if (!custom)
                        {
                            // "(All)" removes the column's filter, "(Empty)" filters for DBNull,
                            // and any other text filters for values equal to that text.
                            if (argument != "(All)")
                            {
                                RecordFilterDescriptor gfd = columnFilter.TableDescriptor.RecordFilters[columnFilter.Name];

                                RecordFilterDescriptor newGfd;
                                if (argument == "(Empty)")
                                    newGfd = new RecordFilterDescriptor(columnFilter.Name, new FilterCondition(FilterCompareOperator.Equals, DBNull.Value));
                                else
                                    newGfd = new RecordFilterDescriptor(columnFilter.Name, new FilterCondition(FilterCompareOperator.Equals, argument));

                                // An existing filter for the column is updated in place from the
                                // new one rather than added a second time.
                                if (gfd == null)
                                    columnFilter.TableDescriptor.RecordFilters.Add(newGfd);
                                else
                                    gfd.InitializeFrom(newGfd);
                            }
                            else
                            {
                                columnFilter.TableDescriptor.RecordFilters.Remove(columnFilter.Name);
                            }
                        }
                        else
                        {
                            // Splitting on both CR and LF gives an empty entry between each CR LF
                            // pair, which the loop skips; note that every record filter of the
                            // table is cleared before the custom conditions are added.
                            string[] filters = argument.Split(new char[]{'\r','\n'});
                            columnFilter.TableDescriptor.RecordFilters.Clear();

                            foreach (string filterCondition in filters)
                            {
                                if (filterCondition != string.Empty)
                                    ParseFilterConditionString(filterCondition, columnFilter);
                            }
                        }

                        break;
                    case "SEARCH":
                        {
                            const string searchFilterName = "~SearchBox~";

                            // Remove the search box filter before applying new search box filter.
                            TableDescriptor.RecordFilters.Remove(searchFilterName);

                            // When the event handler returns true the search is left to it, and
                            // the old search filter stays removed.
                            bool isProcessSearch = RaiseOnSearchBoxBeforeUpdatingDataSource(argument);

                            if (isProcessSearch)
                                break;

                            SearchTextBoxValue = argument;

                            // An empty search text only clears the previous search filter.
                            if (Utilities.IsStringEmpty(argument))
                                break;

                            // Apply search box filter to the table global filters.
                            var recordFilterDescriptor = new RecordFilterDescriptor();
                            // Each non-templated visible column gets a like test for the escaped
                            // text, e.g. text abc over Name and City gives "[Name] like '*abc*' OR
                            // [City] like '*abc*'".
                            string searchLiteral = EscapeLikeText(argument);
                            StringBuilder expressionBuilder = new StringBuilder();
                            foreach (GridVisibleColumnDescriptor visibleColumn in TableDescriptor.VisibleColumns)
                            {
                                if (IsTemplatedColumn(visibleColumn))
                                    continue;

                                expressionBuilder.AppendFormat("[{0}] like '*{1}*' OR ", visibleColumn.Name, searchLiteral);
                            }

                            // No column to search in (all templated): no search box filter.
                            if (expressionBuilder.Length == 0)
                                break;

                            // Drops the trailing " OR " (four characters) left by the last column.
                            expressionBuilder.Remove(expressionBuilder.Length - 4, 4);
                            recordFilterDescriptor.Expression = expressionBuilder.ToString();
                            recordFilterDescriptor.Name = searchFilterName;
                            TableDescriptor.RecordFilters.Add(recordFilterDescriptor);
                        }                        
                        break;

                    case "FIRST":
                        ButtonBarItem buttonFirst = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsFirst = new ButtonBarItemClickEventArgs(buttonFirst);

                        OnBarButtonItemClicked(clickArgsFirst);
                        if (clickArgsFirst.Handled)
                            return;

                        // Pageable data first jumps to page 1 and rebinds, then the first record
                        // becomes current and is scrolled into view.
                        var dataFirst = GetData();
                        if (dataFirst.CanPage)
                        {
                            CurrentPage = 1;
                            DoDataBound();
                        }

                        CurrentTable.MoveFirst();

                        ensureCurrentRecordVisible = true;

                        break;
                    case "LAST":
                        ButtonBarItem buttonLast = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsLast = new ButtonBarItemClickEventArgs(buttonLast);

                        OnBarButtonItemClicked(clickArgsLast);
                        if (clickArgsLast.Handled)
                            return;

                        var dataLast = GetData();
                        if (dataLast.CanPage)
                        {
                            // Pages is the page count, so it is also the number of the last page.
                            int lastPageIndex = Pages;

                            CurrentPage = lastPageIndex;
                            DoDataBound();
                        }

                        CurrentTable.MoveLast();

                        ensureCurrentRecordVisible = true;

                        break;
                    case "PREVPAGE":
                        ButtonBarItem buttonPrevPage = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsPrevPage = new ButtonBarItemClickEventArgs(buttonPrevPage);

                        OnBarButtonItemClicked(clickArgsPrevPage);
                        if (clickArgsPrevPage.Handled)
                            return;

                        MovePreviousPage();

                        DoDataBound();
                        break;
                    case "NEXTPAGE":
                        ButtonBarItem buttonNextPage = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsNextPage = new ButtonBarItemClickEventArgs(buttonNextPage);

                        OnBarButtonItemClicked(clickArgsNextPage);
                        if (clickArgsNextPage.Handled)
                            return;

                        MoveNextPage();

                        DoDataBound();
                        break;
                    case "PREV":
                        ButtonBarItem buttonPrev = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsPrev = new ButtonBarItemClickEventArgs(buttonPrev);

                        OnBarButtonItemClicked(clickArgsPrev);
                        if (clickArgsPrev.Handled)
                            return;

                        // Moves the current record one step back; NEXT below moves it one step
                        // forward.
                        CurrentTable.CurrentRecordManager.Navigate(-1);

                        ensureCurrentRecordVisible = true;

                        break;
                    case "NEXT":
                        ButtonBarItem buttonNext = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsNext = new ButtonBarItemClickEventArgs(buttonNext);

                        OnBarButtonItemClicked(clickArgsNext);
                        if (clickArgsNext.Handled)
                            return;

                        CurrentTable.CurrentRecordManager.Navigate(1);

                        ensureCurrentRecordVisible = true;

                        break;
                    case "GOTOPAGE":
                        // For page jumps the active element carries the page number and the
                        // argument carries the button id; an empty or less than 1 page number is
                        // ignored.
                        string newPage = activeElement;

                        if (newPage == null || newPage == "")
                            return;

                        int newPageIndex = Convert.ToInt32(newPage);
                        if (newPageIndex < 1)
                            return;

                        ButtonBarItem buttonGoToPage = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsGoToPage = new ButtonBarItemClickEventArgs(buttonGoToPage);

                        OnBarButtonItemClicked(clickArgsGoToPage);
                        if (clickArgsGoToPage.Handled)
                            return;

                        CurrentPage = newPageIndex;

                        DoDataBound();
                        break;
                    case "CHANGEPAGESIZE":
                        CheckBrowseMode();
                        // The active element carries the new page size; negative sizes are
                        // ignored, while 0 is accepted.
                        int newPageSize = Convert.ToInt32(activeElement);

                        if (newPageSize < 0)
                            return;

                        ButtonBarItem buttonPageSize = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsPageSize = new ButtonBarItemClickEventArgs(buttonPageSize);

                        OnBarButtonItemClicked(clickArgsPageSize);
                        if (clickArgsPageSize.Handled)
                            return;

                        PageSize = newPageSize;

                        DoDataBound();
                        break;
                    case "POSTEDIT":
                        bool forwardPostEdit = true;
                        // For POSTEDIT, CANCELEDIT and DELETE the click event is raised for any
                        // button bar source, even with an empty argument.
                        if (sourceType == "BB")
                        {
                            ButtonBarItem b = ParseBarButtonID(argument);
                            ButtonBarItemClickEventArgs eva = new ButtonBarItemClickEventArgs(b);

                            OnBarButtonItemClicked(eva);
                            forwardPostEdit = !eva.Handled;
                        }

                        if (!forwardPostEdit)
                            return;

                        CurrentTable.EndEdit();

                        ensureCurrentRecordVisible = true;

                        DoDataBound();
                        break;

                    case "CANCELEDIT":
                        bool forwardCancelEdit = true;
                        if (sourceType == "BB")
                        {
                            ButtonBarItem b = ParseBarButtonID(argument);
                            ButtonBarItemClickEventArgs eva = new ButtonBarItemClickEventArgs(b);

                            OnBarButtonItemClicked(eva);
                            forwardCancelEdit = !eva.Handled;
                        }

                        if (!forwardCancelEdit)
                            return;

                        CurrentTable.CancelEdit();
                        break;

                    case "DELETE":
                        bool forwardDelete = true;
                        if (sourceType == "BB")
                        {
                            // The delete button is not looked up from the argument; a new
                            // DeleteRow item is built for the click event.
                            ButtonBarItem b = new ButtonBarItem(ButtonBarItemType.DeleteRow);
                            ButtonBarItemClickEventArgs eva = new ButtonBarItemClickEventArgs(b);

                            OnBarButtonItemClicked(eva);
                            forwardDelete = !eva.Handled;
                        }

                        if (!forwardDelete)
                            return;

                        if (CurrentTable.CurrentRecord != null)
                        {
                            if (CurrentTable.CurrentRecordManager != null)
                            {
                                // With a DataSourceID binding the record manager deletes the
                                // current record; otherwise the record deletes itself.
                                if (IsBoundUsingDataSourceID)
                                {
                                    CurrentTable.CurrentRecordManager.DeleteCurrentRecord();
                                }
                                else
                                {
                                    CurrentTable.CurrentRecord.Delete();
                                }
                            }
                            else
                                CurrentTable.CurrentRecord.Delete();
                        }

                        DoDataBound();
                        break;

                    case "CUSTOM":
                        // Custom buttons only raise the click event; there is no built-in action.
                        ButtonBarItem buttonCustom = ParseBarButtonID(argument);
                        ButtonBarItemClickEventArgs clickArgsCustom = new ButtonBarItemClickEventArgs(buttonCustom);

                        OnBarButtonItemClicked(clickArgsCustom);
                        break;
                }
            }
		}

        /// <summary>
        /// Returns a value indicating if this is a templated column or not.
        /// </summary>
        /// <param name="gcd">GridVisibleColumnDescriptor object.</param>
        /// <returns>true if it's a templated column; otherwise false.</returns>
        private bool IsTemplatedColumn(GridVisibleColumnDescriptor gcd)
        {
            // The column is looked up by name among all columns, and it counts as templated when
            // it has an item template.
            return TableDescriptor.Columns[gcd.Name].ItemTemplate != null;
        }		

        /// <summary>
        /// Escapes typed text for a LIKE pattern of a filter expression, so that it is matched as written:
        /// a quote is doubled and a pattern character c becomes [c].
        /// </summary>
        private static string EscapeLikeText(string text)
        {
            // Pattern characters [, ], *, % , ? and _ are wrapped in brackets and quotes are
            // doubled, e.g. 50%_a's becomes 50[%][_]a''s.
            return System.Text.RegularExpressions.Regex.Replace(text, @"[\[\]*%?_]", "[$0]").Replace("'", "''");
        }

        private void ParseFilterConditionString(string filterCondition, GridColumnDescriptor gcd)
        {
            // The string is tab separated: filter name, then "Or" or any other word for And, then
            // pairs of operator and value.
            string[] items = filterCondition.Split('\t');

            RecordFilterDescriptor cfd = new RecordFilterDescriptor(items[0]);
            if (items[1] == "Or")
                cfd.LogicalOperator = FilterLogicalOperator.Or;
            else
                cfd.LogicalOperator = FilterLogicalOperator.And;

            for (int i = 2; i < items.Length; i++)
            {
                // An operator name that is not matched below falls back to Equals.
                FilterCompareOperator compareOp = FilterCompareOperator.Equals;
                switch (items[i])
                {
                    case "Equal":
                        compareOp = FilterCompareOperator.Equals;
                        break;
                    case "NotEquals":
                        compareOp = FilterCompareOperator.NotEquals;
                        break;
                    case "GreaterThan":
                        compareOp = FilterCompareOperator.GreaterThan;
                        break;
                    case "GreaterThanOrEqualTo":
                        compareOp = FilterCompareOperator.GreaterThanOrEqualTo;
                        break;
                    case "LessThan":
                        compareOp = FilterCompareOperator.LessThan;
                        break;
                    case "LessThanOrEqualTo":
                        compareOp = FilterCompareOperator.LessThanOrEqualTo;
                        break;
                    case "Like":
                        compareOp = FilterCompareOperator.Like;
                        break;
                    case "Match":
                        compareOp = FilterCompareOperator.Match;
                        break;
                }

                // The value follows its operator, so i is advanced past it. For
                // "Name\tAnd\tGreaterThan\t5\tLessThan\t10" the pairs are read at i = 2 and 4, and
                // the filter is added once i reaches 5.
                cfd.Conditions.Add(compareOp, items[++i]);
                if (i == items.Length - 1) // the filter goes in once, with its last condition
                    gcd.TableDescriptor.RecordFilters.Add(cfd);
            }
        }

        private void ResizeColumn(string activeElement, string assistElement)
        {
            bool headers;
            GridTable columnTable = null;
            GridColumnDescriptor colDescr = Utils.GetColumnFromKey(activeElement, Table, out columnTable, out headers);

            if (colDescr != null)
            {
                // The width text is converted to an int and assigned directly; a key that resolves
                // to no column leaves everything unchanged.
                int newWidth = Convert.ToInt32(assistElement);
                colDescr.Width = newWidth;
            }

            return;
        }

        private void DoDataBound()
        {
            var data = GetData();
            // Only pageable data with a positive PageSize is rebound here; in other cases this
            // method does nothing.
            if (data.CanPage && PageSize > 0)
            {
                // When the current page is past the last page it steps back by one and returns
                // without binding, e.g. CurrentPage 4 with Pages 3 becomes 3.
                if (CurrentPage > Pages)
                {
                    CurrentPage -= 1;
                    return;
                }

                DataBind();
                // After the bind the table descriptor is told to populate once more on its next
                // use.
                TableDescriptor.EnableOneTimePopulate();
            }
        }

        /// <summary>
        /// Raises post back event using the specified event argument.
        /// </summary>
        /// <param name="eventArgument">String that represents an optional event argument to be passed to the event handler. </param>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaisePostBackEvent (string eventArgument)
		{
			// A leading "{" marks a JSON event; any other argument uses the delimited format.
			if (!eventArgument.StartsWith("{"))
				ProcessClientEvent(eventArgument);
			else
				ProcessJSONClientEvent(eventArgument);
		}

		private void SetCurrentElement(Element e)
		{
			// Clears all record selections before moving the current element, so only the new
			// current element is marked.
			ClearAllSelectedRecords();
			e.ParentTable.CurrentElement = e;
		}

		private SortingOrder GetNewSortingOrder(SortingOrder currentOrder)
		{
			// Sorting cycles None to Ascending to Descending and back to Ascending; it never
			// returns to None.
			switch (currentOrder)
			{
				case SortingOrder.None:
					return SortingOrder.Ascending;
				case SortingOrder.Ascending:
					return SortingOrder.Descending;
				case SortingOrder.Descending:
				default:
					return SortingOrder.Ascending;
			}
		}

		private SortingOrder GetCurrentSortingOrder(GridColumnDescriptor column)
		{
			SortingOrder order = SortingOrder.None;

			// A column that is not in the sorted columns has order None.
			int index = column.TableDescriptor.SortedColumns.IndexOf(column.MappingName);

			if (index != -1)
			{
				if (column.TableDescriptor.SortedColumns[index].SortDirection == ListSortDirection.Ascending)
					order = SortingOrder.Ascending;
				else
					order = SortingOrder.Descending;
			}

			return order;
		}

		private void SetNewSortingOrder(GridColumnDescriptor column, SortingOrder order)
		{
			// Adds a sorted column entry when missing, otherwise updates its direction; None
			// removes the entry.
			switch (order)
			{
				case SortingOrder.None:
					column.TableDescriptor.SortedColumns.Remove(column.MappingName);
					break;
				case SortingOrder.Ascending:					
					if (!column.TableDescriptor.SortedColumns.Contains(column.MappingName))
						column.TableDescriptor.SortedColumns.Add(column.MappingName, ListSortDirection.Ascending);
					else
						column.TableDescriptor.SortedColumns[column.MappingName].SortDirection = ListSortDirection.Ascending;
					break;
				case SortingOrder.Descending:
					if (!column.TableDescriptor.SortedColumns.Contains(column.MappingName))
						column.TableDescriptor.SortedColumns.Add(column.MappingName, ListSortDirection.Descending);
					else
						column.TableDescriptor.SortedColumns[column.MappingName].SortDirection = ListSortDirection.Descending;
					break;
			}
		}

		private void ChangeSorting(GridColumnDescriptor column, GridTable table, bool colHeader)
		{
			// A header click sorts the column itself, while a click in the group area changes the
			// sort direction of that group.
			if (colHeader)
				ChangeColumnSorting(column, table);
			else
				ChangeGroupSorting(column, table);

		}

		private static SortingOrder ToSortingOrder(System.ComponentModel.ListSortDirection lsd)
		{
			// Descending maps to Descending and anything else to Ascending, so a None order
			// converts to Ascending in ToListSortDirection.
			if (lsd == System.ComponentModel.ListSortDirection.Ascending)
				return SortingOrder.Ascending;
			else
				return SortingOrder.Descending;
		}

		private static System.ComponentModel.ListSortDirection ToListSortDirection(SortingOrder sortingOrder)
		{
			if (sortingOrder == SortingOrder.Descending)
				return System.ComponentModel.ListSortDirection.Descending;
			else
				return System.ComponentModel.ListSortDirection.Ascending;
		}

		private void ChangeGroupSorting(GridColumnDescriptor column, GridTable table)
		{
			// Only a column that is currently grouped changes; a column that is not grouped is
			// left alone.
			int index = table.TableDescriptor.GroupedColumns.IndexOf(column.MappingName);

			if (index != -1)
			{
				SortingOrder currOrder = ToSortingOrder(table.TableDescriptor.GroupedColumns[index].SortDirection);
				SortingOrder newOrder = GetNewSortingOrder(currOrder);

				// The new direction is written both to the sorted columns and to the grouped
				// column entry so the two stay the same, and the collection caches are then
				// cleared.
				SetNewSortingOrder(column, newOrder);

                table.TableDescriptor.GroupedColumns[index].SortDirection = ToListSortDirection(newOrder);
                table.ClearCollectionCaches();
			}

		}		

        #endregion     
    }
}
