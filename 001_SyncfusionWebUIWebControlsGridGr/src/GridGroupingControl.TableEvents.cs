/*
 * Exposes the grouping engine's table notifications as events on the grid control, describes the
 * control's properties to designers, and binds data. Each ITableEventsTarget method first passes
 * the notification to the optional tableEventsTarget and then raises the grid's own event through
 * a protected virtual On method, so both receivers get the same argument object in that order. The
 * ICustomTypeDescriptor part merges the reflected properties with one generated property for each
 * nested relation table. It caches the merged collection until the set of names changes. Helper
 * members find the hosting page, end a pending edit, copy style attributes and expose the
 * DataSourceControl row events. DataBind can take a list from the engine's source list set in
 * place of the base binding.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
 using System;
 using System.Collections;
 using System.ComponentModel;
 using System.ComponentModel.Design;
 using System.ComponentModel.Design.Serialization;
 using System.Reflection;
 using System.Web.UI;
 using System.Web.UI.WebControls;
 using System.Xml.Serialization;
 using System.Security.Permissions;

 using Syncfusion.Grouping;
 using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
 using Syncfusion.Web.UI.WebControls.Shared.Common;

 using sc = System.ComponentModel;

 public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
 {
  #region ITableEventsTarget Events

  /// <summary>
  /// Subscribers are kept in a private multicast delegate field that this accessor pair combines
  /// and removes one handler at a time; the same pattern is used for every event here.
  /// </summary>
  [Description("Occurs when a RecordFieldCell cell's value is changed and before Record.SetValue is called."),
  Category("Table")
  ]
  public event RecordValueChangingEventHandler RecordValueChanging
  {
   add { this.recordValueChangingHandler += value; }
   remove { this.recordValueChangingHandler -= value; }
  }

  /// <summary>
  /// Invokes the handlers only when at least one is attached; an override that does not call the
  /// base method stops the grid's subscribers from running.
  /// </summary>
  protected virtual void OnRecordValueChanging(RecordValueChangingEventArgs e)
  {
   if (this.recordValueChangingHandler != null)
    this.recordValueChangingHandler(this, e);
  }

  /// <summary>
  /// Forwards to tableEventsTarget first and then raises the grid event; because both receive the
  /// same argument object, anything the first receiver writes into it is visible to the grid's
  /// handlers.
  /// </summary>
  void ITableEventsTarget.OnRecordValueChanging(RecordValueChangingEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnRecordValueChanging(e);
   this.OnRecordValueChanging(e);
  }

  [Description("Occurs before records are categorized after a table is marked dirty."),
  Category("Table")]
  public event TableEventHandler CategorizingRecords
  {
   add { this.categorizingRecordsHandler += value; }
   remove { this.categorizingRecordsHandler -= value; }
  }

  protected virtual void OnCategorizingRecords(TableEventArgs e)
  {
   if (this.categorizingRecordsHandler != null)
    this.categorizingRecordsHandler(this, e);
  }

  /// <summary>
  /// Same order as the other table notifications: the tableEventsTarget, when set, sees the event
  /// before the grid's subscribers.
  /// </summary>
  void ITableEventsTarget.OnCategorizingRecords(TableEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnCategorizingRecords(e);
   this.OnCategorizingRecords(e);
  }

  [Description("Occurs before the records for a group are sorted."),
  Category("Table")]
  public event GroupEventHandler SortingItemsInGroup
  {
   add { this.sortingItemsInGroupHandler += value; }
   remove { this.sortingItemsInGroupHandler -= value; }
  }

  protected virtual void OnSortingItemsInGroup(GroupEventArgs e)
  {
   if (this.sortingItemsInGroupHandler != null)
    this.sortingItemsInGroupHandler(this, e);
  }

  /// <summary>
  /// Sorting notifications are forwarded in the same order, before and after the group's records
  /// are sorted.
  /// </summary>
  void ITableEventsTarget.OnSortingItemsInGroup(GroupEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnSortingItemsInGroup(e);
   this.OnSortingItemsInGroup(e);
  }

  [Description("Occurs before a record with nested tables is collapsed."),
  Category("Table")
  ]
  public event RecordEventHandler RecordCollapsing
  {
   add { this.recordCollapsingHandler += value; }
   remove { this.recordCollapsingHandler -= value; }
  }

  protected virtual void OnRecordCollapsing(RecordEventArgs e)
  {
   if (this.recordCollapsingHandler != null)
    this.recordCollapsingHandler(this, e);
  }

  void ITableEventsTarget.OnRecordCollapsing(RecordEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnRecordCollapsing(e);
   this.OnRecordCollapsing(e);
  }

  [Description("Occurs when an unknown exception has been cached while modifying underlying data in the datasource."),
  Category("Table")
  ]
  public event ExceptionRaisedEventHandler ExceptionRaised
  {
   add { this.exceptionRaisedHandler += value; }
   remove { this.exceptionRaisedHandler -= value; }
  }

  protected virtual void OnExceptionRaised(ExceptionRaisedEventArgs e)
  {
   if (this.exceptionRaisedHandler != null)
    this.exceptionRaisedHandler(this, e);
  }

  /// <summary>
  /// Both receivers get a chance to set Cancel before the message is recorded; only an uncancelled
  /// exception reaches WarningMessage.
  /// </summary>
  void ITableEventsTarget.OnExceptionRaised(ExceptionRaisedEventArgs e)
  {
   // raise on controller
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnExceptionRaised(e);

   // raise on grid
   this.OnExceptionRaised(e);

   // The message is appended one per line: with WarningMessage empty, messages "A" then "B" give
   // "A" and then "A\nB".
   if (e.Cancel == false)
   {
    string message = e.Exception.Message;
    // The empty check keeps a leading newline off the first message.
    if (this.WarningMessage == string.Empty)
     this.WarningMessage = message;
    else
                    this.WarningMessage = this.WarningMessage + "\n" + message;

   }
  }

  [Description("Occurs after a record with nested tables is expanded."),
  Category("Table")
  ]
  public event RecordEventHandler RecordExpanded
  {
   add { this.recordExpandedHandler += value; }
   remove { this.recordExpandedHandler -= value; }
  }

  protected virtual void OnRecordExpanded(RecordEventArgs e)
  {
   if (this.recordExpandedHandler != null)
    this.recordExpandedHandler(this, e);
  }

  void ITableEventsTarget.OnRecordExpanded(RecordEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnRecordExpanded(e);
   this.OnRecordExpanded(e);
  }

  [Description("Occurs before a group is collapsed."),
  Category("Table")]
  public event GroupEventHandler GroupCollapsed
  {
   add { this.groupCollapsedHandler += value; }
   remove { this.groupCollapsedHandler -= value; }
  }

  protected virtual void OnGroupCollapsed(GroupEventArgs e)
  {
   if (this.groupCollapsedHandler != null)
    this.groupCollapsedHandler(this, e);
  }

  void ITableEventsTarget.OnGroupCollapsed(GroupEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnGroupCollapsed(e);
   this.OnGroupCollapsed(e);
  }

  [Description("Occurs when new records were selected by the user. Cancelable."),
  Category("User Action")]
  public event SelectedRecordsChangedEventHandler SelectedRecordsChanging
  {
   add { this.selectedRecordsChangingHandler += value; }
   remove { this.selectedRecordsChangingHandler -= value; }
  }

  protected virtual void OnSelectedRecordsChanging(SelectedRecordsChangedEventArgs e)
  {
   if (this.selectedRecordsChangingHandler != null)
    this.selectedRecordsChangingHandler(this, e);
  }

  /// <summary>
  /// The tableEventsTarget sees the pending selection change before the grid's subscribers do.
  /// </summary>
  void ITableEventsTarget.OnSelectedRecordsChanging(SelectedRecordsChangedEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnSelectedRecordsChanging(e);
   this.OnSelectedRecordsChanging(e);
  }

  [Description("Occurs before the table processes the IBindingList.ListChanged event."),
  Category("Table")
  ]
  public event TableListChangedEventHandler SourceListListChanged
  {
   add { this.sourceListListChangedHandler += value; }
   remove { this.sourceListListChangedHandler -= value; }
  }

  protected virtual void OnSourceListListChanged(TableListChangedEventArgs e)
  {
   if (this.sourceListListChangedHandler != null)
    this.sourceListListChangedHandler(this, e);
  }

  void ITableEventsTarget.OnSourceListListChanged(TableListChangedEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnSourceListListChanged(e);
   this.OnSourceListListChanged(e);
  }

  [Description("Occurs when the Table.InvalidateCounterTopDown method of a table was called."),
  Category("Table")
  ]
  public event TableEventHandler InvalidatingCounters
  {
   add { this.invalidatingCountersHandler += value; }
   remove { this.invalidatingCountersHandler -= value; }
  }

  protected virtual void OnInvalidatingCounters(TableEventArgs e)
  {
   if (this.invalidatingCountersHandler != null)
    this.invalidatingCountersHandler(this, e);
  }

  void ITableEventsTarget.OnInvalidatingCounters(TableEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnInvalidatingCounters(e);
   this.OnInvalidatingCounters(e);
  }

  [Description("Occurs before a record is deleted."),
  Category("Table")
  ]
  public event RecordEventHandler RecordDeleting
  {
   add { this.recordDeletingHandler += value; }
   remove { this.recordDeletingHandler -= value; }
  }

  protected virtual void OnRecordDeleting(RecordEventArgs e)
  {
   if (this.recordDeletingHandler != null)
    this.recordDeletingHandler(this, e);
  }

  void ITableEventsTarget.OnRecordDeleting(RecordEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnRecordDeleting(e);
   this.OnRecordDeleting(e);
  }

  [Description("Occurs after the records for a group are sorted."),
  Category("Table")]
  public event GroupEventHandler SortedItemsInGroup
  {
   add { this.sortedItemsInGroupHandler += value; }
   remove { this.sortedItemsInGroupHandler -= value; }
  }

  protected virtual void OnSortedItemsInGroup(GroupEventArgs e)
  {
   if (this.sortedItemsInGroupHandler != null)
    this.sortedItemsInGroupHandler(this, e);
  }

  void ITableEventsTarget.OnSortedItemsInGroup(GroupEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnSortedItemsInGroup(e);
   this.OnSortedItemsInGroup(e);
  }

  [Description("Occurs before a group is expanded."),
  Category("Table")]
  public event GroupEventHandler GroupExpanding
  {
   add { this.groupExpandingHandler += value; }
   remove { this.groupExpandingHandler -= value; }
  }

  protected virtual void OnGroupExpanding(GroupEventArgs e)
  {
   if (this.groupExpandingHandler != null)
    this.groupExpandingHandler(this, e);
  }

  void ITableEventsTarget.OnGroupExpanding(GroupEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnGroupExpanding(e);
   this.OnGroupExpanding(e);
  }

  /// <summary>
  /// Browsable(false) keeps this event out of the designer's event list, although code can still
  /// subscribe to it.
  /// </summary>
  [Browsable(false),
  Description("Occurs when a summary has been marked dirty."),
  Category("Table")]
  public event GroupEventHandler GroupSummaryInvalidated
  {
   add { this.groupSummaryInvalidatedHandler += value; }
   remove { this.groupSummaryInvalidatedHandler -= value; }
  }

  protected virtual void OnGroupSummaryInvalidated(GroupEventArgs e)
  {
   if (this.groupSummaryInvalidatedHandler != null)
    this.groupSummaryInvalidatedHandler(this, e);
  }

  void ITableEventsTarget.OnGroupSummaryInvalidated(GroupEventArgs e)
  {
   if (this.tableEventsTarget != null)
    this.tableEventsTarget.OnGroupSummaryInvalidated(e);
   this.OnGroupSummaryInvalidated(e);
  }
  #endregion

  #region ICustomTypeDescriptor implementation

  /// <summary>
  /// Each of these delegates to TypeDescriptor with noCustomTypeDesc set to true, which reads the
  /// class's own metadata without calling back into this implementation and so avoids endless
  /// recursion.
  /// </summary>
  System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes()
  {
   return TypeDescriptor.GetAttributes(this, true);
  }

  string ICustomTypeDescriptor.GetClassName()
  {
   return TypeDescriptor.GetClassName(this, true);
  }

  string ICustomTypeDescriptor.GetComponentName()
  {
   return TypeDescriptor.GetComponentName(this, true);
  }

  TypeConverter ICustomTypeDescriptor.GetConverter()
  {
   return TypeDescriptor.GetConverter(this, true);
  }

  System.ComponentModel.EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
  {
   return TypeDescriptor.GetDefaultEvent(this, true);
  }

  System.ComponentModel.PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
  {
   return TypeDescriptor.GetDefaultProperty(this, true);
  }

  object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
  {
   return TypeDescriptor.GetEditor(this, editorBaseType, true);
  }

  EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
  {
   return TypeDescriptor.GetEvents(this, true);
  }

  EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
  {
   return TypeDescriptor.GetEvents(this, attributes, true);
  }

  /// <summary>
  /// Delegates to the attribute overload with null, so both overloads return the same cached
  /// collection.
  /// </summary>
  PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
  {
   return ((ICustomTypeDescriptor)this).GetProperties(null);
  }

  PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
  {
   // Reflected properties are read with noCustomTypeDesc true so this method is not re-entered;
   // the empty attribute array applies no filter, and the attributes argument is not used below.
   PropertyDescriptorCollection typeProperties = TypeDescriptor.GetProperties(this, new System.Attribute[0],true);
   // typeProperties is replaced only when it is missing or when the reflected count differs from
   // the count stored at the last replacement.
   if (this.typeProperties == null || typeProperties.Count != pdcPropertiesCount)
   {
    pdcPropertiesCount = typeProperties.Count;
    this.typeProperties = typeProperties;
   }

   ArrayList tdPropertiesCollection = new ArrayList();

   // Shared by every generated relation property: shown in the property grid, skipped by designer
   // and XML serialization, and a change refreshes all properties.
   Attribute[] attributesInform = new Attribute[]{
            new BrowsableAttribute(true),
            new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
            new XmlIgnoreAttribute(),
            new RefreshPropertiesAttribute(RefreshProperties.All),
            new CategoryAttribute("TableDescriptors"),
           };

   // Names are concatenated without a separator: a table "Orders" with relation "Items" yields a
   // property named "OrdersItems".
   string prefix = this.TableDescriptor.Name;
   foreach (RelationDescriptor relationDescriptor in this.TableDescriptor.Relations)
   {
    AddRelations(tdPropertiesCollection, relationDescriptor.ChildTableDescriptor, prefix + relationDescriptor.Name, attributesInform);
   }

   // The cached collection is reused only when the relation properties have the same count and
   // names in the same order as on the previous call and the reflected count is unchanged.
   bool equals = true;
   if (this.tdPropertiesCache.Count != tdPropertiesCollection.Count || typePropertiesCount != this.typeProperties.Count)
    equals = false;
   else
   {
    for (int i = 0; i < tdPropertiesCache.Count;i++)
    {
     if (((PropertyDescriptor)tdPropertiesCache[i]).Name != ((PropertyDescriptor)tdPropertiesCollection[i]).Name)
     {
      equals = false;
      break;
     }
    }
   }
   // Counters and cache are stored after the comparison so the next call compares against this
   // call's result.
   typePropertiesCount = this.typeProperties.Count;
   tdPropertiesCache = tdPropertiesCollection;

   // Reflected properties come first and relation properties follow them in the new array; when
   // nothing changed, the same collection instance is returned again.
   if (pdcCache == null || equals == false)
   {
    PropertyDescriptor[] allProperties = new PropertyDescriptor[this.typeProperties.Count + tdPropertiesCollection.Count];
    this.typeProperties.CopyTo(allProperties, 0);
    tdPropertiesCollection.CopyTo(allProperties, this.typeProperties.Count);
    pdcCache = new PropertyDescriptorCollection(allProperties);
   }

   return pdcCache;
  }

  /// <summary>
  /// Adds a property for the given table and then recurses depth-first into its relations,
  /// extending the name each level: "OrdersItems" with relation "Parts" adds "OrdersItemsParts"
  /// right after it. Recursion stops at a table descriptor with no relations.
  /// </summary>
  private void AddRelations(ArrayList pds, TableDescriptor tableDescriptor, string name, Attribute[] att)
  {
   pds.Add(new GridTableDescriptorPropertyDescriptor(name, tableDescriptor, att));

   foreach (RelationDescriptor relationDescriptor in tableDescriptor.Relations)
   {
    AddRelations(pds, relationDescriptor.ChildTableDescriptor, name+relationDescriptor.Name, att);
   }
  }

  /// <summary>
  /// Every descriptor, including the generated relation ones, is resolved against the grid itself.
  /// </summary>
  object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
  {
   return this;
  }
  #endregion

  #region Browse/Edit Mode
  /// <summary>
  /// Commits a pending edit on the current table so the grid returns to browse mode; does nothing
  /// when no edit is active.
  /// </summary>
  private void CheckBrowseMode()
  {
   if (this.IsEditing == true)
    this.CurrentTable.EndEdit();
  }
  #endregion

  #region Page

  /// <summary>
  /// Returns this.Page when set; otherwise walks up the naming containers and returns the first
  /// Page found, or null when the chain ends without one.
  /// </summary>
  private System.Web.UI.Page GetPage()
  {
   Page page = this.Page;
   // The loop body is empty: the update clause moves to the next container and reads its Page
   // until a page is found or the chain runs out.
   for (Control ctrl = this.NamingContainer;
   page == null && ctrl != null;
   page = ctrl.Page, ctrl = ctrl.NamingContainer
   ) {}
   return page;
  }

  #endregion

  #region Common Properties
  /// <summary>
  /// The value lives in ViewState under "ImagesPath"; an absent entry reads as the default path,
  /// and a stored value is returned trimmed.
  /// </summary>
  [
  Browsable(false),
  Description("Specifies the root path of all images used by the grid control.  Specify String.Empty to make it use the embedded resources."),
  DefaultValue("/Syncfusion_6_3_1_8/Resources/GroupingGridWeb/Images/"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  ]
  public string ImageFilesPath
  {
   get
   {
    object vsPath =this.ViewState["ImagesPath"];
    return vsPath == null ? "/Syncfusion_6_3_1_8/Resources/GroupingGridWeb/Images/" : ((string)vsPath).Trim();
   }
   // Setting the default stores null so the default is not carried in ViewState; any other value,
   // including an empty string, is stored as given.
   set{this.ViewState["ImagesPath"] = (value == "/Syncfusion_6_3_1_8/Resources/GroupingGridWeb/Images/") ? null : value;}
  }

  /// <summary>
  /// The style writes through to the control's ViewState and starts with grid lines on both axes
  /// and zero cell padding and spacing.
  /// </summary>
  protected override System.Web.UI.WebControls.Style CreateControlStyle()
  {
   TableStyle ret = new TableStyle(ViewState);
   ret.GridLines = GridLines.Both;
   ret.CellPadding = 0;
   ret.CellSpacing = 0;
   return ret;
  }

  #endregion

  #region Style Methods

  /// <summary>
  /// Every value in the hashtable must be a string, because each is cast before it is added to the
  /// control's inline style.
  /// </summary>
  private void AddStylesToControl(WebControl c, Hashtable attributes)
  {
   foreach (string key in attributes.Keys)
    c.Style.Add(key, (string) attributes[key]);
  }

  /// <summary>
  /// Builds inline CSS text such as "color:red;width:10px;" from two entries; the order follows the
  /// Hashtable's key enumeration, and an empty table gives "".
  /// </summary>
  private string GetStyleHtml(Hashtable attributes)
  {
   string ret = "";
   foreach (string key in attributes.Keys)
    ret += key + ":" + (string) attributes[key] + ";";
   return ret;
  }

  internal void AddStyleAttributes(CssStyleCollection collection, Hashtable attributes)
  {
   foreach (string key in attributes.Keys)
    collection.Add(key, (string) attributes[key]);
  }

  /// <summary>
  /// Copies each key and value of source into dest.
  /// </summary>
  internal void AddStyleAttributes(CssStyleCollection dest, CssStyleCollection source)
  {
   foreach (string key in source.Keys)
    dest.Add(key, source[key]);
  }

  #endregion

  #region DataSourceControl Events

  /// <summary>
  /// These accessors only store handlers; the matching protected On methods below raise them.
  /// </summary>
  [
  Category("Data"),
  Description("Occurs before updating a record in the bound DataSourceControl. Good place to validate.")
  ]
  public event GridDataSourceControlRowUpdateEventHandler DataSourceControlRowUpdating
  {
   add { this.rowUpdateHandler += value; }
   remove { this.rowUpdateHandler -= value; }
  }

  [
  Category("Data"),
  Description("Occurs after updating a record in the bound DataSourceControl.")
  ]
  public event GridDataSourceControlRowUpdatedEventHandler DataSourceControlRowUpdated
  {
   add { this.rowUpdatedHandler += value; }
   remove { this.rowUpdatedHandler -= value; }
  }

  [
  Category("Data"),
  Description("Occurs before deleting a record in the bound DataSourceControl. Good place to validate.")
  ]
  public event GridDataSourceControlRowDeleteEventHandler DataSourceControlRowDeleting
  {
   add { this.rowDeleteHandler += value; }
   remove { this.rowDeleteHandler -= value; }
  }

  [
  Category("Data"),
  Description("Occurs after deleting a record in the bound DataSourceControl.")
  ]
  public event GridDataSourceControlRowDeletedEventHandler DataSourceControlRowDeleted
  {
   add { this.rowDeletedHandler += value; }
   remove { this.rowDeletedHandler -= value; }
  }

  [
  Category("Data"),
  Description("Occurs before adding a new record in the bound DataSourceControl. Good place to validate.")
  ]
  public event GridDataSourceControlRowAddingEventHandler DataSourceControlRowAdding
  {
   add { this.rowAddingHandler += value; }
   remove { this.rowAddingHandler -= value; }
  }

  [
  Category("Data"),
  Description("Occurs after adding a new record in the bound DataSourceControl.")
  ]
  public event GridDataSourceControlRowAddedEventHandler DataSourceControlRowAdded
  {
   add { this.rowAddedHandler += value; }
   remove { this.rowAddedHandler -= value; }
  }

  /// <summary>
  /// Each of these raises its DataSourceControl event only when a handler is attached.
  /// </summary>
  protected virtual void OnDataSourceControlRowUpdating(GridDataSourceControlRowUpdateEventArgs e)
  {
   if (this.rowUpdateHandler != null)
    this.rowUpdateHandler(this, e);
  }

  protected virtual void OnDataSourceControlRowUpdated(GridDataSourceControlRowUpdatedEventArgs e)
  {
   if (this.rowUpdatedHandler != null)
    this.rowUpdatedHandler(this, e);
  }

  protected virtual void OnDataSourceControlRowDeleting(GridDataSourceControlRowDeleteEventArgs e)
  {
   if (this.rowDeleteHandler != null)
    this.rowDeleteHandler(this, e);
  }

  protected virtual void OnDataSourceControlRowDeleted(GridDataSourceControlRowDeletedEventArgs e)
  {
   if (this.rowDeletedHandler != null)
    this.rowDeletedHandler(this, e);
  }


  protected virtual void OnDataSourceControlRowAdding(GridDataSourceControlRowAddingEventArgs e)
  {
   if (this.rowAddingHandler != null)
    this.rowAddingHandler(this, e);
  }

  protected virtual void OnDataSourceControlRowAdded(GridDataSourceControlRowAddedEventArgs e)
  {
   if (this.rowAddedHandler != null)
    this.rowAddedHandler(this, e);
  }

  #endregion

  #region databinding

  /// <summary>
  /// At design time the control hierarchy is cleared before the base binding runs. At run time, a
  /// source list entry whose value matches DataSourceID can supply the data directly and skip the
  /// base binding.
  /// </summary>
  public override void DataBind()
  {
   if (this.DesignTime)
   {
    // this is needed to get a view in VS.NET when there is no database connection
    this.ClearControlHierarchy();
   }
   else
   {

    // Looks for the entry whose value, as a string, equals DataSourceID; its key then names the
    // engine's source list.
    foreach (DictionaryEntry de in this.SourceListSet)
    {
     if (de.Value.ToString() == this.DataSourceID)
     {
      SourceListSetEntry sl = this.Engine.SourceListSet[de.Key.ToString()];
      if (sl != null)
      {
       // The list is assigned only on the first request and only while inEnsureDataBound is set;
       // in every other case the method still returns below without binding.
       if (this.Page.IsPostBack == false)
       {
        if (this.inEnsureDataBound)
        {
         // The table descriptor takes the entry's key as its name, and both rebinding flags are
         // cleared so binding is not requested again.
         this.DataSource = sl.List;
         this.Table.TableDescriptor.Name = de.Key.ToString();
         base.RequiresDataBinding = false;
         this.m_bRequiresBindToNull = false;
        }
       }
       // Reached whenever a matching entry exists in the engine, so base.DataBind is skipped on
       // postbacks too.
       return;
      }
     }

    }
   }

   // Runs at design time and when no source list entry matched DataSourceID.
   base.DataBind();
   this.m_bRequiresBindToNull = false;
  }

  #endregion
 }
}
