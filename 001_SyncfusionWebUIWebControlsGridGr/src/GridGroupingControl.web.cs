/*
 * Handles the grid's client round trips and its saved view state. Callback arguments arrive either
 * as colon-delimited text or as JSON and are dispatched to filtering, row drag-and-drop or other
 * client actions, and the base callback processing always runs afterwards. Header-click sorting
 * reads Ctrl and Shift flags posted with the request to decide between replacing the sort and
 * extending it. Client startup script is built by serializing the Scripter collections, and events
 * are stored either in private delegate fields or in the control's Events list. Sort, grouping,
 * column layout and selection are saved as object-array tuples keyed by table key and loaded back
 * by matching methods.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Security.Permissions;
using System.Security;
using System.Collections.Generic;

using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Shared.Common;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    ///    The <b>GridGroupingControl</b> control displays data in a table, with styles, summaries and sort and filter support. You can also attach links to headers and TextBox variant data cells.
    /// </summary>
    /// <remarks>
    ///    When a control is bound, the <b>GridGroupingControl</b> control will create all hierarchy tables.
    /// </remarks>
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
    {
        #region Properties

        /// <summary>
        /// Works out the clicked column's next sorting order and applies it. A column that is
        /// grouped in the table only has its order and its grouped-column direction changed, and
        /// the method returns. For any other column, Ctrl in multi-sort mode forces the order to
        /// None, which takes the column out of the sort. Otherwise a plain click clears every other
        /// ungrouped sorted column first. For example, with A sorted ascending and a plain click on
        /// B, A is reset to None and B gets the next order after its current one.
        /// </summary>
        private void ChangeColumnSorting(GridColumnDescriptor column, GridTable table)
        {
            int i = column.TableDescriptor.SortedColumns.IndexOf(column.MappingName);

            bool msort = AllowMultiSorting;
            SortingOrder sortOrder = GetCurrentSortingOrder(column);
            SortingOrder newOrder = GetNewSortingOrder(sortOrder);

            // Grouped columns are checked first, so a grouped column is never cleared or removed
            // from the sort by the key-press rules below.
            int index = table.TableDescriptor.GroupedColumns.IndexOf(column.MappingName);

            if (index != -1)
            {
                SetNewSortingOrder(column, newOrder);
                table.TableDescriptor.GroupedColumns[index].SortDirection =
                    ToListSortDirection(newOrder);
                return;
            }
            else
            {
                // The client posts modifier-key state as request parameters named after RenderID;
                // only the exact string "true" counts as pressed.
                object ctrlPressed_obj = Page.Request.Params[RenderID + "CtrlPressed"];
                if (msort && ctrlPressed_obj != null && (ctrlPressed_obj as string) == "true")
                    newOrder = SortingOrder.None;

                if (newOrder != sortOrder)
                {
                    object shiftPressed_obj = Page.Request.Params[RenderID + "ShiftPressed"];
                    // Since && binds tighter than ||, this reads as: single-sort mode, or neither
                    // Shift nor Ctrl reported as pressed, where a missing parameter counts as not
                    // pressed. In multi-sort mode with Shift held, the other sorted columns are
                    // kept and the clicked column is added or changed.
                    if (!msort || (shiftPressed_obj == null || (shiftPressed_obj as string) == "false")
                        && (ctrlPressed_obj == null || (ctrlPressed_obj as string) == "false")
                        )
                    {
                        if (column.TableDescriptor.GroupedColumns.IndexOf(column.MappingName) == -1)
                        {
                            // Grouped columns and columns already unsorted are skipped, so only
                            // extra sort columns are reset to None.
                            for (int j = 0; j < table.TableDescriptor.Columns.Count; j++)
                            {
                                GridColumnDescriptor cl = table.TableDescriptor.Columns[j];
                                if (cl != column &&
                                    table.TableDescriptor.GroupedColumns.IndexOf(cl.Name) == -1 &&
                                    GetCurrentSortingOrder(cl) != SortingOrder.None)
                                {
                                    SetNewSortingOrder(cl, SortingOrder.None);
                                }
                            }
                        }
                    }

                    // The clicked column's order is set after the others are cleared, so it ends
                    // up as the only ungrouped sort in single-sort mode.
                    SetNewSortingOrder(column, newOrder);
                }
            }
        }

        /// <summary>
        /// Splits a colon-delimited callback argument into exactly four parts: action, source type,
        /// active element and assist element. Before splitting, "::" is replaced with "@#" so that
        /// a literal colon can travel inside the active element, and "@#" is turned back into ":"
        /// afterwards. The assist element carries colons as the escape character 0x1B instead.
        /// Example: "A:B:x::y:z" becomes "A:B:x@#y:z", which splits into A, B, "x@#y" and z, so the
        /// active element is "x:y". Any other number of parts sets all four outputs to empty
        /// strings.
        /// </summary>
        private void ParseEventArgument(string eventArgument,
            ref string actionID, ref string sourceType, ref string activeElement, ref string assistElement)
        {
            bool successfullyParsed = false;
            eventArgument = eventArgument.Replace("::", "@#");
            string[] tokens = eventArgument.Split(new char[] { ':' });
            if (tokens.Length == 4)
            {
                actionID = tokens[0];
                sourceType = tokens[1];
                activeElement = tokens[2].Replace("@#", ":");
                assistElement = tokens[3].Replace('\x1B', ':');

                successfullyParsed = true;
            }
            if (!successfullyParsed)
            {
                actionID = string.Empty;
                sourceType = string.Empty;
                activeElement = string.Empty;
                assistElement = string.Empty;
            }
        }

        /// <summary>
        /// Handles callback arguments sent as a JSON object. A "SourceType" entry selects the
        /// action, an empty object does nothing, and unknown source types are ignored.
        /// </summary>
        void ProcessJSONClientEvent(string eventArgument)
        {
            var jser = new System.Web.Script.Serialization.JavaScriptSerializer();
            var serverInfo = (Dictionary<string, object>)jser.DeserializeObject(eventArgument);

            if (serverInfo.Count > 0)            
            {
                string sourceType = serverInfo["SourceType"].ToString();

                switch (sourceType)
                {
                    case "FilterText":
                        // Empty filter text, or a FilterType of "NoFilter", is turned into the
                        // "Clear" command, so the filter text passed on is never empty.
                        string filterString = serverInfo["FilterString"].ToString() != string.Empty ? serverInfo["FilterString"].ToString() : "Clear";
                        if (serverInfo["FilterType"].ToString() == "NoFilter")
                            filterString = "Clear";
                        GridColumnDescriptor column = Utils.GetColumn(serverInfo["ColumnName"].ToString(), this.Table.TopLevelGroup);
                        // Handlers can cancel the change; in that case ProcessFilters is skipped.
                        bool eventCancel = RaiseOnFilterTextChangedEvent(
                            new FilterTextChangedEventArgs(filterString, column));
                        if (!eventCancel)
                            ProcessFilters(serverInfo["FilterType"].ToString(), filterString, column);

                        // The text is non-empty by this point, so the filter data, including a
                        // "Clear", is recorded even when a handler cancelled the change.
                        if (filterString != string.Empty)
                        {
                            AddSavedFilterData(column.Name, filterString, serverInfo["FilterType"].ToString());
                        }
                        break;

                    case "DragDropRows":
                        {
                            var rows = new List<Syncfusion.Grouping.Record>();
                            // "Rows" is read as a JSON array of element IDs. Each ID is resolved
                            // against the main table, and IDs that resolve to null are left out of
                            // the list passed to handlers.
                            foreach (var rowElementId in (object[])serverInfo["Rows"])
                            {
                                var record = (Syncfusion.Grouping.Record)Utils.GetTableElement(rowElementId.ToString(), this.Table);
                                if (record != null)
                                    rows.Add(record);
                            }
                            var dargs = new GridDragDropEventArgs(rows, serverInfo["TargetHtmlElement"].ToString());
                            RaiseOnRowsDropped(dargs);

                            // Rebinding happens after the handlers run, so any data changes they
                            // make during the drop appear in the callback output.
                            DoDataBound();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// An argument starting with "{" is treated as JSON, and anything else goes through the
        /// colon-delimited ProcessClientEvent path. The base callback handling runs after either
        /// path, so grid events reach user code only once the argument has been applied.
        /// </summary>
        protected override void RaiseCallbackEvent(string eventArgument)
        {
            if (!eventArgument.StartsWith("{"))
            {
                this.ProcessClientEvent(eventArgument);
            }
            else
            {
                ProcessJSONClientEvent(eventArgument);
            }
            // in the end call base event first
            // to raise grid events to the user
            base.RaiseCallbackEvent(eventArgument);
        }

        /// <summary>
        /// Runs after RaiseCallbackEvent. The control hierarchy is rebuilt so that it reflects
        /// sorting, filtering or drops applied during the callback, and client properties and
        /// selection are then set up before the base class produces the returned markup.
        /// </summary>
        protected override string GetCallbackResult()
        {
            // recreate table here.
            // When a callback replaces the entire contents of the table.
            this.RecreateControlHierarchy();
            this.RegisterClientSideProp();
            this.EnsureSelectionBeforeRender();
            return base.GetCallbackResult();
        }

        protected override string GetClientInstanceTypeName()
        {
            // The client-side type name used for this control's script object.
            return "SF_EssentialGridObject";
        }

        /// <summary>
        /// Creates the hierarchy and ensures selection before building the script, then emits
        /// attribute, event and style initialization plus property setup for the client object.
        /// When DataSource is null, an empty string is returned.
        /// </summary>
        protected override string GetClientObjectPropertySettingScript()
        {
            this.CreateControlHierarchy();
            EnsureSelectionBeforeRender();
            System.Text.StringBuilder sbScript = new System.Text.StringBuilder();
            if (this.DataSource != null)
            {
                sbScript.Append(GetAttributesAndEvents());
                sbScript.Append(GetStyles());
                CreatePropertyInitingStartupScript(sbScript, this.GetActualClientObjectId());
            }
            return sbScript.ToString();
        }

        /// <summary>
        /// Emits three JavaScript variable declarations with the serialized Scripter attributes,
        /// events and ID list, followed by a call to initializeCollection that passes them in the
        /// order objects, attributes, events.
        /// </summary>
        private string GetAttributesAndEvents()
        {
            var jserializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string objectCollection = "var attributes = " + jserializer.Serialize(Scripter.Attributes) + ";\r\n";
            objectCollection += "var events = " + jserializer.Serialize(Scripter.Events) + ";\r\n";
            objectCollection += "var objects = " + jserializer.Serialize(Scripter.IDList) + ";\r\n";

            objectCollection += "\r\n        initializeCollection(objects, attributes, events);\r\n        ";
            return objectCollection;
        }

        /// <summary>
        /// Builds the same style script that RegisterStyles registers: serialized style attributes
        /// and the ID list, handed to initializeStyles. This version returns the text so the caller
        /// can embed it in its own script.
        /// </summary>
        private string GetStyles()
        {
            var jserializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string objectCollection = "var styles = " + jserializer.Serialize(Scripter.StyleAttributes) + ";\r\n";
            objectCollection += "var stobjects = " + jserializer.Serialize(Scripter.IDList) + ";\r\n";
            objectCollection += "initializeStyles(stobjects, styles);";
            return objectCollection;
        }

        /// <summary>
        /// Registers the style script as a startup script. Including ClientID in the key keeps
        /// registrations from different grid instances on one page separate.
        /// </summary>
        private void RegisterStyles()
        {
            var jserializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string objectCollection = "var styles = " + jserializer.Serialize(Scripter.StyleAttributes) + ";\r\n";
            objectCollection += "var stobjects = " + jserializer.Serialize(Scripter.IDList) + ";\r\n";
            objectCollection += "initializeStyles(stobjects, styles);";
            ggwrmWebResourceManager.RegisterStartupScript(this, "InitStyles" + this.ClientID, objectCollection);
        }

        #endregion
        /// <summary>
        /// Internal entry point for other grid code to raise QueryCoveredRange through the
        /// overridable OnQueryCoveredRange.
        /// </summary>
        internal void RaiseQueryCoveredRange(GridTableQueryCoveredRangeEventArgs e)
        {
            this.OnQueryCoveredRange(e);
        }

        /// <summary>
        ///  Lets you setup covered ranges (in other words merge cells).
        /// </summary>
        [Category("Look and Feel")]
        [Description("Lets you setup covered ranges (in other words merge cells).")]
        public event GridTableQueryCoveredRangeEventHandler QueryCoveredRange
        {
            // Handlers are kept in a private delegate field, not in the Events list used by the
            // other events here.
            add { this.queryCoveredRangeHandler += value; }
            remove { this.queryCoveredRangeHandler -= value; }
        }

        /// <summary>
        /// Derived classes can override this to react before or instead of subscribers; the call is
        /// skipped when nothing is subscribed.
        /// </summary>
        protected virtual void OnQueryCoveredRange(GridTableQueryCoveredRangeEventArgs e)
        {
           if (this.queryCoveredRangeHandler != null)
              this.queryCoveredRangeHandler(this, e);
        }

        internal void RaiseRecordValueChanging(Syncfusion.Grouping.RecordValueChangingEventArgs e)
        {
        }

        internal void RaiseRecordValueChanged(Syncfusion.Grouping.RecordValueChangedEventArgs e)
        {
        }

        internal void RaiseQueryCustomSummary(GridQueryCustomSummaryEventArgs e)
        {
        }

        internal void RaiseQueryRecordMeetsFilterCriteria(Syncfusion.Grouping.QueryRecordMeetsFilterCriteriaEventArgs e)
        {
        }

        /// <summary>
        /// Occurs before the page size changes. Cancelable.
        /// </summary>
        [Category("User Action")]
        [Description("Occurs before the page size changes. Cancelable.")]
        public event PageSizeEventHandler PageSizeChanging
        {
            // Stored in the component's Events list under the EventPageSizeChanging key, which
            // OnPageSizeChanging uses to look the handler up.
            add { this.Events.AddHandler(EventPageSizeChanging, value); }
            remove { this.Events.RemoveHandler(EventPageSizeChanging, value); }
        }

        /// <summary>
        /// Raises the <see cref="PageSizeChanging"/> event.
        /// </summary>
        /// <param name="e">A System.ComponentModel.PageSizeEventArgs(<see cref="PageSizeEventArgs"/> that contains the event data.</param>        
        protected virtual void OnPageSizeChanging(ref PageSizeEventArgs e)
        {
            // Looks up the combined delegate by key; it is null when no handler was added, and
            // then nothing is raised.
            PageSizeEventHandler handler = (PageSizeEventHandler)this.Events[EventPageSizeChanging];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when Data Is bound to a Row
        /// </summary>
        [Category("User Action")]
        [Description("Occurs when Data Is bound to a Row")]
        public event RowDataBoundEventHandler RowDataBound
        {
            add { this.Events.AddHandler(EventRowDataBound, value); }
            remove { this.Events.RemoveHandler(EventRowDataBound, value); }
        }

        /// <summary>
        /// Raises the <see cref="RowDataBound"/> event.
        /// </summary>
        /// <param name="e">A <see cref="RowDataBoundEventArgs"/> that contains the event data.</param>        
        protected virtual void OnRowDataBound(RowDataBoundEventArgs e)
        {
            // Same keyed lookup as the other Events-list events; RowDataBound handlers are called
            // with this control as sender.
            RowDataBoundEventHandler handler = (RowDataBoundEventHandler)this.Events[EventRowDataBound];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>        
        /// Occurs when an ButtonBarRow is created within the grid control.       
        /// </summary>
        [Category("Button Bars")]
        [Description("Occurs when an ButtonBarRow is created within the grid control.")]
        public event BarEventHandler BarCreated
        {
            add { this.Events.AddHandler(EventBarCreated, value); }
            remove { this.Events.RemoveHandler(EventBarCreated, value); }
        }

         /// <summary>
        /// Raises the <see cref="BarCreated"/> event.
        /// </summary>
        /// <param name="e">A System.ComponentModel.<see cref="BarEventHandler"/> that contains the event data.</param>        
        protected virtual void OnBarCreated(BarEventArgs e)
        {
            // Raises BarCreated for any handlers registered under EventBarCreated.
            BarEventHandler handler = (BarEventHandler)this.Events[EventBarCreated];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Occurs when the user clicked on a bar button.
        /// </summary>
        [Category("Button Bars")]
        [Description("Occurs when the user clicked on a bar button.")]
        public event BarButtonItemClickEventHandler BarButtonItemClicked
        {
            add { this.Events.AddHandler(EventBarButtonItemClicked, value); }
            remove { this.Events.RemoveHandler(EventBarButtonItemClicked, value); }
        }

        /// <summary>
        /// Raises the <see cref="BarButtonItemClicked"/> event.       
        /// </summary>
        /// <param name="e">A <see cref="ButtonBarItemClickEventArgs"/> that contains the event data.</param>        
        protected virtual void OnBarButtonItemClicked(ButtonBarItemClickEventArgs e)
        {
            // Raises BarButtonItemClicked for any handlers registered under
            // EventBarButtonItemClicked.
            BarButtonItemClickEventHandler handler = (BarButtonItemClickEventHandler)this.Events[EventBarButtonItemClicked];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs after a ButtonBarRow is data bound.
        /// </summary>
        [Category("Button Bars")]
        [Description("Occurs after a ButtonBarRow is data bound.")]
        public event BarEventHandler BarDataBound
        {
            add { this.Events.AddHandler(EventBarDataBound, value); }
            remove { this.Events.RemoveHandler(EventBarDataBound, value); }
        }

        /// <summary>
        /// Raises the <see cref="BarDataBound"/> event.
        /// </summary>
        /// <param name="e">A <see cref="BarEventArgs"/> that contains the event data.</param>        
        protected virtual void OnBarDataBound(BarEventArgs e)
        {
            // Raises BarDataBound for any handlers registered under EventBarDataBound.
            BarEventHandler handler = (BarEventHandler)this.Events[EventBarDataBound];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Lets serial property objects push their changes to the designer through the same path as
        /// the descriptor change handlers.
        /// </summary>
        internal void OnSerialPropertiesChanged()
        {
            this.NotifyDesignerOfChanges();
        }
        /// <summary>
        /// Occurs when a button is clicked in a template within the grid control.
        /// </summary>
        [Category("Template Action")]
        [Description("Occurs when a button is clicked in a template within the grid control.")]
        public event TemplateCommandEventHandler TemplateCommand
        {
            add { this.Events.AddHandler(EventTemplateCommand, value); }
            remove { this.Events.RemoveHandler(EventTemplateCommand, value); }
        }

        /// <summary>
        /// Raises the <see cref="TemplateCommand"/> event.
        /// </summary>
        /// <param name="e">A <see cref="TemplateCommandEventArgs"/> that contains the event data.</param>        
        protected virtual void OnTemplateCommand(TemplateCommandEventArgs e)
        {
            // Raises TemplateCommand for any handlers registered under EventTemplateCommand.
            TemplateCommandEventHandler handler = (TemplateCommandEventHandler)this.Events[EventTemplateCommand];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs for each cell before it gets rendered. Good place to customize the contents of the cell.
        /// </summary>
        [Category("Data")]
        [Description("Occurs for each cell before it gets rendered. Good place to customize the contents of the cell.")]
        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo
        {
            // Like QueryCoveredRange, these cell events keep their handlers in private delegate
            // fields.
            add { this.queryCellStyleInfoHandler += value; }
            remove { this.queryCellStyleInfoHandler -= value; }
        }

        protected virtual void OnQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            if (this.queryCellStyleInfoHandler != null)
                this.queryCellStyleInfoHandler(this, e);
        }

        /// <summary>
        /// Subscribed to the engine in InitEngine. It forwards the engine's event to this control's
        /// subscribers, with the control as sender rather than the engine.
        /// </summary>
        private void engine_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            this.OnQueryCellStyleInfo(e);
        }

        /// <summary>
        /// Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value
        /// </summary>
        [Category("Data")]
        [Description("Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value")]
        public event Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler QueryCellText
        {
            add { this.queryCellTextHandler += value; }
            remove { this.queryCellTextHandler -= value; }
        }

        protected virtual void OnQueryCellText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            if (this.queryCellTextHandler != null)
                this.queryCellTextHandler(this, e);
        }

        /// <summary>
        /// Public entry point so cell and style code outside the control can raise QueryCellText.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaiseQueryCellText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            this.OnQueryCellText(e);
        }

        /// <summary>
        /// Occurs each time the GridStyleInfo.Text is called to set the raw string that represents the underlying cell's value.
        /// </summary>
        [Category("Data")]
        [Description("Occurs each time the GridStyleInfo.Text is called to set the raw string that represents the underlying cell's value.")]
        public event Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler SaveCellText
        {
            add { this.saveCellTextHandler += value; }
            remove { this.saveCellTextHandler -= value; }
        }

        protected virtual void OnSaveCellText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            if (this.saveCellTextHandler != null)
                this.saveCellTextHandler(this, e);
        }

        /// <summary>
        /// Public entry point for raising SaveCellText from outside the control.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaiseSaveCellText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            this.OnSaveCellText(e);
        }

        /// <summary>
        /// Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value
        /// </summary>
        [Category("Data")]
        [Description("Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value")]
        public event Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler QueryCellFormattedText
        {
            add { this.queryCellFormattedTextHandler += value; }
            remove { this.queryCellFormattedTextHandler -= value; }
        }

        protected virtual void OnQueryCellFormattedText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            if (this.queryCellFormattedTextHandler != null)
                this.queryCellFormattedTextHandler(this, e);
        }

        /// <summary>
        /// Public entry point for raising QueryCellFormattedText from outside the control.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaiseQueryCellFormattedText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            this.OnQueryCellFormattedText(e);
        }

        /// <summary>
        /// Handle this event to provide support for parsing the formatted string and convert it into the the underlying cell's value.
        /// </summary>
        [Category("Data")]
        [Description("Handle this event to provide support for parsing the formatted string and convert it into the the underlying cell's value.")]
        public event Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler ParseCommonFormats
        {
            add { this.parseCommonFormatsHandler += value; }
            remove { this.parseCommonFormatsHandler -= value; }
        }

        protected virtual void OnParseCommonFormats(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            if (this.parseCommonFormatsHandler != null)
                this.parseCommonFormatsHandler(this, e);
        }

        /// <summary>
        /// Public entry point for raising ParseCommonFormats from outside the control.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaiseParseCommonFormats(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            this.OnParseCommonFormats(e);
        }

        /// <summary>
        /// Occurs each time the GridStyleInfo.FormattedText is called to set the raw string that represents the underlying cell's value.
        /// </summary>
        [Category("Data")]
        [Description("Occurs each time the GridStyleInfo.FormattedText is called to set the raw string that represents the underlying cell's value.")]
        public event Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler SaveCellFormattedText
        {
            add { this.saveCellFormattedTextHandler += value; }
            remove { this.saveCellFormattedTextHandler -= value; }
        }

        protected virtual void OnSaveCellFormattedText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            if (this.saveCellFormattedTextHandler != null)
                this.saveCellFormattedTextHandler(this, e);
        }

        /// <summary>
        /// Public entry point for raising SaveCellFormattedText from outside the control.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        public void RaiseSaveCellFormattedText(Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            this.OnSaveCellFormattedText(e);
        }

        /// <summary>
        /// True when the main table's top-level group has at least one child group, meaning at
        /// least one grouped column produced groups.
        /// </summary>
        bool IsGrouped
        {
            get
            {
                if (this.Table.TopLevelGroup.Groups.Count > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Caches the indent decision per table in htIndentInfo, so _IsIndentCellShown runs only
        /// the first time a table is asked about. The cache holds boxed bools, and a missing entry
        /// reads as null.
        /// </summary>
        private bool IsIndentCellShown(GridTable table)
        {
            if (htIndentInfo[table] == null)
            {
                htIndentInfo[table] = _IsIndentCellShown(table);
            }

            return (bool)htIndentInfo[table];
        }

        /// <summary>
        /// An indent cell is needed when the table has groups, or when any relation is
        /// RelatedMasterDetails and so needs room for nested child tables.
        /// </summary>
        private bool _IsIndentCellShown(GridTable table)
        {
            if (table.TopLevelGroup.Groups.Count > 0)
            {
                return true;
            }
            else
            {
                foreach (RelationDescriptor relation in table.TableDescriptor.Relations)
                {
                    if (relation.RelationKind == RelationKind.RelatedMasterDetails)
                        return true;
                }

            }

            return false;
        }

        #region Initiliazing


        /// <summary>
        /// Hooks descriptor, options and appearance change events to designer notification, and
        /// routes the engine's QueryCellStyleInfo to this control's event.
        /// </summary>
        protected virtual void InitEngine(GridEngine engine)
        {
            TableDescriptor.PropertyChanged += new DescriptorPropertyChangedEventHandler(TableDescriptor_PropertyChanged);
            TableDescriptor.ItemPropertiesChanged += new System.EventHandler(TableDescriptor_ItemPropertiesChanged);
            this.TableOptions.Changed += new Syncfusion.Styles.StyleChangedEventHandler(TableOptions_Changed);
            this.Appearance.Changed += new GridTableCellStyleInfoChangedEventHandler(Appearance_Changed);
            this.ChildGroupOptions.Changed += new Syncfusion.Styles.StyleChangedEventHandler(ChildGroupOptions_Changed);
            this.NestedTableGroupOptions.Changed += new Syncfusion.Styles.StyleChangedEventHandler(NestedTableGroupOptions_Changed);
            this.TopLevelGroupOptions.Changed += new Syncfusion.Styles.StyleChangedEventHandler(TopLevelGroupOptions_Changed);

            engine.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(engine_QueryCellStyleInfo);
        }

        /// <summary>
        /// Only the side effects of GetSourceList matter here; the returned list is discarded.
        /// </summary>
        void EnsureEngineInit()
        {
            this.Engine.GetSourceList();
        }


        /// <summary>
        /// Makes sure the current table has a current element when it has records. If the top-level
        /// group holds no direct records, its first child group becomes current. Otherwise the
        /// first record is made current, but only when EnsureSelection is set. An existing current
        /// element is left unchanged.
        /// </summary>
        void EnsureCurrentElement()
        {
            GridTable table = this.CurrentTable;

            if (table.Records.Count == 0)
                return;

            if (table.CurrentElement == null)
            {
                if (table.TopLevelGroup.Records.Count == 0)
                {
                    // the group table contains no records, but contains child group tables
                    // make the child group tables as current elements.
                    table.CurrentElement = table.TopLevelGroup.Groups[0];                    
                    return;
                }

                if (EnsureSelection)
                {
                    table.TopLevelGroup.GetFirstRecord().SetCurrent();
                }
            }
       }

        /// <summary>
        /// Scrolls the current element into view only when ensureCurrentRecordVisible is set and a
        /// current element exists.
        /// </summary>
        void EnsureCurrentElementVisible()
        {
            if (this.ensureCurrentRecordVisible)
            {
                GridTable table = this.CurrentTable;
                if (table.CurrentElement != null)
                    table.ShowRecord(table.CurrentElement, false);
            }
        }

        #endregion

        /// <summary>
        /// The designer is notified of property changes through this reference when one is
        /// assigned.
        /// </summary>
        internal Design.GridGroupingWebControlDesigner ControlDesigner
        {
            get { return this.designer; }
            set { this.designer = value; }
        }

        internal void RefreshDesigner()
        {
            this.NotifyDesignerOfChanges();
        }

        /// <summary>
        /// Like the other change handlers below, this forwards to NotifyDesignerOfChanges so the
        /// design surface refreshes its property values.
        /// </summary>
        private void TableDescriptor_PropertyChanged(object sender, Syncfusion.Grouping.DescriptorPropertyChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        private void TableDescriptor_ItemPropertiesChanged(object sender, System.EventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        private void TableOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        private void Appearance_Changed(object sender, GridTableCellStyleInfoChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }


        private void ChildGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        private void NestedTableGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        private void TopLevelGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
        {
            this.NotifyDesignerOfChanges();
        }

        /// <summary>
        /// Does nothing when no designer is attached, so all the change handlers are harmless at
        /// run time.
        /// </summary>
        private void NotifyDesignerOfChanges()
        {
            if (this.ControlDesigner != null)
            {
                // Refresh all the properties values in designer.
                this.ControlDesigner.NotifyChanges();
            }
        }

        /// <summary>
        /// Restores sort columns from tuples written by SaveSortColumnsInfo: table key, column
        /// names and direction ints. Each table's existing sort is cleared first, so the saved sort
        /// replaces it. A direction of 0 means Descending and any other value means Ascending,
        /// matching the 1/0 encoding used on save. Example: names {"Name","Age"} with directions
        /// {1,0} gives Name ascending, then Age descending.
        /// </summary>
        void LoadSortColumnsInfo(ArrayList sortedInfoList)
        {
            string keyComponent;
            GridTable table;
            object[] relTableDescColNames;
            object[] relTableDescColDirections;
            foreach (object[] valTuple in sortedInfoList)
            {
                // get the table from the key.
                keyComponent = valTuple[0] as string;
                table = Utils.GetTableFromKey(keyComponent, this.Table);
                relTableDescColNames = valTuple[1] as object[];
                relTableDescColDirections = valTuple[2] as object[];
                table.TableDescriptor.SortedColumns.Clear();
                for (int index = 0; index < relTableDescColNames.Length; index++)
                {
                    // The direction arrives boxed, so it must be an int for this unboxing cast.
                    if ((int)relTableDescColDirections[index] == 0)
                    {
                        table.TableDescriptor.SortedColumns.Add(
                            relTableDescColNames[index] as String, System.ComponentModel.ListSortDirection.Descending);
                    }
                    else
                    {
                        table.TableDescriptor.SortedColumns.Add(
                            relTableDescColNames[index] as String, System.ComponentModel.ListSortDirection.Ascending);
                    }
                }
            }
        }

        /// <summary>
        /// Restores grouped columns from tuples written by SaveGroupedColumnsInfo. Unlike sort
        /// info, the directions here are bools, where true means Descending. Each table's existing
        /// grouping is cleared before the saved columns are added in order.
        /// </summary>
        void LoadGroupedColumnsInfo(ArrayList groupedInfoList)
        {
            string keyComponent;
            GridTable table;
            object[] relTableDescColNames;
            object[] relTableDescColDirections;

            foreach (object[] valTuple in groupedInfoList)
            {
                // get the table from the key.
                keyComponent = valTuple[0] as string;
                table = Utils.GetTableFromKey(keyComponent, this.Table);

                relTableDescColNames = valTuple[1] as object[];
                relTableDescColDirections = valTuple[2] as object[];

                table.TableDescriptor.GroupedColumns.Clear();
                for (int index = 0; index < relTableDescColNames.Length; index++)
                {
                    table.TableDescriptor.GroupedColumns.Add(
                        relTableDescColNames[index] as String,
                        (bool)relTableDescColDirections[index] ? System.ComponentModel.ListSortDirection.Descending :
                            System.ComponentModel.ListSortDirection.Ascending);
                }
            }
        }

        /// <summary>
        /// Marks records as selected from saved element keys. Keys that no longer resolve to a
        /// Record are skipped, and current selections are not cleared first.
        /// </summary>
        void LoadSelectedRecords(ArrayList selRecsList)
        {
            Syncfusion.Grouping.Record record;
            foreach (string recKey in selRecsList)
            {
                record = Utils.GetTableElementFromKey(recKey, this.Table) as Syncfusion.Grouping.Record;
                if (record != null)
                    record.SetSelected(true);
            }
        }

        /// <summary>
        /// Restores column order and widths. For each saved position, if the column now at that
        /// index has a different name, the column is found by name and moved there, then the saved
        /// width is applied to whatever column now sits at that index. Example: current [A,B,C] and
        /// saved [C,A,B] move C from 2 to 0, giving [C,A,B], and then A and B already match. The
        /// table is expected to have at least as many columns as saved names.
        /// </summary>
        void LoadColumnsInfo(ArrayList colPosList)
        {
            string keyComponent;
            GridTable table;
            object[] relTableDescColNames;
            object[] relTableDescColWidths;
            int foundIndex;
            foreach (object[] valTuple in colPosList)
            {
                // make sure to assign the fields in appropriate order
                // get the table from the key.
                keyComponent = valTuple[0] as string;
                table = Utils.GetTableFromKey(keyComponent, this.Table);
                relTableDescColNames = valTuple[1] as object[];
                relTableDescColWidths = valTuple[2] as object[];
                for (int index = 0; index < relTableDescColNames.Length; index++)
                {
                    String descriptorname = (string)relTableDescColNames[index];
                    if (table.TableDescriptor.Columns[index].Name != descriptorname)
                    {
                        foundIndex = table.TableDescriptor.Columns.Find(relTableDescColNames[index] as string);
                        if (foundIndex != -1)
                        {
                            table.TableDescriptor.Columns.Move(foundIndex, index);
                        }
                    }

                    table.TableDescriptor.Columns[index].Width = (int)relTableDescColWidths[index];
                }
            }
        }

        /// <summary>
        /// Appends one tuple for each table that has sorted columns: table key, names, and
        /// direction encoded as 1 for ascending and 0 for descending. It then recurses into every
        /// related table, so parents come before their children in the list.
        /// </summary>
        void SaveSortColumnsInfo(ArrayList resultList, GridTable table)
        {
            if (table.TableDescriptor.SortedColumns.Count > 0)
            {
                String keyInfo;
                object[] descInfo = new object[3];
                object[] namesInfo = new object[table.TableDescriptor.SortedColumns.Count];
                object[] directionInfo = new object[table.TableDescriptor.SortedColumns.Count];
                int count = -1;
                foreach (Syncfusion.Grouping.SortColumnDescriptor descriptor in table.TableDescriptor.SortedColumns)
                {
                    // count starts at -1 and is incremented before use, so the array slots filled
                    // are 0 through Count-1.
                    count++;
                    namesInfo[count] = descriptor.Name;
                    directionInfo[count] = descriptor.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? 1 : 0;
                }

                keyInfo = Utils.GetTableKey(table);
                descInfo[0] = keyInfo;
                descInfo[1] = namesInfo;
                descInfo[2] = directionInfo;
                resultList.Add(descInfo);
            }

            foreach (Syncfusion.Grouping.Table relatedTable in table.RelatedTables)
            {
                SaveSortColumnsInfo(resultList, (GridTable)relatedTable);
            }
        }

        /// <summary>
        /// Saves grouped columns in the same tuple shape as sort info, but with boolean directions
        /// (true when not ascending). Recursion follows only RelatedMasterDetails relations,
        /// looking each child up by relation name.
        /// </summary>
        void SaveGroupedColumnsInfo(ArrayList resultList, GridTable table)
        {
            if (table.TableDescriptor.GroupedColumns.Count > 0)
            {
                String keyInfo;
                object[] descInfo = new object[3];
                object[] namesInfo = new object[table.TableDescriptor.GroupedColumns.Count];
                object[] directionInfo = new object[table.TableDescriptor.GroupedColumns.Count];
                int count = -1;
                foreach (Syncfusion.Grouping.SortColumnDescriptor descriptor in table.TableDescriptor.GroupedColumns)
                {
                    count++;
                    namesInfo[count] = descriptor.Name;
                    directionInfo[count] = descriptor.SortDirection != System.ComponentModel.ListSortDirection.Ascending;
                }

                keyInfo = Utils.GetTableKey(table);
                descInfo[0] = keyInfo;
                descInfo[1] = namesInfo;
                descInfo[2] = directionInfo;
                resultList.Add(descInfo);
            }

            foreach (Syncfusion.Grouping.RelationDescriptor relation in table.TableDescriptor.Relations)
            {
                if (relation.RelationKind == Syncfusion.Grouping.RelationKind.RelatedMasterDetails)
                    SaveGroupedColumnsInfo(resultList, table.RelatedTables[relation.Name] as GridTable);
            }
        }

        /// <summary>
        /// Collects element keys of selected records into one flat list covering the main table
        /// and, recursively, its master-details child tables; LoadSelectedRecords reads the same
        /// keys back.
        /// </summary>
        void SaveSelectedRecordsInfo(ArrayList resultList, GridTable table)
        {

            foreach (Syncfusion.Grouping.SelectedRecord sel in table.SelectedRecords)
            {
                resultList.Add(Utils.GetTableElementKey(sel.Record));
            }

            foreach (Syncfusion.Grouping.RelationDescriptor relation in table.TableDescriptor.Relations)
            {
                if (relation.RelationKind == Syncfusion.Grouping.RelationKind.RelatedMasterDetails)
                    SaveSelectedRecordsInfo(resultList, table.RelatedTables[relation.Name] as GridTable);
            }

        }

        /// <summary>
        /// Saves each table's columns in display order with their widths, keyed by table key, and
        /// recurses into all related tables. LoadColumnsInfo uses the order to move columns back
        /// into position.
        /// </summary>
        void SaveColumnsInfo(ArrayList resultList, GridTable table)
        {
            if (table.TableDescriptor.Columns.Count > 0)
            {
                String keyInfo;
                object[] descInfo = new object[3];
                object[] namesInfo = new object[table.TableDescriptor.Columns.Count];
                object[] widthInfo = new object[table.TableDescriptor.Columns.Count];
                int count = -1;
                foreach (GridColumnDescriptor descriptor in table.TableDescriptor.Columns)
                {
                    count++;
                    namesInfo[count] = descriptor.Name;
                    widthInfo[count] = descriptor.Width;
                }

                keyInfo = Utils.GetTableKey(table);
                descInfo[0] = keyInfo;
                descInfo[1] = namesInfo;
                descInfo[2] = widthInfo;
                resultList.Add(descInfo);
            }

            foreach (Syncfusion.Grouping.Table relatedTable in table.RelatedTables)
            {
                SaveColumnsInfo(resultList, (GridTable)relatedTable);
            }
        }

        /// <summary>
        /// Packs row state into a three-slot array: [0] expanded state, [1] whether the grid is
        /// editing, [2] selected record keys. Slot 2 stays null while editing or when nothing is
        /// selected. Example: no edit and two selected records gives {expanded, false, {key1,
        /// key2}}.
        /// </summary>
        object SaveRowStates()
        {
            object[] retInfo = new object[3];

            // Expanded State.
            retInfo[0] = GetExpandedState();
            retInfo[1] = this.IsEditing;

            if (!this.IsEditing)
            {
                // Selected records.
                ArrayList selRecordsList = new ArrayList();
                SaveSelectedRecordsInfo(selRecordsList, this.Table);
                if (selRecordsList.Count > 0)
                {
                    // An ArrayList is copied into a plain object array here, so the stored
                    // selection is an array rather than a list.
                    object[] selectionList = new object[selRecordsList.Count];
                    selRecordsList.CopyTo(selectionList);
                    retInfo[2] = selectionList;
                }
            }

            return retInfo;
        }
    }
}
