using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Web;
using System.Xml.Serialization;

using Syncfusion.Grouping;
using Syncfusion.Grid;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public partial class GridGroupingControl
	{
		#region * Public Properties

		/// <summary>
		/// CSS class of grid grouping control's GroupDropArea
		/// </summary>
        [Description("CSS class of grid grouping control's GroupDropArea.")]
        [Bindable(true)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Appearance")]
        public string GroupDropAreaCssClass
        {
            get
            {
                if (UseAutoFormat)
                {
                    GridAutoFormatSettingBase autoFormatSetting = OwnAutoFormatImpl.GetCurrentAutoFormat();
                    return autoFormatSetting.GroupDropAreaCssClass;
                }

                object savedState = ViewState["GroupDropAreaCssClass"];
                return (savedState == null) ? "" :
                    (string)savedState;
            }
            set
            {
                if (!UseAutoFormat)
                    ViewState["GroupDropAreaCssClass"] = (value != "") ? value : null;
            }
        }
        

		/// <summary>
		/// Returns the visible rows count for the underlying gridgroupingcontrol.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int VisibleRowsCount
		{
			get
			{
				int count = Table.TopLevelGroup.DisplayElements.Count;
				// to accomodate the hidden records;
				if (Table.TopLevelGroup.DisplayElements[0] is GridHiddenSection)
					count -= 1;
				return count;
			}
		}

        
		/// <summary>
		/// Get's the Page count available based on the record count available with the CurrentTable.TopLevelGroup.DisplayElements.Count
		/// </summary>
		internal int Pages
		{
			get
			{
				DataSourceSelectArguments args = this.SelectArguments;
				if (args.TotalRowCount != -1)
					return (int) Math.Ceiling(args.TotalRowCount / (double)this.PageSize);

				if (pic != null && pic.gpi.NeedTotalPagesInfo)
					return this.pic.LastPage;

				return (int) Math.Ceiling(VisibleRowsCount / (double)this.PageSize);
			}
		}

		/// <summary>
		/// This handles the race around condition when the data was modfied by one of the calls and the page size was 1
		/// Entire set of pages has to be navigated.
		/// </summary>
		internal bool CurrentPageIsLast()
		{
			// this case Pages can't be zero since current page is always 1 by default
			return (Pages <= this.CurrentPage);
		}

		#endregion

        /// <summary>
		/// Returns true if the current row is being edited
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Returns true if the current row is being edited.")]
		public bool IsEditing
		{
			get
			{
				return CurrentTable.CurrentRecordManager.IsEditing;
			}
		}

		/// <summary>
		/// Gets or sets the current page to view.
		/// </summary>
        [Description("Specifies the current page to be shown. Specify 0 to turn off paging.")]
        [DefaultValue(1)]
        [Category("Layout")]
        public int CurrentPage
        {
            get
            {
                if (ViewState["CurrentPage"] != null)
                    return (int)ViewState["CurrentPage"];
                else
                    return 1;
            }
            set
            {
                m_bShouldRestoreScrollPosition = false;
                if (value == 1)
                    ViewState.Remove("CurrentPage");
                else
                    ViewState["CurrentPage"] = value;
            }
        }
        
		
		/// <summary>
		/// Gets or sets the number of rows to display on each page.
		/// </summary>
        [Description("Specifies the number of rows to display within a single page of the grid control.")]
        [Bindable(true)]
        [Category("Layout")]
        [DefaultValue(12)]
        public int PageSize
        {
            get
            {
                object savedState = ViewState["PageSize"];
                return (savedState == null) ? 12 : (int)savedState;
            }
            set
            {
                SetPageSize(value);
            }
        }
        
		/// <summary>
		/// Gets the GridEditCell object of current cell while editing or null if the state is not in edit mode
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridFormEditCell FormEditCell
		{
			get
			{
				return this.curFormEditCell;
			}
		}
		
		/// <summary>
		/// Gets or sets the internal data elements for this table.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SourceListDataSource SourceListSet
		{
			get
			{
				if (this.m_slds == null)
					this.m_slds = new SourceListDataSource(this);

				return this.m_slds;
			}
		}
		
		internal ButtonBar NavigatorBar
		{
			get
			{
				return this.navigatorBar;
			}
			set
			{
				this.navigatorBar = value;
			}
		}

		internal ButtonBar PagerBar
		{
			get
			{
				return this.pagerBar;
			}
			set
			{
				this.pagerBar = value;
			}
		}

		internal string GetActualClientObjectIdInternal()
		{
			return base.GetActualClientObjectId();
		}

		internal bool GetButtonVisibility(ButtonBar bar, ButtonBarItemType buttonType)
		{
			foreach(ButtonBarItem bbi in bar.BarItems)
			{
				if(bbi.ButtonBarItemType == buttonType)
					return bbi.Visible;
			}

			return false;
		}

		internal void SetButtonVisibility(ButtonBar bar, ButtonBarItemType buttonType, bool value)
		{
			foreach(ButtonBarItem bbi in bar.BarItems)
			{
				if(bbi.ButtonBarItemType == buttonType)
					bbi.Visible = value;
			}
		}

		#region internal ButtonBar Management
		private ButtonBarItem ParseBarButtonID(string barButtonID)
		{
			char[] separator = { '~' };
			string[] parts = barButtonID.Split(separator);

			if(parts != null && parts.Length == 2)
			{
				int barIndex = Convert.ToInt32(parts[0]), buttonBarItemIndex = Convert.ToInt32(parts[1]);

				return ((ButtonBar)this.ButtonBars[barIndex]).BarItems[buttonBarItemIndex] as ButtonBarItem;
			}

			return null;
		}

		private void AddButtonBarRow(Table table, ButtonBar bar)
		{
			if (bar.RelativePosition == RelativePosition.BelowGrid)
			{
				if (!bar.VerticalIndent.IsEmpty)
					RenderUtils.CreateIndentBetweenRows(table, bar.VerticalIndent);
			}

			TableRow row = new TableRow();
			table.Rows.Add(row);

			Table barTable = RenderUtils.CreateTableInsideRow(row);

			ButtonBarRow barRow = new ButtonBarRow(bar, this);
			
			barTable.Rows.Add(barRow);

			BarEventArgs e = new BarEventArgs(barRow);
			OnBarCreated(e);		// call the barcreated event

			barRow.DataBind();

			OnBarDataBound(e);		// call the bardatabound event

			if (bar.RelativePosition == RelativePosition.AboveGrid) // add the vertical indent only for this position
			{
				if ( !bar.VerticalIndent.IsEmpty )
					RenderUtils.CreateIndentBetweenRows(table, bar.VerticalIndent);
			}
		}
		#endregion

		#region ICustomTypeDescriptor Members

		private void PropertyChanged(object sender, MemberDescriptor property, 
			object oldValue, object newValue )
		{
			if ( DesignTime ) 
			{
				IComponentChangeService changeService = 
					this.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				changeService.OnComponentChanged(sender, property, oldValue, newValue);
			}
		}
	
		#endregion

		#region Design-Time Support

		internal bool DesignTime
		{
			get
			{
				return ( this.Site != null && this.Site.DesignMode );
			}
		}

		#endregion

		#region Rendering
		internal string RenderID
		{
			get
			{
				return this.ClientID;
			}
		}

		internal int SortImgWidth 
		{
			get
			{
				return this.sortImgWidth;
			}
		}

		internal int GroupImgWidth 
		{
			get
			{
				return this.groupImgWidth;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Lets you specify a custom GridEngine instance with the grid control.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Engine")]
        [Description("Lets you specify a custom GridEngine instance with the grid control.")]
		public event CreateEngineEventHandler CreateEngine;
			
		/// <summary>
		/// Raises the <see cref="CreateEngine"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.CreateEngineEventArgs"/> that contains the event args. </param>
		protected virtual void OnCreateEngine(CreateEngineEventArgs e)
		{
			if (CreateEngine != null)
				CreateEngine(this, e);

			if (e.GridEngine == null)
				e.GridEngine = GridEngineFactory.CreateEngine();
		}

		/// <summary>
		/// Occurs when the control is retrieving data to display.
		/// </summary>
		[Category("Data")]
		[Description ("Lets you provide data for cells before render.")]
		public event Syncfusion.Grouping.FieldValueEventHandler QueryValue;

		/// <summary>
		/// Raises the <see cref="QueryValue"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.FieldValueEventArgs"/> that contains the event args. </param>
		protected virtual void OnQueryValue(FieldValueEventArgs e)
		{
			if (QueryValue != null)
				QueryValue(this, e);
		}

		/// <summary>
		/// Raises the <see cref="QueryValue"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.FieldValueEventArgs"/> that contains the event args. </param>
		public void RaiseQueryValue(FieldValueEventArgs e)
		{
			this.OnQueryValue(e);
		}

		/// <summary>
		/// Occurs when the control is setting up data after editing.
		/// </summary>
		[Browsable(false)]
		public event Syncfusion.Grouping.FieldValueEventHandler SaveValue;

		/// <summary>
		/// Raises the <see cref="SaveValue"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.FieldValueEventArgs"/> that contains the event args. </param>
		protected virtual void OnSaveValue(FieldValueEventArgs e)
		{
			if (SaveValue != null)
				SaveValue(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SaveValue"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.FieldValueEventArgs"/> that contains the event args. </param>
		public void RaiseSaveValue(FieldValueEventArgs e)
		{
			this.OnSaveValue(e);
		}

		/// <summary>
		/// Gets or set the <see cref="Syncfusion.Grouping.ITableEventsTarget"/> interface
		/// to forward events raised by the grid to a parent instance
		/// </summary>
		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITableEventsTarget ForwardTableEvents
        {
            get
            {
                return this.tableEventsTarget;
            }
            set
            {
                this.tableEventsTarget = value;
            }
        }

		/// <summary>
		/// Occurs when a new group is added in a table after the table was categorized and when a record is changed.
		/// </summary>
		[Category("Table")]
		[Description("Occurs when a new group is added in a table after the table was categorized and when a record is changed.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupAdded;

		/// <summary>
		/// Raises the <see cref="GroupAdded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		protected virtual void OnGroupAdded(Syncfusion.Grouping.GroupEventArgs e)
		{
			if (GroupAdded != null)
				GroupAdded(this, e);
		}

		/// <summary>
		/// Raises the <see cref="GroupAdded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnGroupAdded(Syncfusion.Grouping.GroupEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnGroupAdded(e);
			this.OnGroupAdded(e);
		}

		/// <summary>
		/// Occurs when a group is removed from a table after the table was categorized and when a record is changed.
		/// </summary>
		[Description("Occurs when a group is removed from a table after the table was categorized and when a record is changed.")]
        [Category("Table")]
        public event Syncfusion.Grouping.GroupEventHandler GroupRemoving;

		/// <summary>
		/// Raises the <see cref="GroupRemoving"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		protected virtual void OnGroupRemoving(Syncfusion.Grouping.GroupEventArgs e)
		{
			if (GroupRemoving != null)
				GroupRemoving(this, e);
		}

		/// <summary>
		/// Raises the <see cref="GroupRemoving"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnGroupRemoving(Syncfusion.Grouping.GroupEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnGroupRemoving(e);
			this.OnGroupRemoving(e);
		}
		
		/// <summary>
		/// Occurs when the CurrentRecordManager.Reset method of the CurrentRecordManager is called.
		/// </summary>
        [Category("Table")]
		[Description("Occurs when the CurrentRecordManager.Reset method of the CurrentRecordManager is called.")]
        public event Syncfusion.Grouping.TableEventHandler CurrentRecordManagerReset;

		/// <summary>
		/// Raises the <see cref="CurrentRecordManagerReset"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		protected virtual void OnCurrentRecordManagerReset(Syncfusion.Grouping.TableEventArgs e)
		{
			if (CurrentRecordManagerReset != null)
				CurrentRecordManagerReset(this, e);
		}

		/// <summary>
		/// Raises the <see cref="CurrentRecordManagerReset"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnCurrentRecordManagerReset(Syncfusion.Grouping.TableEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnCurrentRecordManagerReset(e);
			this.OnCurrentRecordManagerReset(e);
		}

		/// <summary>
		/// Occurs before a group is collapsed.
		/// </summary>
		[Category("Table")]
		[Description("Occurs before a group is collapsed.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupCollapsing;

		/// <summary>
		/// Raises the <see cref="GroupCollapsing"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		protected virtual void OnGroupCollapsing(Syncfusion.Grouping.GroupEventArgs e)
		{
			if (GroupCollapsing != null)
				GroupCollapsing(this, e);
		}

		/// <summary>
		/// Raises the <see cref="GroupCollapsing"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnGroupCollapsing(Syncfusion.Grouping.GroupEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnGroupCollapsing(e);
			this.OnGroupCollapsing(e);
		}
		
		/// <summary>
		/// Internal event occurs when an element in the DisplayElements array is
		/// replaced by another element.
		/// </summary>
        [Browsable(false)]
        public event Syncfusion.Grouping.DisplayElementChangedEventHandler DisplayElementChanged;

		/// <summary>
		/// Raises the <see cref="DisplayElementChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.DisplayElementChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnDisplayElementChanged(Syncfusion.Grouping.DisplayElementChangedEventArgs e)
		{
			if (DisplayElementChanged != null)
				DisplayElementChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DisplayElementChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.DisplayElementChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnDisplayElementChanged(Syncfusion.Grouping.DisplayElementChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnDisplayElementChanged(e);
			this.OnDisplayElementChanged(e);
		}
		
		/// <summary>
		/// Occurs after the <see cref="Table"/> processes the <see cref="System.ComponentModel.IBindingList.ListChanged"/> event of the datasource.
		/// </summary>
		[Category("Table")]
		[Description("Occurs after the Table processes the IBindingList.ListChanged event.")]
		public event Syncfusion.Grouping.TableListChangedEventHandler SourceListListChangedCompleted;

		/// <summary>
		/// Raises the <see cref="SourceListListChangedCompleted"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableListChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnSourceListListChangedCompleted(Syncfusion.Grouping.TableListChangedEventArgs e)
		{
			if (SourceListListChangedCompleted != null)
				SourceListListChangedCompleted(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SourceListListChangedCompleted"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableListChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnSourceListListChangedCompleted(Syncfusion.Grouping.TableListChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnSourceListListChangedCompleted(e);
			this.OnSourceListListChangedCompleted(e);
		}

		/// <summary>
		/// Occurs when new records were selected by the user.
		/// </summary>
		[Category("User Action")]
		[Description("Occurs when new records were selected by the user.")]
		public event Syncfusion.Grouping.SelectedRecordsChangedEventHandler SelectedRecordsChanged;

		/// <summary>
		/// Raises the <see cref="SelectedRecordsChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="SelectedRecordsChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnSelectedRecordsChanged(Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
		{
			if (SelectedRecordsChanged != null)
				SelectedRecordsChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedRecordsChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="SelectedRecordsChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnSelectedRecordsChanged(Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnSelectedRecordsChanged(e);
			this.OnSelectedRecordsChanged(e);
		}

    	/// <summary>
    	/// Occurs when a record in the datasource is added,
    	/// removed, or changed but the <see cref="Syncfusion.Grouping.Table"/> wasn't updated yet.
    	/// </summary>
    	[Category("Table")]
        public event Syncfusion.Grouping.RecordChangedEventHandler SourceListRecordChanging;

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanging"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnSourceListRecordChanging(Syncfusion.Grouping.RecordChangedEventArgs e)
		{
			if (SourceListRecordChanging != null)
				SourceListRecordChanging(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanging"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnSourceListRecordChanging(Syncfusion.Grouping.RecordChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnSourceListRecordChanging(e);
			this.OnSourceListRecordChanging(e);
		}
		
		/// <summary>
		/// Occurs before a record with nested tables is expanded.
		/// </summary>
		[Category("Table")]
		[Description("Occurs before a record with nested tables is expanded.")]
		public event Syncfusion.Grouping.RecordEventHandler RecordExpanding;

		/// <summary>
		/// Raises the <see cref="RecordExpanding"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		protected virtual void OnRecordExpanding(Syncfusion.Grouping.RecordEventArgs e)
		{
			if (RecordExpanding != null)
				RecordExpanding(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RecordExpanding"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnRecordExpanding(Syncfusion.Grouping.RecordEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnRecordExpanding(e);
			this.OnRecordExpanding(e);
		}
		
		/// <summary>
		/// Occurs when a record in the underlying datasource is added,
		/// removed, or changed and the table was updated.
		/// </summary>
        [Description("Occurs when a record in the underlying datasource is added, removed, or changed and the table was updated.")]
        [Category("Table")]
        public event Syncfusion.Grouping.RecordChangedEventHandler SourceListRecordChanged;

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnSourceListRecordChanged(Syncfusion.Grouping.RecordChangedEventArgs e)
		{
			if (SourceListRecordChanged != null)
				SourceListRecordChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnSourceListRecordChanged(Syncfusion.Grouping.RecordChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnSourceListRecordChanged(e);
			this.OnSourceListRecordChanged(e);
		}
		
		/// <summary>
		/// Occurs after a group was expanded.
		/// </summary>
		[Description("Occurs after a group was expanded.")]
        [Category("Table")]
        public event Syncfusion.Grouping.GroupEventHandler GroupExpanded;

		/// <summary>
		/// Raises the <see cref="GroupExpanded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		protected virtual void OnGroupExpanded(Syncfusion.Grouping.GroupEventArgs e)
		{
			if (GroupExpanded != null)
				GroupExpanded(this, e);
		}

		/// <summary>
		/// Raises the <see cref="GroupExpanded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.GroupEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnGroupExpanded(Syncfusion.Grouping.GroupEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnGroupExpanded(e);
			this.OnGroupExpanded(e);
		}
		
		/// <summary>
		/// Occurs after the datasource was replaced.
		/// </summary>
		[Description("Occurs after the datasource was replaced.")]
        [Category("Table")]
        public event Syncfusion.Grouping.TableEventHandler TableSourceListChanged;

		/// <summary>
		/// Raises the <see cref="TableSourceListChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		protected virtual void OnTableSourceListChanged(Syncfusion.Grouping.TableEventArgs e)
		{
			if (TableSourceListChanged != null)
				TableSourceListChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="TableSourceListChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnTableSourceListChanged(Syncfusion.Grouping.TableEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnTableSourceListChanged(e);
			this.OnTableSourceListChanged(e);
		}
		
		/// <summary>
		/// Internal event occurs when an element from the DisplayElements array is
		/// about to be replaced by another element.
		/// </summary>
        [Browsable(false)]
        public event Syncfusion.Grouping.DisplayElementChangingEventHandler DisplayElementChanging;

		/// <summary>
		/// Raises the <see cref="DisplayElementChanging"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.DisplayElementChangingEventArgs"/> that contains the event args. </param>
		protected virtual void OnDisplayElementChanging(Syncfusion.Grouping.DisplayElementChangingEventArgs e)
		{
			if (DisplayElementChanging != null)
				DisplayElementChanging(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DisplayElementChanging"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.DisplayElementChangingEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnDisplayElementChanging(Syncfusion.Grouping.DisplayElementChangingEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnDisplayElementChanging(e);

			this.OnDisplayElementChanging(e);
		}
		
		/// <summary>
		/// Occurs after records are categorized after a table was marked dirty.
		/// </summary>
		[Description("Occurs after records are categorized after a table was marked dirty.")]
		[Category("Table")]
        public event Syncfusion.Grouping.TableEventHandler CategorizedRecords;

		/// <summary>
		/// Raises the <see cref="CategorizedRecords"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		protected virtual void OnCategorizedRecords(Syncfusion.Grouping.TableEventArgs e)
		{
			if (CategorizedRecords != null)
				CategorizedRecords(this, e);
		}

		/// <summary>
		/// Raises the <see cref="CategorizedRecords"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnCategorizedRecords(Syncfusion.Grouping.TableEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnCategorizedRecords(e);
			this.OnCategorizedRecords(e);
		}
		
		/// <summary>
		/// Occurs before and after the status of the current record is changed.
		/// </summary>
		[Category("Table")]
        [Description("Occurs before and after the status of the current record is changed.")]
        public event Syncfusion.Grouping.CurrentRecordContextChangeEventHandler CurrentRecordContextChange;

		/// <summary>
		/// Raises the <see cref="CurrentRecordContextChange"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.CurrentRecordContextChangeEventArgs"/> that contains the event args. </param>
		protected virtual void OnCurrentRecordContextChange(Syncfusion.Grouping.CurrentRecordContextChangeEventArgs e)
		{
			if (CurrentRecordContextChange != null)
				CurrentRecordContextChange(this, e);
		}

		/// <summary>
		/// Raises the <see cref="CurrentRecordContextChange"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.CurrentRecordContextChangeEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnCurrentRecordContextChange(Syncfusion.Grouping.CurrentRecordContextChangeEventArgs e)
		{
			// Cancel change if this is a update operation and the last update was unsuccessful.
			if (e.Action == CurrentRecordAction.Update && this.recordUpdateUnsuccessful)
			{
				e.Cancel = true;
				return;
			}
			
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnCurrentRecordContextChange(e);
			this.OnCurrentRecordContextChange(e);
		}
		
		/// <summary>
		/// Occurs after a record with nested tables is collapsed.
		/// </summary>
		[Category("Table")]
		[Description("Occurs after a record with nested tables is collapsed.")]
		public event Syncfusion.Grouping.RecordEventHandler RecordCollapsed;

		/// <summary>
		/// Raises the <see cref="RecordCollapsed"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		protected virtual void OnRecordCollapsed(Syncfusion.Grouping.RecordEventArgs e)
		{
			if (RecordCollapsed != null)
				RecordCollapsed(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RecordCollapsed"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnRecordCollapsed(Syncfusion.Grouping.RecordEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnRecordCollapsed(e);
			this.OnRecordCollapsed(e);
		}
		
		/// <summary>
		/// Internal event occurs when the value of a cell was changed.
		/// </summary>
        [Browsable(false)]
        public event Syncfusion.Grouping.RecordValueChangedEventHandler RecordValueChanged;

		/// <summary>
		/// Raises the <see cref="RecordValueChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordValueChangedEventArgs"/> that contains the event args. </param>
		protected virtual void OnRecordValueChanged(Syncfusion.Grouping.RecordValueChangedEventArgs e)
		{
			if (RecordValueChanged != null)
				RecordValueChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RecordValueChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordValueChangedEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnRecordValueChanged(Syncfusion.Grouping.RecordValueChangedEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnRecordValueChanged(e);
			this.OnRecordValueChanged(e);
		}
		
		/// <summary>
		/// Occurs after a record is deleted.
		/// </summary>
		[Category("Table")]
		[Description("Occurs after a record is deleted.")]
		public event Syncfusion.Grouping.RecordEventHandler RecordDeleted;

		/// <summary>
		/// Raises the <see cref="RecordDeleted"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		protected virtual void OnRecordDeleted(Syncfusion.Grouping.RecordEventArgs e)
		{
			if (RecordDeleted != null)
				RecordDeleted(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RecordDeleted"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.RecordEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnRecordDeleted(Syncfusion.Grouping.RecordEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnRecordDeleted(e);
			this.OnRecordDeleted(e);
		}
		
		/// <summary>
		/// Occurs when the InvalidateSummariesTopDown method of a Table is called.
		/// </summary>
		[Description("Occurs when the Table.InvalidateSummariesTopDown of a Table is called.")]
		[Category("Table")]
        public event Syncfusion.Grouping.TableEventHandler InvalidatingSummaries;

		/// <summary>
		/// Raises the <see cref="InvalidatingSummaries"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		protected virtual void OnInvalidatingSummaries(Syncfusion.Grouping.TableEventArgs e)
		{
			if (InvalidatingSummaries != null)
				InvalidatingSummaries(this, e);
		}

		/// <summary>
		/// Raises the <see cref="InvalidatingSummaries"/> event.
		/// </summary>
		/// <param name="e">The <see cref="Syncfusion.Grouping.TableEventArgs"/> that contains the event args. </param>
		void Syncfusion.Grouping.ITableEventsTarget.OnInvalidatingSummaries(Syncfusion.Grouping.TableEventArgs e)
		{
			// forward the event
			if (this.tableEventsTarget != null)
				tableEventsTarget.OnInvalidatingSummaries(e);
			this.OnInvalidatingSummaries(e);
		}
		#endregion
	}
}
