namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml.Serialization;
    using Syncfusion.Grouping;
    using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
    using Syncfusion.Web.UI.WebControls.Grid.Grouping.Common;
    using Syncfusion.Web.UI.WebControls.Shared.Common;
    using Syncfusion.Windows.Forms.Grid.Grouping;

    /// <summary>
    /// The GridGroupingControl provides a grid that support database like grouping using an
    ///  intuitive drag and drop interface.
    /// </summary>
    public partial class GridGroupingControl 
        : CallbackDataBoundControl   
        , IAutoFormat
        , IPagingContainer
        , IImagePropertiesOwner
        , IPropertiesCollectionOwner
        , IOptionsOwner
        , IPostBackEventHandler
        , ICustomTypeDescriptor
        , Syncfusion.Grouping.ITableEventsTarget

    {
        #region Event Handling
        /// <summary>
        /// Occurs after the search button is clicked in the SearchTextBox.
        /// </summary>
        [Description("Occurs after the search button is clicked in the SearchTextBox.")]
        [Category("Behavior")]
        public event OnSearchTextEventHandler SearchDataSourceEvent
        {
            add { onSearchTextHandler += value; }
            remove { onSearchTextHandler -= value; }
        }

        /// <summary>
        /// Raises the OnSearchBoxBeforeUpdatingDataSource event.
        /// </summary>
		/// <param name="searchString">The searchString value of the ID event.</param>
        /// <returns>The Boolean value of cancel event.</returns>
        public bool RaiseOnSearchBoxBeforeUpdatingDataSource(string searchString)
        {
            SearchEventArgs e = new SearchEventArgs(searchString);
            if (onSearchTextHandler != null)
                this.onSearchTextHandler(this, e);
            return e.Cancel;
        }
        #endregion

        #region Public properties
        #region Data
        /// <summary>
        /// Indicates a sub-list of the DataSource to show in the Grid.
        /// </summary>
        [Category("Data")]
        [Bindable(false)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indicates a sub-list of the DataSource to show in the Grid.")]
        public override string DataMember
        {
            get { if (Engine.DataMember != null) return Engine.DataMember; else return string.Empty; }
            set
            {
                Engine.DataMember = value;
            }
        }
        /// <summary>
        /// Gets/Sets the DataSourceID with which the GridGroupingControl binds to its DataSource.
        /// </summary>
        public override string DataSourceID
        {
            get
            {
                return base.DataSourceID;
            }
            set
            {
                if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(this.DataSourceID))
                {
                    // nullify the datasource if we switch from datasourceID to null
                    m_bRequiresBindToNull = true;
                }
                if (this.DataSourceID != value)
                {
                    base.DataSourceID = value;
                }
            }
        }
        /// <summary>
        /// Indicates the source of data for the grid.
        /// </summary>
        [Category("Data"), Bindable(true), DefaultValue(null), Description("Indicates the source of data for the grid.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object DataSource
        {
            get { return Engine.DataSource; }
            set 
            {
                Engine.DataSource = value;
                // Reset one-time populate flag.
                this.TableDescriptor.EnableOneTimePopulate();
            }
        }        
        
        /// <summary>
        /// Specifies storage-type for DataSource(e.g. ViewState,Session,None). Default is None.
        /// </summary>
        [Category("Data")]
        [DefaultValue(DataSourceCachingMode.None)]
        [Description("Specifies storage-type for DataSource(e.g. ViewState,Session,None). Default is None.")]
        public DataSourceCachingMode DataSourceCachingMode
        {
            get
            {
                if (this.ViewState["DataSourceCachingMode "] != null)
                    return (DataSourceCachingMode)this.ViewState["DataSourceCachingMode "];
                else
                    return DataSourceCachingMode.None;
            }
            set
            {
                this.ViewState["DataSourceCachingMode "] = value;
            }
        }
        /// <summary>
        /// Specifies if state regarding look and feel should be saved in view state.
        /// </summary>
        [Category("Data")]
        [DefaultValue(true)]
        [Description("Specifies if state regarding look and feel should be saved in view state.")]
        public bool EnableViewStateForLookAndFeel
        {
            get
            {
                return this.ViewState["EVSFLF"] == null || (bool)this.ViewState["EVSFLF"];
            }
            set
            {
                if (!value)
                {
                    this.ViewState["EVSFLF"] = value;
                }
                else
                {
                    this.ViewState.Remove("EVSFLF");
                }
            }
        }
        /// <summary>
        /// Specifies if state regarding look and feel should be saved in view state.
        /// </summary>
        [Category("Data")]
        [DefaultValue(true)]
        [Description("Specifies if state regarding look and feel should be saved in view state.")]
        public bool EnableViewStateForSchema 
        {
            get 
            {
                return (this.ViewState["EVSFS"] == null || (bool)this.ViewState["EVSFS"]);
            }
            set
            {
                if(!value)
                {
                    this.ViewState["EVSFS"] = value;
                }
                else
                {
                    this.ViewState.Remove("EVSFS");
                }
            }
        }
        #endregion 

        #region Behavior
        /// <summary>
        /// Enables RTL for Grid.
        /// </summary>
        [Description("Enables RTL for Grid.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool EnableRTL
        {
            get
            {
                object o = ViewState["EnableRTL"];
                if (o == null) return false;
                return (bool)o;
            }
            set
            {
                if (value == true)
                    ViewState["EnableRTL"] = value;
                else
                    ViewState["EnableRTL"] = null;
            }
        }
        #endregion

        #region Appearance

        /// <summary>
        /// Specifies a value indicating whether grouping buttons are displayed within column headers.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies a value indicating whether grouping buttons are displayed within column headers.")]
        public bool ShowHeaderGroupingIndicators
        {
            get { return Options.ShowHeaderGroupingIndicators; }
            set { Options.ShowHeaderGroupingIndicators = value; }
        }

        #region BarButtonCollection

        /// <summary>
        /// Specifies the border color of buttons displayed within Bars.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the border color of buttons displayed within Bars.")]
        public Color BarButtonBorderColor
        {
            get
            {
                if (ViewState["BarButtonBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["BarButtonBorderColor"];
            }
            set
            {
                if ((value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark))
                    ViewState["BarButtonBorderColor"] = null;
                else
                    ViewState["BarButtonBorderColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the background color of hot-tracked buttons in a Bar.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the background color of hot-tracked buttons in a Bar.")]
        public Color BarButtonHotTrackBackColor
        {
            get
            {
                if (ViewState["BarButtonHotTrackBackColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["BarButtonHotTrackBackColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark)
                    ViewState["BarButtonHotTrackBackColor"] = null;
                else
                    ViewState["BarButtonHotTrackBackColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the border color of hot-tracked buttons in a Bar.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Bindable(true)]
        [Description("Specifies the border color of hot-tracked buttons in a Bar.")]
        public Color BarButtonHotTrackBorderColor
        {
            get
            {
                if (ViewState["BarButtonHotTrackBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDarkDark);
                return (Color)ViewState["BarButtonHotTrackBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark)
                    ViewState["BarButtonHotTrackBorderColor"] = null;
                else
                    ViewState["BarButtonHotTrackBorderColor"] = value;
            }
        }
        #endregion

        #region RowButton

        #region Default, HotTracked

        /// <summary>
        /// Specifies the border color of row header buttons.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the border color of row header buttons.")]
        public Color RowButtonBorderColor
        {
            get
            {
                if (ViewState["RowButtonBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["RowButtonBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark)
                    ViewState["RowButtonBorderColor"] = null;
                else
                    ViewState["RowButtonBorderColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the background color of hot-tracked row header cells.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the background color of hot-tracked row header cells.")]
        public Color RowButtonHotTrackBackColor
        {
            get
            {
                if (ViewState["RowButtonHotTrackBackColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["RowButtonHotTrackBackColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) 
                    ViewState["RowButtonHotTrackBackColor"] = null;
                else
                    ViewState["RowButtonHotTrackBackColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the border color of the hot-tracked row header cells.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Bindable(true)]
        [Description("Specifies the border color of the hot-tracked row header cells.")]
        public Color RowButtonHotTrackBorderColor
        {
            get
            {
                if (ViewState["RowButtonHotTrackBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDarkDark);
                return (Color)ViewState["RowButtonHotTrackBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark)
                    ViewState["RowButtonHotTrackBorderColor"] = null;
                else
                    ViewState["RowButtonHotTrackBorderColor"] = value;
            }
        }
        #endregion


        #endregion   
     
        #region Header

        #region Dragging (i.e while reordering)        

        /// <summary>
        /// Specifies the background color of the column header being dragged by the end user.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the background color of the column header being dragged by the end user.")]
        public Color DraggingHeaderBackColor
        {
            get
            {
                if (ViewState["DraggingHeaderBackColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["DraggingHeaderBackColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark)
                    ViewState["DraggingHeaderBackColor"] = null;
                else
                    ViewState["DraggingHeaderBackColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the border color of the column header being dragged.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Bindable(true)]
        [Description("Specifies the border color of the column header being dragged.")]
        public Color DraggingHeaderBorderColor
        {
            get
            {
                if (ViewState["DraggingHeaderBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDarkDark);
                return (Color)ViewState["DraggingHeaderBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark)
                    ViewState["DraggingHeaderBorderColor"] = null;
                else
                    ViewState["DraggingHeaderBorderColor"] = value;
            }
        } 
        #endregion

        #region Expand Button
        /// <summary>
        /// Specifies the background color of expand Buttons.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        [Bindable(true)]
        [Description("Specifies the background color of expand Buttons.")]
        public Color ExpandButtonBackColor
        {
            get
            {
                if (ViewState["ExpandButtonBackColor"] == null) return Color.FromKnownColor(KnownColor.Control);
                return (Color)ViewState["ExpandButtonBackColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.Control)
                    ViewState["ExpandButtonBackColor"] = null;
                else
                    ViewState["ExpandButtonBackColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the border color of the expand buttons.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the border color of the expand buttons.")]
        public Color ExpandButtonBorderColor
        {
            get
            {
                if (ViewState["ExpandButtonBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["ExpandButtonBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark)
                    ViewState["ExpandButtonBorderColor"] = null;
                else
                    ViewState["ExpandButtonBorderColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the background color of the hot-tracked expand buttons.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Bindable(true)]
        [Description("Specifies the background color of the hot-tracked expand buttons.")]
        public Color ExpandButtonHotTrackBackColor
        {
            get
            {
                if (ViewState["ExpandButtonHotTrackBackColor"] == null) return Color.FromKnownColor(KnownColor.ControlDark);
                return (Color)ViewState["ExpandButtonHotTrackBackColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark)
                    ViewState["ExpandButtonHotTrackBackColor"] = null;
                else
                    ViewState["ExpandButtonHotTrackBackColor"] = value;
            }
        }

        /// <summary>
        /// Specifies the border color of the hot-tracked expand buttons.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Bindable(true)]
        [Description("Specifies the border color of the hot-tracked expand buttons.")]
        public Color ExpandButtonHotTrackBorderColor
        {
            get
            {
                if (ViewState["ExpandButtonHotTrackBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDarkDark);
                return (Color)ViewState["ExpandButtonHotTrackBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark)
                    ViewState["ExpandButtonHotTrackBorderColor"] = null;
                else
                    ViewState["ExpandButtonHotTrackBorderColor"] = value;
            }
        }
        #endregion

        #region Focus Border
        /// <summary>
        /// Specifies the style of the focused row border in the grid.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderStyle.Dashed)]
        [Bindable(true)]
        [Description("Specifies the style of the focused row border in the grid.")]
        public BorderStyle FocusedBorderStyle
        {
            get
            {
                if (ViewState["FocusedBorderStyle"] == null) return BorderStyle.Dashed;
                return (BorderStyle)ViewState["FocusedBorderStyle"];
            }
            set
            {
                if (value == BorderStyle.Dashed)
                    ViewState["FocusedBorderStyle"] = null;
                else
                    ViewState["FocusedBorderStyle"] = value;
            }
        }

        /// <summary>
        /// Specifies the color of the focused row border in the grid.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Highlight")]
        [Bindable(true)]
        [Description("Specifies the color of the focused row border in the grid.")]
        public Color FocusedBorderColor
        {
            get
            {
                if (ViewState["FocusedBorderColor"] == null) return Color.FromKnownColor(KnownColor.Highlight);
                return (Color)ViewState["FocusedBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.Highlight)
                    ViewState["FocusedBorderColor"] = null;
                else
                    ViewState["FocusedBorderColor"] = value;
            }
        }
        #endregion

        #region Hot-Tracked Border
        /// <summary>
        /// Specifies the border color of the hot-tracked headers.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Bindable(true)]
        [Description("Specifies the border color of the hot-tracked headers.")]
        public Color HeaderHotTrackBorderColor
        {
            get
            {
                if (ViewState["HeaderHotTrackBorderColor"] == null) return Color.FromKnownColor(KnownColor.ControlDarkDark);
                return (Color)ViewState["HeaderHotTrackBorderColor"];
            }
            set
            {
                if (value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark)
                    ViewState["HeaderHotTrackBorderColor"] = null;
                else
                    ViewState["HeaderHotTrackBorderColor"] = value;
            }
        }

        #endregion
        #endregion
        #region Shared

        /// <summary>
        /// Enables hover effect for button bars.
        /// </summary>
        [DefaultValue(true)]
        [Description("Enables hover effect for button bars.")]
        public bool HotTrackButtons
        {
            get
            {
                if (ViewState["HotTrackButtons"] == null) return true;
                return (bool)ViewState["HotTrackButtons"];
            }
            set
            {
                if (value == false)
                    ViewState["HotTrackButtons"] = value;
                else
                    ViewState["HotTrackButtons"] = null;
            }
        }

        /// <summary>
        /// Gets the Options object that stores nearly all Options-related properties.
        /// </summary>
        internal Options Options
        {
            get
            {
                if (options == null)
                    options = new Options(this);
                return options;
            }
        }
        #endregion
        /// <summary>
        /// Specifies a value indicating whether the group drop area is displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies a value indicating whether the group drop area is displayed.")]
        public bool ShowGroupDropArea
        {
            get { return Options.ShowGroupDropArea; }
            set 
            { 
                Options.ShowGroupDropArea = value;
            }
        }
        /// <summary>
        ///display search box on GroupDropArea.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Filter the grid records based on the search text entered.")]
        public bool ShowSearchBox
        {
            get
            {
                if (this.ViewState["ShowSearchBox"] == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            set
            {
                // only when group drop area is currently being displayed, should the searchbox be displayed.
                if (value != false && this.ShowGroupDropArea)
                {
                    this.ViewState["ShowSearchBox"] = value;
                }
                else
                {
                    this.ViewState.Remove("ShowSearchBox");
                }
                
            }
        }
        /// <summary>
        /// Specifies a value indicating whether the current record Indicator is displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies a value indicating whether the current record Indicator is displayed.")]
        public bool ShowIndicator
        {
            get { return Options.ShowIndicator; }
            set { Options.ShowIndicator = value; }
        }

        /// <summary>
        /// Specifies whether a border with a specified color and style is drawn around the focused row.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether a border with a specified color and style is drawn around the focused row.")]
        public bool ShowFocusedBorder
        {
            get { return Options.ShowFocusedBorder; }
            set { Options.ShowFocusedBorder = value; }
        }

        /// <summary>
        ///  Specifies whether the controls in the grid are drawn flat.
        /// </summary>
		[Category("Appearance")]
        [DefaultValue(false)]
        [Description(" Specifies whether the controls in the grid are drawn flat.")]
        public bool FlatStyle
        {
            get { return Options.FlatStyle; }
            set { Options.FlatStyle = value; }
        }

        /// <summary>
        /// Specifies whether the HotTrack feature is enabled.
        /// </summary>
        [DefaultValue(false)]
        [Description("Specifies whether the HotTrack feature is enabled.")]
        [Category("Appearance")]
        public bool HotTrack
        {
            get { return Options.HotTrack; }
            set { Options.HotTrack = value; }
        }

        /// <summary>
        ///  Contains file names of the images used by the grid control.
        /// </summary>
        [Category("Appearance")]
        [NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Contains file names of the images used by the grid control.")]
        public Images Images
        {
            get
            {
                if (images == null)
                {
                    images = new Images(this);
                }
                return images;
            }
        }
        
        /// <summary>
        /// Contains tooltip texts for the bar buttons used by the grid control.
        /// </summary>
        [Category("Strings")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Contains tooltip texts for the bar buttons used by the grid control.")]
        public ButtonTooltips ButtonTooltips
        {
            get
            {
                if (buttonTooltips == null)
                {
                    buttonTooltips = new ButtonTooltips(this);
                }
                return buttonTooltips;
            }
        }
        #endregion

        #region Behavior Appearance Options

        /// <summary>
        /// Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.")]
        public bool ConfirmDelete
        {
            get { return Options.ConfirmDelete; }
            set { Options.ConfirmDelete = value; }
        }

        /// <summary>
        /// Specifies a value indicating whether the end user can perform sorting by multiple columns on the grid control.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies a value indicating whether the end user can perform sorting by multiple columns on the grid control.")]
        public bool AllowMultiSorting
        {
            get { return Options.AllowMultiSorting; }
            set { Options.AllowMultiSorting = value; }
        }

        /// <summary>
        /// Specifies a value indicating whether the end user can perform selection with following copy of selected cells to clipboard.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies a value indicating whether the end user can perform selection with following copy of selected cells to clipboard.")]
        public bool AllowDragSelectForCopy
        {
            get 
            { 
                object o = ViewState["AllowDragSelectForCopy"];
                if (o == null) return false;
                return (bool)o;
            }
            set
            {
                if (value == true)
                    ViewState["AllowDragSelectForCopy"] = value;
                else
                    ViewState["AllowDragSelectForCopy"] = null;
            }
        }

        /// <summary>
        /// Specifies back color of selection rectangle.
        /// </summary>
        [Category("Appearance")]
        [Description("Specifies back color of selection rectangle.")]
        public Color DragSelectionBackColor
        {
            get { return m_cDragSelectionBackColor; }
            set { m_cDragSelectionBackColor = value; }
        }        

        /// <summary>
        /// Specifies a value indicating whether the user can drag and drop the rows into other html elements.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies a value indicating whether the user can drag and drop the rows into other html elements.")]
        public bool AllowDragOnSelect
        {
            get
            {
                object o = ViewState["AllowDragOnSelect"];
                if (o == null) return false;
                return (bool)o;
            }
            set
            {
                if (value == true)
                    ViewState["AllowDragOnSelect"] = value;
                else
                    ViewState["AllowDragOnSelect"] = null;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether a postback is generated when the end user double clicks on a row.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies a value indicating whether a postback is generated when the end user double clicks on a row.")]
        public bool PostBackOnRowDblClick
        {
            get { return Options.PostBackOnRowDblClick; }
            set { Options.PostBackOnRowDblClick = value; }
        }

        /// <summary>
        /// Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.")]
        public bool PostBackOnFocusedChanged
        {
            get { return Options.PostBackOnFocusedChanged; }
            set { Options.PostBackOnFocusedChanged = value; }
        }
        #endregion

        #region Button Bar Functionality

        /// <summary>
        /// Returns a collection of Button Bars in the GridGroupingControl control. 
        /// </summary>
        [Description("Returns a collection of Button Bars in the GridGroupingControl control.")]
        [Editor(typeof(BarCollectionEditor), typeof(UITypeEditor))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ButtonBarCollection ButtonBars
        {
            get
            {
                if(buttonBars == null)
                {
                    buttonBars = new ButtonBarCollection(this);

                    if(this.IsTrackingViewState)
                    {((IStateManager)buttonBars).TrackViewState();}
                }
                return buttonBars;
            }
        }

        #endregion

        #region In-place editing
        /// <summary>
        /// Gets or sets a value indicating whether the grid is in read-only mode.
        /// </summary>
        [Description("Gets or sets a value indicating whether the grid is in read-only mode.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                object o = this.ViewState["ReadOnly"];
                if (o == null) return false;
                else return (bool)o;
            }
            set
            {
                if (value == false)
                    ViewState["ReadOnly"] = null;
                else
                    ViewState["ReadOnly"] = value;
            }
        }
        #endregion

        #region Behaviour

        /// <summary>
        /// Gets or sets a value indicating whether the grid must scroll to current  row after callback/postback.
        /// </summary>
        [Description("Gets or sets a value indicating whether the grid must scroll to current row after callback/postback.")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool EnsureCurrentRowVisibility
        {
            get 
            { 
                object o = ViewState["EnsureCurrentRowVisibility"];
                if (o == null) return false;
                return (bool)o;
            }
            set 
            {
                if(value == true)
                    ViewState["EnsureCurrentRowVisibility"] = value;
                else
                    ViewState["EnsureCurrentRowVisibility"] = null;
            }
        }

        #endregion
        #region IOptionsOwner, IPropertiesCollectionOwner

        void IPropertiesCollectionOwner.OnPropertiesCollectionChanged()
        {
            this.NotifyDesignerOfChanges();
        }

        void IOptionsOwner.OnOptionsChanged()
        {
            this.NotifyDesignerOfChanges();
        }
        void IOptionsOwner.ResetRowListCreated()
        {
        }
        #endregion
        #region Button Template
        /// <summary>
        /// Specifies the template used for rendering buttons displayed within Button Bars of the GridGroupingControl control. 
        /// </summary>
        [TemplateContainer(typeof(GridButtonBarItemCellTemplated))]
        [Description("Specifies the template used for rendering buttons displayed within Button Bars of the GridGroupingControl control.")]
        [Browsable(false)]
        [DefaultValue(null)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate ButtonTemplate
        {
            get
            {
                return barBtnTemplate; 
            }
            set
            {
                barBtnTemplate = value;
            }        
        }
        #endregion
        #region Group Drop Area Text & Template
        /// <summary>
        /// Gets / sets the template used to display the group drop area of the GroupingGridWebControl control when no grouping
        /// is applied.
        /// </summary>
        [Description("Gets / sets the template used to display the group drop area of the GroupingGridWebControl control when no grouping is applied.")]
        [XmlIgnore]
        [Browsable(false)]
        [DefaultValue(null)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate GroupDropAreaTemplate
        {
            get
            {
                return groupDropAreaTemplate;
            }
            set
            {
                groupDropAreaTemplate = value;
            }
            
        }
        /// <summary>
        /// Specifies the tooltip text displayed within the group drop area when no grouping is applied.
        /// </summary>
        [Category("Strings")]
        [Description("Specifies the tooltip text displayed within the group drop area when no grouping is applied.")]
        [DefaultValue("Drag a column header here to group by that column")]
        public string GroupDropAreaTextTooltip
        {
            get
            {
                object o = ViewState["GroupDropAreaTextTooltip"];
                if (o == null) return "Drag a column header here to group by that column";
                return (string)o;
            }
            set
            {
                ViewState["GroupDropAreaTextTooltip"] = (value != "Drag a column header here to group by that column"? value : null);
            }
        }

        /// <summary>
        /// Specifies the text displayed within the group drop area when no grouping is applied.
        /// </summary>
        [Category("Strings")]
        [Description("Specifies the text displayed within the group drop area when no grouping is applied.")]
        [DefaultValue("Drag columns here")]
        public string GroupDropAreaText
        {
            get
            {
                object o = ViewState["GroupDropAreaText"];
                if (o == null) return "Drag columns here";
                return (string)o;
            }
            set
            {
                ViewState["GroupDropAreaText"] = (value != "Drag columns here"? value : null);
            }
        }
        #endregion
        #endregion
    }
}
