using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Grid control that displays data with grouping, sorting, paging and nested tables.
    /// </summary>
    [ToolboxBitmap(typeof(GridGroupingControl), "ToolboxIcons.GridGroupingControl.bmp")]
    [ToolboxData("<{0}:GridGroupingControl runat=server></{0}:GridGroupingControl>")]
    [Designer(typeof(GridGroupingWebControlDesigner))]
    [PermissionSet(SecurityAction.Assert, Name = "FullTrust")]
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
    {
        internal const string GridVirtualDir = "/Syncfusion_6_3_1_8/Resources/GroupingGridWeb/";
        internal const string ImagesDir = "Images/";
        internal const string ScriptsDir = "Scripts/";
        const string c_sDefaultWaitingPopupText = "Loading...";
        private const string c_sColumnSizerSuffix = "ColumnSizer";
        bool m_bIsPrinting;

        #region [ m_scdcStoredSortedColumns ]

        private SortColumnDescriptorCollection m_scdcStoredSortedColumns;

        #endregion [ m_scdcStoredSortedColumns ]

        private GridEngine engine;
        private bool m_bControlsCreated;
        private System.Web.UI.WebControls.Table tableButtonBarUp;
        private System.Web.UI.WebControls.Table tableButtonBarDown;
        private System.Web.UI.WebControls.Table topLevelTable;
        private Options options;
        private Images images;
        private ButtonTooltips buttonTooltips;
        private PreRenderingContext m_prcContext;
        private GroupingGridWebResourceManager ggwrmWebResourceManager;
        private bool m_bRequiresBindToNull;
        private GridAutoFormatImpl m_mafAutoFormatImpl;
        private SourceListDataSource m_slds;
        internal Syncfusion.Grouping.Record CorrectParentRecord;
        private PageInfoCollection pic;
        private GridFormEditCell curFormEditCell;
        private TableScroller tableScroller;
        private GridRow _currentRow;
        private bool ensureCurrentRecordVisible;
        internal bool recordUpdateUnsuccessful;
        private bool isMultiRowTableShown;
        private ButtonBarCollection buttonBars;
        private ITemplate barBtnTemplate;
        private ITemplate groupDropAreaTemplate;
        private bool forceFocusOnGrid;
        private bool nestedTableRendered;
        private OnSearchTextEventHandler onSearchTextHandler;
        private ButtonBar pagerBar;
        private ButtonBar navigatorBar;
        private CreateEngineEventHandler createEngineHandler;
        private FieldValueEventHandler queryValueHandler;
        private FieldValueEventHandler saveValueHandler;
        private ITableEventsTarget tableEventsTarget;
        private GroupEventHandler groupAddedHandler;
        private GroupEventHandler groupCollapsedHandler;
        private TableEventHandler categorizedRecordsHandler;
        private GroupEventHandler groupCollapsingHandler;
        private DisplayElementChangedEventHandler displayElementChangedHandler;
        private TableListChangedEventHandler sourceListListChangedHandler;
        private SelectedRecordsChangedEventHandler selectedRecordsChangedHandler;
        private RecordChangedEventHandler sourceListRecordChangedHandler;
        private RecordEventHandler recordCollapsedHandler;
        private RecordChangedEventHandler sourceListRecordChangingHandler;
        private GroupEventHandler groupExpandedHandler;
        private TableEventHandler currentRecordManagerResetHandler;
        private DisplayElementChangingEventHandler displayElementChangingHandler;
        private TableEventHandler tableSummaryInvalidatedHandler;
        private CurrentRecordContextChangeEventHandler currentRecordContextChangeHandler;
        private RecordEventHandler recordCollapsingHandler;
        private RecordValueChangedEventHandler recordValueChangedHandler;
        private RecordEventHandler recordExpandedHandler;
        private TableEventHandler categorizingRecordsHandler;
        private RecordValueChangingEventHandler recordValueChangingHandler;
        private TableEventHandler tableInitializingHandler;
        private GroupEventHandler groupExpandingHandler;
        private RecordEventHandler recordExpandingHandler;
        private ExceptionRaisedEventHandler exceptionRaisedHandler;
        private RecordEventHandler recordDeletedHandler;
        private GroupEventHandler groupSummaryInvalidatedHandler;
        private SelectedRecordsChangedEventHandler selectedRecordsChangingHandler;
        private TableListChangedEventHandler sourceListListChangedCompletedHandler;
        private TableEventHandler tableInitializedHandler;
        private RecordEventHandler recordDeletingHandler;
        private GroupEventHandler groupRemovingHandler;
        private GroupEventHandler sortingItemsInGroupHandler;
        private GroupEventHandler sortedItemsInGroupHandler;
        private TableEventHandler invalidatingCountersHandler;
        internal PropertyDescriptorCollection pdcCache;
        private PropertyDescriptorCollection typeProperties;
        private GridDataSourceControlRowUpdateEventHandler rowUpdateHandler;
        private GridDataSourceControlRowUpdatedEventHandler rowUpdatedHandler;
        private GridDataSourceControlRowDeleteEventHandler rowDeleteHandler;
        private GridDataSourceControlRowDeletedEventHandler rowDeletedHandler;
        private GridDataSourceControlRowAddingEventHandler rowAddingHandler;
        private GridDataSourceControlRowAddedEventHandler rowAddedHandler;
        private GridTableQueryCoveredRangeEventHandler queryCoveredRangeHandler;
        private GridTableCellStyleInfoEventHandler queryCellStyleInfoHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler queryCellFormattedTextHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler queryCellTextHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler saveCellFormattedTextHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler saveCellTextHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler pasteCellTextHandler;
        private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler parseCommonFormatsHandler;
        private GridGroupingWebControlDesigner designer;
        private XmlSerializer xmlSerializer;
        private JScriptSerializer scripter;
        private BeforeRenderEventHandler beforeRenderHandler;
        private bool inEnsureDataBound;
        private bool _isAlreadyPaged;

        private string SearchTextBoxValue
        {
            get
            {
                string value = ViewState["SearchTextBoxValue"] as string;
                if (value != null)
                    return value;
                return string.Empty;
            }
            set
            {
                if (Utilities.IsStringEmpty(value))
                    ViewState.Remove("SearchTextBoxValue");
                else
                    ViewState["SearchTextBoxValue"] = value;
            }
        }

        /// <summary>
        /// Enables or disables client-side column resizing.
        /// </summary>
        [Description("Enables/disables client-side column resizing"), DefaultValue(true)]
        public bool ClientSideColumnResizing
        {
            get
            {
                object rv = ViewState["ClientSideColumnResizing"];
                if (rv == null)
                    return true;
                return (bool)rv;
            }
            set
            {
                ViewState["ClientSideColumnResizing"] = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call on right-clicking a cell.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(""),
        Bindable(true),
        Description("Specifies the client side function to call, on right-clicking the cell."),
        Category("Behavior")
        ]
        public string ClientSideOnContextMenu
        {
            get
            {
                return m_sClientSideOnContextMenu;
            }
            set
            {
                m_sClientSideOnContextMenu = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when the record selection changes.
        /// </summary>
        [
        Bindable(true),
        Browsable(true),
        DefaultValue(""),
        Description("Specifies the client side function to call, when record selection is changed."),
        Category("Behavior")
        ]
        public string ClientSideOnSelectionChanged
        {
            get
            {
                return m_sClientSideOnSelectionChanged;
            }
            set
            {
                if (m_sClientSideOnSelectionChanged != value)
                    m_sClientSideOnSelectionChanged = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when a record is clicked.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(""),
        Bindable(true),
        Description("Specifies the client side function to call, when record is clicked."),
        Category("Behavior")
        ]
        public string ClientSideOnRecordClick
        {
            get
            {
                return m_sClientSideOnRecordClick;
            }
            set
            {
                if (m_sClientSideOnRecordClick != value)
                    m_sClientSideOnRecordClick = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when a record is hovered.
        /// </summary>
        [
        Category("Behavior"),
        DefaultValue(""),
        Browsable(true),
        Bindable(true),
        Description("Specifies the client side function to call, when record is hovered.")
        ]
        public string ClientSideOnRowMouseOver
        {
            get
            {
                return _sClientSideOnRowMouseOver;
            }
            set
            {
                if (_sClientSideOnRowMouseOver != value)
                    _sClientSideOnRowMouseOver = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when the mouse leaves a record.
        /// </summary>
        [
        DefaultValue(""),
        Browsable(true),
        Bindable(true),
        Description("Specifies the client side function to call, when record is hovered out."),
        Category("Behavior")
        ]
        public string ClientSideOnRowMouseOut
        {
            get
            {
                return _sClientSideOnRowMouseOut;
            }
            set
            {
                if (_sClientSideOnRowMouseOut != value)
                    _sClientSideOnRowMouseOut = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when rows are dragged.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(""),
        Bindable(true),
        Description("Specifies the client side function to call, when rows are dragged."),
        Category("Behavior")
        ]
        public string ClientSideOnBeginDragRows
        {
            get
            {
                return _sClientSideOnBeginDragRows;
            }
            set
            {
                if (_sClientSideOnBeginDragRows != value)
                    _sClientSideOnBeginDragRows = value;
            }
        }

        /// <summary>
        /// Specifies the client side function to call when rows are dropped.
        /// </summary>
        [
        Browsable(true),
        Category("Behavior"),
        Bindable(true),
        Description("Specifies the client side function to call, when rows are dropped."),
        DefaultValue("")
        ]
        public string ClientSideOnRowsDropping
        {
            get
            {
                return _sClientSideRowsDropping;
            }
            set
            {
                _sClientSideRowsDropping = value;
            }
        }

        /// <summary>
        /// Gets whether the control is being initialized.
        /// </summary>
        [Browsable(false)]
        public bool IsInitializing
        {
            get
            {
                return m_bIsInitializing;
            }
        }

        /// <summary>
        /// Specifies whether a loading text and image are shown while a callback is processed.
        /// </summary>
        [
        Description("Specifies whether a \"Loading...\" text and image should be shown on disabled element when the callback is being processed."),
        Category("Behavior"),
        DefaultValue(false)
        ]
        public bool ShowLoadingIndicatorOnCallback
        {
            get
            {
                return base.CallbackEnabler.ShowWaitingPopupOnCallback;
            }
            set
            {
                base.CallbackEnabler.ShowWaitingPopupOnCallback = value;
            }
        }

        /// <summary>
        /// Specifies whether the first record is selected automatically when the page loads.
        /// </summary>
        [
        DefaultValue(true),
        Description("Specifies whether first record must be selected automatically, when the page loads."),
        Category("Behavior")
        ]
        public bool EnsureSelection
        {
            get
            {
                return m_bEnsureSelection;
            }
            set
            {
                m_bEnsureSelection = value;
            }
        }

        /// <summary>
        /// Specifies whether to maintain the grid row height while navigating pages.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Indicates whether to maintain the grid row height while navigating pages.")]
        public bool MaintainRowHeight
        {
            get
            {
                return this.m_bMaintainRowHeight;
            }
            set
            {
                this.m_bMaintainRowHeight = value;
            }
        }

		/// <summary>
		/// User script that perform validation
		/// </summary>
		[ Description("User script that perform validation"),  DefaultValue("") ]
		public string BeforePostback
		{
			get
			{
				object rv = ViewState["BeforePostback"];
				if( rv == null )
					return string.Empty;
				return (string)rv;
			}
			set
			{
				ViewState["BeforePostback"] = value;
			}
		}

		/// <summary>
		/// Specifies the number of rows from the top of the grid to freeze when scrolling is enabled.
		/// </summary>
		[ Description("Specifies the number of rows that are to be frozen on top the grid while scrolling is enabled."), Category("Layout"),  DefaultValue(0) ]
		public int FrozenRows
		{
			get
			{
				object rv = ViewState["FrozenRows"];
				if( rv == null )
					return 0;
				return (int)rv;
			}
			set
			{
				if( value < 0 )	
					value = 0;
				if( value != 0 )
					ViewState["FrozenRows"] = value;
				else
					ViewState.Remove("FrozenRows");
			}
		}

		/// <summary>
		/// Specifies the number of columns at the left of the grid to freeze when scrolling is enabled.
		/// </summary>
		[ Description("Specifies the number of columns that are to be frozen to the left of the grid while scrolling is enabled."), Category("Layout"),  DefaultValue(0) ]
		public int FrozenColumns
		{
			get
			{
				object rv = ViewState["FrozenColumns"];
				if( rv == null )
					return 0;
				return (int)rv;
			}
			set
			{
				if( value < 0 )	
					value = 0;
				if( value != 0 )
					ViewState["FrozenColumns"] = value;
				else
					ViewState.Remove("FrozenColumns");
			}
		}



		internal GridRow CurrentRow
		{
			get
			{
				return this._currentRow;
			}
			set
			{
				if ( this._currentRow != value )
				{
					if (value!=null && this._currentRow!=null)
					{
						if (this._currentRow.Record != null)
						{
							if (this._currentRow.Record != value.Record)
								this._currentRow = value;
						}
					}
					else
						this._currentRow = value;

				}
			}
		}

		#region [ PreventEnterKeyInEditMode ]

		[	
            DefaultValue(false), 
			Category("Behavior"), 
			Description("Specifies if the grid should let the Enter key pass through while in edit mode.")  
		]		    
		public bool PreventEnterKeyInEditMode 
		{
			get 
			{
				object o = ViewState["PrevEnterKey"];
				if(o==null)
					return false;
				return (bool)  o;
			}
			set 
			{
				if(value == true)
				{
					ViewState["PrevEnterKey"] = value;
				}
				else
				{
					ViewState.Remove("PrevEnterKey");
				}
			}
		}				

		#endregion [ PreventEnterKeyInEditMode ]

		#region [ TableLayoutMode ]
		/// <summary>
		/// Gets or sets the table layout that should be impersonated while rendering the grid.
		/// </summary>
		[	
			Category("Layout"), 
			Description("Specifies the html table layout mode to follow while rendering."),
			DefaultValue(TableLayoutMode.Auto)
		]		    
		public TableLayoutMode TableLayoutMode 
		{
			get 
			{
				object iLayoutMode = ViewState["TableLayoutMode"];
				if (iLayoutMode == null)
					return TableLayoutMode.Auto;
				return (TableLayoutMode)iLayoutMode;
			}
			set 
			{
				if (value != TableLayoutMode.Auto)
				{
					ViewState["TableLayoutMode"] = value;				
				}
				else
				{
					ViewState["TableLayoutMode"] = null;
				}
			}
		}				
		#endregion [ TableLayoutMode ]

		#region [ WarningMessage ]

		[
		Description( "Specifies the warning message that will be shown in a message box when the page is downloaded." ),
		 Browsable( false ),
		 EditorBrowsable,
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		 ]
		public string WarningMessage
		{
			get
			{
				return warningMessage;
			}
			set
			{
				warningMessage = value;
			}
		}
		#endregion

		#region [ VersionInfo ]

	    /// <summary>
		/// This property could be blank, if the control is used in run-time mode.
		/// It contains the assembly version number of the grid control at design-time
		/// i.e. when the control was placed on the windows form.
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		[Category("Grouping Control")]
		[Description("Product Version Information at the time this control was dropped on a form.")] 
			public string VersionInfo
		{
			get
			{
				return versionInfo;
			}
			set
			{
				versionInfo = value;
			}
		}

		#endregion

		/// <summary>
		/// Gets the version string of the assembly that contains the grid control.
		/// </summary>
		internal string ProductVersion
		{
			get
			{
				return typeof(GridGroupingControl).Assembly.GetName().Version.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the Group drop area's back color. 
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		Browsable(false),
		DefaultValue(typeof(Color), "ControlDark"),
		Description("Gets or sets the Group drop area's back color. This property is obsolete, use GroupDropAreaCssClass instead."),
		Obsolete("This class is obsolete; use class GroupDropAreaCSSClass instead")
		]
		public Color GroupDropAreaBackColor
		{
			get
			{
				return GetGroupDropAreaBackColor();
			}
			set
			{
				if (!(value.IsKnownColor)
						|| (value.ToKnownColor() != KnownColor.ControlDark))
					ViewState["GroupDropAreaBackColor"] = value;
				else
					ViewState["GroupDropAreaBackColor"] = null;
			
			}
		}

		private Color GetGroupDropAreaBackColor()
		{
			object c = ViewState["GroupDropAreaBackColor"];
			if (c == null)
				return Color.FromKnownColor(KnownColor.ControlDark);

			return (Color)c;
		}


		/// <summary>
		/// Specifies the number of buttons displayed within the ButtonBarItemType.PageIndexes type bar item. Default is 10
		/// </summary>
		[Category("Layout"), 
		 DefaultValue(10), 
		 Bindable(true),
		 Description("Specifies the number of buttons displayed within the ButtonBarItemType.PageIndexes type bar item. Default is 10")]
		public int PageIndexButtonCount
		{
			get
			{
				object o = ViewState["PgIndBtnCount"];
				return ( ( o == null ) ?10:(int)o );
			}
			set
			{
				if( value < 1 )
					value = 1;
				if( value != 10 )
					ViewState["PgIndBtnCount"] = value;
				else
					ViewState["PgIndBtnCount"] = null;
			}
		}

        /// <summary>
        /// Gets or sets the amount of space between the contents of the cell and the cell's border.
        /// </summary>
        [
        Bindable(true),
        DefaultValue(0),
        Category("Layout"),
        Description("Gets or sets the amount of space between the contents of the cell and the cell's border.")  
        ]
        public virtual int CellPadding 
        {
            get 
            {
                if (!ControlStyleCreated) 
                    return 0;
                return ((TableStyle)ControlStyle).CellPadding;
            }
            set 
            {
                ((TableStyle)ControlStyle).CellPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance between table cells.
        /// </summary>
        [
        Bindable(true),
        DefaultValue(0),
        Category("Layout"),
        Description("Gets or sets the distance between table cells.")  
        ]
        public virtual int CellSpacing 
        {
            get 
            {
                if (!ControlStyleCreated) 
                    return 0;
                return ((TableStyle)ControlStyle).CellSpacing;
            }
            set 
            {
                ((TableStyle)ControlStyle).CellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the border between the cells of the table control is displayed.
        /// </summary>
        [
        Bindable(true),
        DefaultValue(GridLines.Both),
        Category("Appearance"),
        Description("Gets or sets a value that specifies whether the border between the cells of the table control is displayed.")  
        ]
        public virtual GridLines GridLines 
        {
            get 
            {
                if (!ControlStyleCreated) 
                    return GridLines.None;
                return ((TableStyle)ControlStyle).GridLines;
            }
            set 
            {
                ((TableStyle)ControlStyle).GridLines = value;
            }
        }

        /// <summary>
        /// Specifies whether the row and cell borders of the grid control are joined togather or detached as in standard HTML.
        /// </summary>
        [ Description("Specifies whether the row and cell borders of the grid control are joined togather or detached as in standard HTML."),
		 DefaultValue(BorderCollapse.Collapse),
		 Bindable(true),
		 Category("Appearance")]
		public virtual BorderCollapse BorderCollapse 
		{
			get 
			{
				return ViewState["BorderCollapse"] == null ? BorderCollapse.Collapse : (BorderCollapse)ViewState["BorderCollapse"];
			}
			set 
			{
				if (value != BorderCollapse.Collapse)
				{
					ViewState["BorderCollapse"] = value;				
				}
				else
				{
					ViewState["BorderCollapse"] = null;
				}
			}
		}

        /// <summary>
        /// Gets or sets the URL of an image to display in the background of the control.
        /// </summary>
        [
        DefaultValue(""),
        Category("Appearance"),
        Bindable(true),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("Gets or sets the URL of an image to display in the background of the control.")  
        ]
        public virtual string BackImageUrl 
        {
            get 
            {
                if (!ControlStyleCreated) 
                    return "";
                return ((TableStyle)ControlStyle).BackImageUrl;
            }
            set 
            {
                ((TableStyle)ControlStyle).BackImageUrl = value;
            }
        }

        /// <summary>
        /// Gets the engine that manages the in-memory representation of the whole table model. You can use the engine to create new records or delete existing records.
        /// </summary>
        [Browsable(false), XmlIgnore,
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridEngine Engine 
        {
            get
            {
                if (engine == null)
                {
                    CreateEngineEventArgs args = new CreateEngineEventArgs();
                    OnCreateEngine(args);
                    engine = args.GridEngine;
                    InitEngine(engine);
                    engine.SetParentControl(this);
                    engine.Table.CurrentRecordManager.UpdateHelper = new UpdateHelper(this);
                }
                
                return engine;
            }
            set
            {
                
                Engine.InitializeFrom(value);
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set 
            {
                if (value != base.ForeColor)
                {
                    base.ForeColor = value;
                    Engine.SetParentControl(this);
                }
            }
        }
        public override Color BackColor
        {
            get { return base.BackColor; }
            set 
            {
                if (value != base.BackColor)
                {
                    base.BackColor = value;
                    Engine.SetParentControl(this);
                }
            }
        }
        public override string CssClass
        {
            get
            {
                if (UseAutoFormat)
                {
                    GridAutoFormatSettingBase af = OwnAutoFormatImpl.GetCurrentAutoFormat();
                    return af.BaseCssClass;
                }

                return base.CssClass;
            }
            set
            {
                if (UseAutoFormat)
                {
                    GridAutoFormatSettingBase af = OwnAutoFormatImpl.GetCurrentAutoFormat();
                    base.CssClass = af.BaseCssClass;
                }
                else
                {
                    base.CssClass = value;
                }
            }
        }
        /// <summary>
        /// Returns the current grid table. 
        /// </summary>
        [
        Browsable(false), 
        EditorBrowsable, 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public GridTable Table
        {
            get
            {
                return Engine.Table;
            }
        }

        /// <summary>
        /// Returns the current grid table. 
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        internal GridTable CurrentTable
        {
            get
            {
                Element el = Engine.Table.CurrentElement;
                
                while (el != null && !el.IsRecord() && !el.IsCaption() && !(el is GridGroup))
                    el = ((NestedTable) el).ChildTable.ParentTable.CurrentElement;
                
                GridTable ret = (el != null) ? (GridTable) el.ParentTable : Engine.Table;
                
                if (ret.CurrentRecordManager.UpdateHelper == null)
                    ret.CurrentRecordManager.UpdateHelper = new UpdateHelper(this);

                return ret;
            }
        }



		
		/// <summary>
		/// Maintains the table schema information of the root table in the datasource.
		/// </summary>
		/// <value>A <see cref="GridTableDescriptor"></see> class instance that stores the table schema in the datasource.</value>
		[
		Category("TableDescriptors"),
		Description("Maintains the table schema information of the root table in the datasource."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true)
        ]
		public GridTableDescriptor TableDescriptor
		{
			get
			{
				return Engine.TableDescriptor;
			}
		}
	
		/// <summary>
		/// Determines if the table descriptor has been modified and should be serialized.
		/// </summary>
		public bool ShouldSerializeTableDescriptor()
		{
			return this.TableDescriptor.GetModified();
		}

		/// <summary>
		/// Resets the table descriptor to the default value.
		/// </summary>
		public void ResetTableDescriptor()
		{
			if (this.ShouldSerializeTableDescriptor())
			{
				TableDescriptor.ResetTableDescriptor();
				Engine.ResetTable();
			}
		}

		/// <summary>
		/// Contains the appearance settings for different portions of the control.
		/// </summary>
		/// <value>A <see cref="GridTableCellAppearance"></see> class instance that stores the appearance attributes of different portions of the control.</value>
		[
		Description("Contains the appearance settings for different portions of the control."), 
		 Category("Look and Feel"),
		 PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridTableCellAppearance Appearance
		{
			get
			{
				return Engine.Appearance;
			}
		}

		/// <summary>
		/// Specifies the look and feel of the child groups.
		/// </summary>
		/// <value>A <see cref="GridGroupOptionsStyleInfo"></see> class instance that stores the appearance attributes used to render the child groups.</value>
		[
		Description("Specifies the look and feel of the child groups."), 
		Category("Look and Feel"), 
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true)
        ]
		public GridGroupOptionsStyleInfo ChildGroupOptions
		{
			get
			{
				return Engine.ChildGroupOptions;
			}
			set
			{
                this.ChildGroupOptions.CopyFrom(value);
            }
		}
	
		/// <summary>
		/// Specifies table-wide properties like width of indent column, etc.
		/// </summary>
		/// <value>A <see cref="GridTableOptionsStyleInfo"></see> class instance that stores the attributes to render the table like indent column width, record navigation ctrl, aggregate expression window, etc.</value>
		[
		Description("Specifies table-wide properties like width of indent column, etc."), 
		Category("Look and Feel"), 
		PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true)]
		public GridTableOptionsStyleInfo TableOptions
		{
			get
			{
				return Engine.TableOptions;
			}
			
			set
			{	
                this.TableOptions.CopyFrom(value);
            }
		}
	
		/// <summary>
		/// Specifies the look and feel of the top-most group.
		/// </summary>
		/// <value>A <see cref="GridGroupOptionsStyleInfo"></see> class instance that stores the appearance attributes used to render the top-most group.</value>
		[
		Description("Specifies the look and feel of the top-most group."), 
		Category("Look and Feel"), 
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true)
        ]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get
			{
				return Engine.TopLevelGroupOptions;
			}
			set
			{
                this.TopLevelGroupOptions.CopyFrom(value);
            }
		}
	
		/// <summary>
		/// Specifies the look and feel of the nested tables.
		/// </summary>
		/// <value>A <see cref="GridGroupOptionsStyleInfo"></see> class instance that stores the appearance attributes used to render the nested tables.</value>
		[
		Description("Specifies the look and feel of the nested tables."), 
		Category("Look and Feel"), 
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true)
        ]
		public GridGroupOptionsStyleInfo NestedTableGroupOptions
		{
			get
			{
				return Engine.NestedTableGroupOptions;
			}
			set
			{
                this.NestedTableGroupOptions.CopyFrom(value);
            }
		}

		/// <summary>
		/// The collection of base styles used in this grid.
		/// </summary>
		/// <value>A <see cref="GridTableBaseStyleCollection"></see> instance that is a collection of <see cref="GridTableBaseStyleInfo"></see> instances, that stores the appearace attributes of a table element in a group (like Fields, AlterNative Records, Records, etc.)</value>
		[
		Category("Look and Feel"),
		Description("The collection of base styles used in this grid."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.Repaint),
        Browsable(true)
        ]
		public GridTableBaseStyleCollection BaseStyles
		{
			get
			{
				return Engine.BaseStyles;
			}			
		}

		/// <summary>
		/// Determines if the base style collection should be serialized.
		/// </summary>
		public bool ShouldSerializeBaseStyles()
		{
			return Engine.ShouldSerializeBaseStyles();
		}

		/// <summary>
		/// Resets the base style collection to the default value.
		/// </summary>
		public void ResetBaseStyles()
		{
			Engine.ResetBaseStyles();
		}

		#region [ AllowResetTableDescriptorWhenDataSourceSetNull ]

		[Category("Data"),
		DefaultValue(true),
		Description("This property specifies if the engine should reset the TableDescriptor and Relations when you set the Engine.DataSource = null. ")]

		public bool AllowResetTableDescriptorWhenDataSourceSetNull
		{
			get
			{
				return Engine.AllowResetTableDescriptorWhenDataSourceSetNull;
			}
			set
			{
				Engine.AllowResetTableDescriptorWhenDataSourceSetNull = value;
			}
		}

		#endregion [ AllowResetTableDescriptorWhenDataSourceSetNull ]
    
		#region [ UseLazyUniformChildListRelation ]

		[Category("Optimization"),
		Description("Specifies whether the engine should access and enumerate child collections only once the user expands a record.")]

		public bool UseLazyUniformChildListRelation
		{
			get
			{
				return Engine.UseLazyUniformChildListRelation;
			}
			set
			{
				Engine.UseLazyUniformChildListRelation = value;
			}
		}


		/// <summary>
		/// Determines if the property UseLazyUniformChildListRelation should be serialized.
		/// </summary>
		public bool ShouldSerializeUseLazyUniformChildListRelation()
		{
			return Engine.ShouldSerializeUseLazyUniformChildListRelation();
		}

		/// <summary>
		/// Resets the UseLazyUniformChildListRelation property to the default value.
		/// </summary>
		public void ResetUseLazyUniformChildListRelation()
		{
			Engine.ResetUseLazyUniformChildListRelation();
		}

		#endregion [ UseLazyUniformChildListRelation ]
	}
}
