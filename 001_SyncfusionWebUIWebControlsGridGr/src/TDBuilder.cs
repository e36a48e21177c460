using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class TDBuilder : ControlBuilder
	{
        public TDBuilder() : base()
        {
        }

        public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs)
        {
            Attribute[] tableparse = (Attribute[])typeof(GridTableDescriptor).GetCustomAttributes(
                typeof(System.Web.UI.ParseChildrenAttribute), true);

            Attribute[] pageparse = (Attribute[])typeof(GridGroupingControl).GetCustomAttributes(
                typeof(System.Web.UI.ParseChildrenAttribute), true);

            Type parentType = parentBuilder.ControlType;

            base.Init(parser, parentBuilder, type, tagName, id, attribs);
        }

        public override void AppendSubBuilder(ControlBuilder subBuilder) 
        {
            base.AppendSubBuilder(subBuilder);
        }

        public override Type GetChildControlType(string tagName, IDictionary attribs)
        {
            // Handle Not generic element names
            switch (tagName)
            {
                case "ExpressionFields":
                    return typeof(GridExpressionFieldDescriptorCollection);
            }

            return base.GetChildControlType(tagName, attribs);
        }

		public override bool AllowWhitespaceLiterals()
		{
			return false;
		}
	}

    /// <summary>
    /// Provides settings for saving changes in Edit form.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(Syncfusion.Grouping.DescriptorBaseConverter))]
    public class EditFormSettings	
    {        
        private Int32 m_nColumnNumber = 1;
        private String m_sCaptionFormatString = "Edit details for {0}";
        private String m_sCaptionDataField = "";
        private TableEditMode m_temFormEditMode;

        /// <summary>
        /// Number of columns in form.
        /// </summary>        
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Description("Number of columns in form.")]
        [System.ComponentModel.DefaultValue(1)]
        public Int32 ColumnNumber
        {
            get
            {
                return m_nColumnNumber;
            }

            set
            {
                m_nColumnNumber = value;
            }
        }

        /// <summary>
        /// The format string for the form caption.
        /// </summary>        
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue("Edit details for {0}")]
        [System.ComponentModel.Description("The format string for the form caption.")]
        public String CaptionFormatString
        {
            get
            {
                return m_sCaptionFormatString;
            }

            set
            {
                m_sCaptionFormatString = value;
            }
        }

        /// <summary>
        /// Name of column which value is used in CaptionFormatString property.
        /// </summary>        
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Name of column which value is used in CaptionFormatString property.")]
        public String CaptionDataField
        {
            get
            {
                return m_sCaptionDataField;
            }

            set
            {
                m_sCaptionDataField = value;
            }
        }

        ///<summary>
        /// Specifies record edited mode.
        ///</summary>        
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(TableEditMode.Normal)]
        [System.ComponentModel.Description("Specifies record edited mode.")]
        public TableEditMode FormEditMode
        {
            get
            {
                return m_temFormEditMode;
            }

            set
            {
                m_temFormEditMode = value;
            }
        }
    }

    /// <summary>
    /// Represents a "Windows XP" style pager item.
    /// </summary>
	public class NumericGridPagerItem : GridPagerItem
	{
        private int _startRowIndex; // store the start row index temporarily.
        private int _maximumRows;   // store the maximum rows temporarily.
        private int _totalRowCount; // store the total row count temporarily.

        /// <summary>
        /// Represents a "Windows XP" style pager item constructor.
        /// </summary>
        public NumericGridPagerItem()
        {
        }

        /// <summary>
        /// Gets or sets the total number of pages displayed in the navigation bar.
        /// </summary>
        public int ButtonCount
        {
            get
            {
                object c = ViewState["ButtonCount"];
                if (c == null)
                {
                    return 5;
                }
                return (int)c;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (value != this.ButtonCount)
                {
                    ViewState["ButtonCount"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the URL of the image displayed in the Next button. 
        /// </summary>
        public string NextPageImageUrl
        {
            get
            {
                object c = ViewState["NextPageImageUrl"];
                if (c == null)
                {
                    return string.Empty;
                }
                return (string)c;
            }
            set
            {
                if (value != this.NextPageImageUrl)
                {
                    ViewState["NextPageImageUrl"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption for the Next page button.
        /// </summary>
        public string NextPageText
        {
            get
            {
                object c = ViewState["NextPageText"];
                if (c == null)
                {
                    return "...";
                }
                return (string)c;
            }
            set
            {
                if (value != this.NextPageText)
                {
                    ViewState["NextPageText"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the CSS class of Next/Previous buttons.
        /// </summary>
        public string NextPreviousLinkCssClass
        {
            get
            {
                object c = ViewState["NextPreviousLinkCssClass"];
                if (c == null)
                {
                    return string.Empty;
                }
                return (string)c;
            }
            set
            {
                if (value != this.NextPreviousLinkCssClass)
                {
                    ViewState["NextPreviousLinkCssClass"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the URL of the image displayed in the Previous button. 
        /// </summary>
        public string PreviousPageImageUrl
        {
            get
            {
                object c = ViewState["PreviousPageImageUrl"];
                if (c == null)
                {
                    return string.Empty;
                }
                return (string)c;
            }
            set
            {
                if (value != this.PreviousPageImageUrl)
                {
                    ViewState["PreviousPageImageUrl"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption for the Previous page button.
        /// </summary>
        public string PreviousPageText
        {
            get
            {
                object c = ViewState["PreviousPageText"];
                if (c == null)
                {
                    return "...";
                }
                return (string)c;
            }
            set
            {
                if (value != this.PreviousPageText)
                {
                    ViewState["PreviousPageText"] = value;
                    this.OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Creates an instance of pager item.
        /// </summary>
        /// <returns>An instance of the <see cref="GridPagerItem"/> class.</returns>
        protected override GridPagerItem CreatePagerItem()
        {
            return new NumericGridPagerItem();
        }

        /// <summary>
        /// Handles the event that occurs when a pager button is clicked.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        public override void HandleEvent(CommandEventArgs args)
        {
            int commandStartRow = -1;
            // These values are computed below and are used to determine paging controls
            int startPage = _startRowIndex / (ButtonCount * Pager.PageSize) * ButtonCount;
            int endPage = startPage + ButtonCount - 1;
            int endIndex = ((endPage + 1) * Pager.PageSize) - 1;

            if (String.Equals(args.CommandName, "Prev"))
            {
                // Go to the previous set of buttons.
                commandStartRow = (startPage - 1) * Pager.PageSize;
                if (commandStartRow < 0)
                    commandStartRow = 0;
            }
            else if (String.Equals(args.CommandName, "Next"))
            {
                // Go to the next set of buttons.
                commandStartRow = endIndex + 1;
                if (commandStartRow > _totalRowCount)
                    commandStartRow = _totalRowCount - Pager.PageSize;
            }
            else
            {
                // Go to a particular page.
                commandStartRow = Convert.ToInt32(args.CommandName, CultureInfo.InvariantCulture) * Pager.PageSize;
            }

            if (commandStartRow != -1)
            {
                // Set the new indexes.
                Pager.SetPagingParameters(commandStartRow,
                                          Pager.PageSize,
                                          true);
            }
        }

        /// <summary>
        /// Populates the gridpager items with proper values.
        /// </summary>
        /// <param name="container">The gridpager item container.</param>
        /// <param name="startRowIndex">Current startRowIndex.</param>
        /// <param name="maximumRows">Current maximum rows.</param>
        /// <param name="totalRowCount">Current maximum rows.</param>
        /// <param name="fieldIndex">Current field Index.</param>
        public override void PopulateGridPagers(GridPagerItemContainer container, int startRowIndex, int maximumRows, int totalRowCount, int fieldIndex)
        {
            this._startRowIndex = startRowIndex;
            this._maximumRows = maximumRows;
            this._totalRowCount = totalRowCount;
            this.CreateGridPagers(container, fieldIndex);
        }

        // Generates the actual controls for navigation.
        private void CreateGridPagers(GridPagerItemContainer container, int fieldIndex)
        {
            // These values are computed below and are used to determine paging controls
            int currentPageIndex = _startRowIndex / _maximumRows;
            int startPage = _startRowIndex / (ButtonCount * _maximumRows) * ButtonCount;
            int endPage = startPage + ButtonCount - 1;
            int endIndex = ((endPage + 1) * _maximumRows) - 1;

            // If we are not on the first "page", we need the previous button. 
            if (startPage != 0)
            {
                container.Controls.Add(this.CreateNextPrevLink(PreviousPageText, "Prev",
                                       fieldIndex.ToString(CultureInfo.InvariantCulture), PreviousPageImageUrl));
                container.Controls.Add(new LiteralControl("&nbsp;"));
            }

            // Creates all the buttons that will fit on a page.
            for (int i = 0; i < ButtonCount && _totalRowCount > ((i + startPage) * _maximumRows); i++)
            {
                if ((i + startPage) == currentPageIndex)
                {
                    // This is the button indicating the current page,
                    // so we make it a label.
                    Label label = new Label();
                    label.Text = (i + startPage + 1).ToString(CultureInfo.InvariantCulture);
                    label.CssClass = PagerConstants.CurrentItemSkin;
                    container.Controls.Add(label);
                }
                else
                {
                    // This is a normal link
                    container.Controls.Add(this.CreateNumericLink(
                        (i + startPage + 1).ToString(CultureInfo.InvariantCulture),
                        fieldIndex.ToString(CultureInfo.InvariantCulture),
                        (i + startPage).ToString(CultureInfo.InvariantCulture)));
                }
                container.Controls.Add(new LiteralControl("&nbsp;"));
            }

            // Checks whether we should create the next button.
            // If we are on the end "page", we don't need the next button.
            if (endIndex < _totalRowCount - 1)
            {
                container.Controls.Add(new LiteralControl("&nbsp;"));
                container.Controls.Add(CreateNextPrevLink(NextPageText, "Next",
                                       fieldIndex.ToString(CultureInfo.InvariantCulture), NextPageImageUrl));
                container.Controls.Add(new LiteralControl("&nbsp;"));
            }
        }

        // Creates the Next/Previous button.
        private Control CreateNextPrevLink(string buttonText, string commandName,
                                           string commandArgument, string imageUrl)
        {
            LinkButton link = new LinkButton();
            link.Text = buttonText;
            link.CommandName = commandName;
            link.CommandArgument = commandArgument;
            link.CssClass = NextPreviousLinkCssClass.Length > 0 ? NextPreviousLinkCssClass : PagerConstants.NumericItemSkin;
            // A set image URL shows the image in the link instead of the text.
            if (imageUrl.Length > 0)
            {
                Image image = new Image();
                image.ImageUrl = imageUrl;
                image.AlternateText = buttonText;
                link.Controls.Add(image);
            }
            return link;
        }

        // Creates a normal page index button.
        private Control CreateNumericLink(string buttonText, string commandArgument, string commandName)
        {
            LinkButton link = new LinkButton();
            link.Text = buttonText;
            link.CommandName = commandName;
            link.CommandArgument = commandArgument;
            link.CssClass = PagerConstants.NumericItemSkin;

            return link;
        }
	}

    /// <summary>
    /// Provides data for row update events.
    /// </summary>
    public class GridDataSourceControlRowUpdateEventArgs : CancelEventArgs
    {
        private OrderedDictionary keys;
        private OrderedDictionary oldValues;
        private OrderedDictionary values;
        private int rowIndex;

        /// <summary>
		/// Creates an instance of the EventArgs object.
		/// </summary>
        /// <param name="rowIndex">The index of the row being rowUpdated.</param>
        public GridDataSourceControlRowUpdateEventArgs(int rowIndex) : base(false)
        {
            this.rowIndex = rowIndex;
        }

        /// <summary>
        /// Returns the primary key field and primary key value of the item being rowUpdated.
        /// </summary>
        public IOrderedDictionary Keys
        {
            get
            {
                if (keys == null) 
                { 
                    keys = new OrderedDictionary();
                }
                return keys;
            }
        }

        /// <summary>
        /// Returns the new (current) field values for the row being updated.
        /// </summary>
        public IOrderedDictionary NewValues
        {
            get
            {
                if (values == null) 
                { 
                    values = new OrderedDictionary();
                }
                return values;
            }
        }

        /// <summary>
        /// Returns the old field values for the row being updated.
        /// </summary>
        public IOrderedDictionary OldValues
        {
            get
            {
                if (oldValues == null) 
                { 
                    oldValues = new OrderedDictionary();
                }
                return oldValues;
            }
        }

        /// <summary>
        /// Returns the index of the row being updated.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }
    }
    public delegate void GridDataSourceControlRowUpdateEventHandler(object sender, GridDataSourceControlRowUpdateEventArgs e);

    /// <summary>
    /// Provides data for the after a row is updated by a IDataSourceControl update operation.
    /// </summary>
    public class GridDataSourceControlRowUpdatedEventArgs : EventArgs
    {
        private int affectedRows;
        private Exception exception;
        private Boolean exceptionHandled;
        private Boolean keepInEditMode;
        private IOrderedDictionary keys;
        private IOrderedDictionary oldValues;
        private IOrderedDictionary values;

        /// <summary>
        /// Creates an instance of the GridDataSourceControlRowUpdatedEventArgs class.
        /// </summary>
        public GridDataSourceControlRowUpdatedEventArgs(int affectedRows, Exception e)
        {
            this.affectedRows = affectedRows;
            exceptionHandled = false;
            exception = e;
            keepInEditMode = false;
        }

        internal void SetKeys(IOrderedDictionary keys)
        {
            this.keys = keys;
        }

        internal void SetNewValues(IOrderedDictionary newValues)
        {
            values = newValues;
        }

        internal void SetOldValues(IOrderedDictionary oldValues)
        {
            this.oldValues= oldValues;
        }

        /// <summary>
        /// Returns an indication of the number of rows impacted by the update operation.
        /// </summary>
        public int AffectedRows
        {
            get
            {
                return affectedRows;
            }
        }

        /// <summary>
        /// Gets the exception thrown when a rowUpdate operation causes an exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        /// <summary>
        /// Indicates whether the exception thrown during the update operation has been handled.
        /// </summary>
        public Boolean ExceptionHandled
        {
            get
            {
                return exceptionHandled;
            }

            set
            {
                exceptionHandled = value;
            }
        }

        /// <summary>
        /// Returns an indication of whether the row remains in edit mode after the update operation has been rowUpdated.
        /// </summary>
        public Boolean KeepInEditMode
        {
            get
            {
                return keepInEditMode;
            }

            set
            {
                keepInEditMode = value;
            }
        }

        /// <summary>
        /// Returns the primary key field and primary key value of the item being rowUpdated.
        /// </summary>
        public IOrderedDictionary Keys
        {
            get
            {
                if (keys == null) 
                { 
                    keys = new OrderedDictionary();
                }
                return keys;
            }
        }

        /// <summary>
        /// Returns the new (current) field values for the row being updated.
        /// </summary>
        public IOrderedDictionary NewValues
        {
            get
            {
                if (values == null) 
                { 
                    values = new OrderedDictionary();
                }
                return values;
            }
        }

        /// <summary>
        /// Returns the original field values for the row being updated.
        /// </summary>
        public IOrderedDictionary OldValues
        {
            get
            {
                if (oldValues == null) 
                { 
                    oldValues = new OrderedDictionary();
                }
                return oldValues;
            }
        }
    }
    public delegate void GridDataSourceControlRowUpdatedEventHandler(object sender, GridDataSourceControlRowUpdatedEventArgs e);

    /// <summary>
    /// Provides data for row adding events.
    /// </summary>
    public class GridDataSourceControlRowAddingEventArgs : CancelEventArgs
    {
        private OrderedDictionary values;

        /// <summary>
        /// Retrieves the values being inserted.
        /// </summary>
        public IOrderedDictionary NewValues
        {
            get
            {
                if (values == null)
                {
                   values = new OrderedDictionary();
                }
                return values;
            }
        }

        /// <summary>
        /// Creates an instance of the GridDataSourceControlRowAddingEventArgs class.
        /// </summary>
        public GridDataSourceControlRowAddingEventArgs() : base(false)
        {
        }
    }
    public delegate void GridDataSourceControlRowAddingEventHandler(object sender, GridDataSourceControlRowAddingEventArgs e);

    /// <summary>
    /// Provides data for the after a row is rowInserted by a IDataSourceControl insert operation.
    /// </summary>
    public class GridDataSourceControlRowAddedEventArgs : EventArgs
    {
        private int affectedRows;
        private Exception exception;
        private Boolean exceptionHandled;
        private IOrderedDictionary values;
        private Boolean keepInEditMode;

        /// <summary>
        /// Creates an instance of the GridDataSourceControlRowAddedEventArgs class.
        /// </summary>
        public GridDataSourceControlRowAddedEventArgs(int affectedRows, Exception e)
        {
            this.affectedRows = affectedRows;
            this.exception = e;
            this.exceptionHandled = false;
            this.keepInEditMode = false;
        }

        /// <summary>
        /// Retrieves the values being inserted.
        /// </summary>
        public IOrderedDictionary NewValues
        {
            get
            {
                if (values == null) 
                { 
                    values = new OrderedDictionary();
                }
                return values;
            }
        }

        internal void SetNewValues(IOrderedDictionary newValues)
        {
            this.values = newValues;
        }

        /// <summary>
        /// Returns an indication of the number of rows impacted by the insert operation.
        /// </summary>
        public int AffectedRows
        {
            get
            {
                return affectedRows;
            }
        }

        /// <summary>
        /// Gets the exception thrown when a rowInsert operation causes an exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        /// <summary>
        /// Indicates whether the exception thrown during the insert operation has been handled.
        /// </summary>
        public Boolean ExceptionHandled
        {
            get
            {
                return exceptionHandled;
            }

            set
            {
                exceptionHandled = value;
            }
        }

        /// <summary>
        /// Returns an indication of whether the row remains in edit mode after the Insert operation has been rowInserted.
        /// </summary>
        public Boolean KeepInEditMode
        {
            get
            {
                return keepInEditMode;
            }

            set
            {
                keepInEditMode = value;
            }
        }
    }
    public delegate void GridDataSourceControlRowAddedEventHandler(object sender, GridDataSourceControlRowAddedEventArgs e);

    /// <summary>
    /// Provides data for delete row events.
    /// </summary>
    public class GridDataSourceControlRowDeleteEventArgs : CancelEventArgs
    {
        private OrderedDictionary keys;
        private int rowIndex;
        private OrderedDictionary values;

        /// <summary>
        /// Creates an instance of the GridDataSourceControlRowDeleteEventArgs class.
        /// </summary>
        /// <param name="rowIndex">The index of the row being deleted.</param>
        public GridDataSourceControlRowDeleteEventArgs(int rowIndex) : base(false)
        {
            this.rowIndex = rowIndex;
        }

        /// <summary>
        /// Retrieves the primary key field and primary key value of the item being deleted.
        /// </summary>
        public IOrderedDictionary Keys
        {
            get
            {
                if (keys == null) 
                { 
                    keys = new OrderedDictionary();
                }
                return keys;
            }
        }

        /// <summary>
        /// Retrieves the index of the row being deleted.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }

        /// <summary>
        /// Retrieves the entire item being deleted.
        /// </summary>
        public IOrderedDictionary Values
        {
            get
            {
                if (values == null) 
                { 
                    values = new OrderedDictionary();
                }
                return values;
            }
        }
    }
    public delegate void GridDataSourceControlRowDeleteEventHandler(object sender, GridDataSourceControlRowDeleteEventArgs e);

    /// <summary>
    /// Provides data for the after a row is rowDeleted by a IDataSourceControl delete operation.
    /// </summary>
    public class GridDataSourceControlRowDeletedEventArgs : EventArgs
    {
        private int affectedRows;
        private Exception exception;
        private Boolean exceptionHandled;
        private IOrderedDictionary keys;
        private IOrderedDictionary values;

        /// <summary>
        /// Creates an instance of the GridDataSourceControlRowDeletedEventArgs class.
        /// </summary>
        public GridDataSourceControlRowDeletedEventArgs(int affectedRows, Exception e)
        {
            this.affectedRows = affectedRows;
            exceptionHandled = false;
            exception = e;
        }

        internal void SetKeys(IOrderedDictionary keys)
        {
            this.keys = keys;
        }

        internal void SetValues(IOrderedDictionary values)
        {
            this.values = values;
        }

        /// <summary>
        /// Returns an indication of the number of rows impacted by the delete operation.
        /// </summary>
        public int AffectedRows
        {
            get
            {
                return affectedRows;
            }
        }

        /// <summary>
        /// Gets the exception thrown when a rowDelete operation causes an exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        /// <summary>
        /// Indicates whether the exception thrown during the delete operation has been handled.
        /// </summary>
        public Boolean ExceptionHandled
        {
            get
            {
                return exceptionHandled;
            }

            set
            {
                exceptionHandled = value;
            }
        }

        /// <summary>
        /// Returns the primary key field and primary key value of the item being deleted.
        /// </summary>
        public IOrderedDictionary Keys
        {
            get
            {
                if (keys == null) 
                { 
                    keys = new OrderedDictionary();
                }
                return keys;
            }
        }

        /// <summary>
        /// Returns the original field values for the row being deleted.
        /// </summary>
        public IOrderedDictionary Values
        {
            get
            {
                if (values == null) 
                { 
                    values = new OrderedDictionary();
                }
                return values;
            }
        }
    }
    public delegate void GridDataSourceControlRowDeletedEventHandler(object sender, GridDataSourceControlRowDeletedEventArgs e);

    /// <summary>
    /// Provides data for the search event.
    /// </summary>
    public class SearchEventArgs : CancelEventArgs 
    {
        private string _searchString;

        /// <summary>
        /// Gets the text being currently searched.
        /// </summary>
        public string SearchString
        {
            get
            {
                return _searchString;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchEventArgs"/> class.
        /// </summary>
        /// <param name="searchString">Search text.</param>
        public SearchEventArgs(string searchString)
        {
            _searchString = searchString;
        }
    }
    public delegate void OnSearchTextEventHandler(object sender, SearchEventArgs e);
}
