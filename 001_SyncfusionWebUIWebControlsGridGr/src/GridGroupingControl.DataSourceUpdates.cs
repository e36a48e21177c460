/*
 * Wires the grid's own events and pushes grid edits back to page data sources. FilterTextChanged
 * and OnRowsDropped store their handlers in the control's Events list under private static keys.
 * UpdateHelper lets the grouping engine send DataRowView edits, inserts and deletes to a
 * DataSourceView, raising a before event and an after event around each one. It keeps each
 * operation's dictionaries in fields between the call and its callback. SourceListDataSource maps
 * table names to data source control IDs and registers each control's selected list with the
 * engine. Helper table classes, a column descriptor and the drag-drop event args complete the
 * file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

using OleDrawing = System.Drawing;
using FileFormat = Syncfusion.Windows.Forms.Grid.GridFileFormat;
using StyleModel = Syncfusion.Windows.Forms.Grid.GridStyleModel;
using XmlStyleInfo = Syncfusion.Windows.Forms.Grid.StyleModelInfo;
using StyleProperty = Syncfusion.Windows.Forms.Grid.GridStyleProperty;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{ 
	/// <summary>
	/// This is the ASP.NET 2.0 GridGroupingControl, which acts as a container for ASP.NET GridGroupingControl.
	/// </summary>
	public partial class GridGroupingControl : CallbackDataBoundControl, Web.UI.WebControls.Shared.Common.IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
	{
		/// <summary>
		/// Occurs when the FilterText has changed.
		/// </summary>
		public event System.EventHandler<FilterTextChangedEventArgs> FilterTextChanged
		{
			// Handlers are combined in the inherited Events list under FilterTextKey rather than
			// in a delegate field, so an unsubscribed event costs no storage.
			add
			{
				Events.AddHandler(FilterTextKey, value);
			}

			remove
			{
				Events.RemoveHandler(FilterTextKey, value);
			}
		}

		/// <summary>
		/// Calls every subscribed handler in turn and returns args.Cancel. With no subscribers the
		/// result is whatever Cancel held when the caller built args, so a caller can veto the
		/// filter change only through a handler.
		/// </summary>
		private bool RaiseOnFilterTextChangedEvent(FilterTextChangedEventArgs args)
		{
			System.EventHandler<FilterTextChangedEventArgs> onFilterTextChanged 
			 = (System.EventHandler<FilterTextChangedEventArgs>) Events[FilterTextKey];

			if (onFilterTextChanged != null ) 
			{
				onFilterTextChanged(this, args);
			}
			return args.Cancel;
		}
        /// <summary>
        /// Occurs when the rows are dropped.
        /// </summary>
        public event System.EventHandler<GridDragDropEventArgs> OnRowsDropped
		{
			add
			{
				Events.AddHandler(DragDropKey, value);
			}

			remove
			{
				Events.RemoveHandler(DragDropKey, value);
			}
		}

		/// <summary>
		/// Unlike the filter event this returns nothing, so handlers receive the dropped records
		/// and target ID but cannot cancel the drop.
		/// </summary>
		private void RaiseOnRowsDropped(GridDragDropEventArgs args)
		{
			System.EventHandler<GridDragDropEventArgs> onRowsDropped
			 = (System.EventHandler<GridDragDropEventArgs>) Events[DragDropKey];

			if (onRowsDropped != null ) 
			{
				onRowsDropped(this, args);
			}
		}
        /// <summary>
        /// Delegate for before grid controls gets renderered.
        /// </summary>
        public delegate void BeforeRenderEventHandler(object sender, EventArgs e);

		#region Events

		/// <summary>
		/// Each key is a distinct object compared by reference, so two keys never collide in the
		/// Events list even if they are created the same way.
		/// </summary>
		private static readonly object EventBarCreated = new object();
		private static readonly object EventBarDataBound = new object();
		private static readonly object EventPageSizeChanging = new object();
		private static readonly object EventRowDataBound = new object();
		private static readonly object EventBarButtonItemClicked = new object();
		private static readonly object EventTemplateCommand = new object();

		#endregion

		#region JavaScript Procedure Name

		/// <summary>
		/// Fixed short names for script procedures. Any use of these fields emits exactly these
		/// strings, so a rename must be matched on the script side.
		/// </summary>
		internal static readonly string ProcNameBBFirst = "OnBBFirstCl";
		internal static readonly string ProcNameBBPrevPage = "OnBBPrevPageCl";
		internal static readonly string ProcNameBBPrev = "OnBBPrevCl";
		internal static readonly string ProcNameBBChangePageSize = "OnBBChPSCl";
		internal static readonly string ProcNameBBChangePageSizeEditKeyPress = "OnEChPgSzKPrs";
		internal static readonly string ProcNameBBNext = "OnBBNextCl";
		internal static readonly string ProcNameBBNextPage = "OnBBNextPageCl";
		internal static readonly string ProcNameBBLast = "OnBBLastCl";
		internal static readonly string ProcNameBBEdit = "OnBBEditCl";
		internal static readonly string ProcNameBBDel = "OnBBDelCl";
		internal static readonly string ProcNameBBPrint = "OnBBPrintCl";
		internal static readonly string ProcNameBBRefresh = "OnBBRefreshCl";
		internal static readonly string ProcNameBBOk = "OnBBOkCl";
		internal static readonly string ProcNameBBCancel = "OnBBCancelCl";
		internal static readonly string ProcNameBBGoToPage = "OnBBGoToPageCl";
		internal static readonly string ProcNameBBGoToPageEditKeyPress = "OnEGoToPgKPrs";
		internal static readonly string ProcNameBBPageIndex = "OnBBGoToPageIndCl";
		internal static readonly string ProcNameBBSelectPage = "OnBBSelPgCh";
		internal static readonly string ProcNameBBCustom = "OnBBCustom";
		

		#endregion

		#region Events

		private static readonly object EventTotalRowCountAvailable = new object ();
		private static readonly object EventOnDemandDataSource = new object();
		private static readonly object EventOnDemandTotalRowCount = new object ();
		/// <summary>
		/// Keys for the FilterTextChanged and OnRowsDropped accessors above.
		/// </summary>
		private static readonly object FilterTextKey = new object();
		private static readonly object DragDropKey = new object();

		#endregion

		/// <summary>
		/// One instance serves one grid. The update, add and delete paths each park their
		/// dictionaries in fields that the matching callback reads and then nulls, so each
		/// operation must finish before another of the same kind starts.
		/// </summary>
		private class UpdateHelper : Syncfusion.Grouping.IRecordUpdateHelper
		{
			private GridGroupingControl ggc;

			/// <summary>
			/// Casts the current table's descriptor to SourceListDescriptor, so a descriptor of
			/// another type throws InvalidCastException.
			/// </summary>
			private string TableName
			{
				get
				{
					return ((Syncfusion.Grouping.SourceListDescriptor)ggc.CurrentTable.TableDescriptor).Name;
				}
			}
			public UpdateHelper(GridGroupingControl ggc)
			{
				this.ggc = ggc;
			}

			/// <summary>
			/// True only for DataRowView items, and only when the grid is bound through
			/// DataSourceID or the current table name is registered in the grid's or the engine's
			/// source list set.
			/// </summary>
			public bool CanSaveRecord(object item)
			{
				if ((ggc.IsBoundUsingDataSourceID || ggc.SourceListSet.Contains(TableName) || ggc.Engine.SourceListSet.Contains(TableName)) && item is DataRowView)
					return true;
				else
					return false;
			}

			/// <summary>
			/// Acts only on a DataRowView that is in edit mode; other items are ignored. Primary
			/// key columns go into Keys and every other column into NewValues and OldValues. The
			/// Updating handler may cancel, in which case the row's local edits are rolled back.
			/// </summary>
			public void SaveRecord(object item, Syncfusion.Grouping.Table table)
			{
				if (item is DataRowView)
				{
					DataRowView dr = item as DataRowView;
					if (dr.IsEdit)
					{
                        DataSourceView dsv = GetDSV();

						if (dsv == null)
							throw new HttpException("GridGroupingControl returned invalid value in GetData method.");

						// The index is the row's position in the underlying DataTable.Rows, not in
						// the view, and is -1 if the row is not found there.
						GridDataSourceControlRowUpdateEventArgs args = new GridDataSourceControlRowUpdateEventArgs(dr.DataView.Table.Rows.IndexOf(dr.Row));
						GridTable gTable = table as GridTable;
                        foreach (DataColumn col in dr.DataView.Table.Columns)
                        {
                            if (!gTable.TableDescriptor.PrimaryKeyColumns.Contains(col.ColumnName))
                            {
                                args.NewValues.Add(col.ColumnName, dr[col.ColumnName]);
                                // OldValues come from DataRowVersion.Original, so they hold the
                                // values before this edit. For a column edited from "A" to "B",
                                // NewValues gets "B" and OldValues gets "A".
                                args.OldValues.Add(col.ColumnName, dr.Row[col.ColumnName, DataRowVersion.Original]);
                            }
                        }

						foreach (SortColumnDescriptor scd in table.TableDescriptor.PrimaryKeyColumns)
						{
							args.Keys.Add(scd.Name, dr.Row[scd.Name]);
						}

						ggc.OnDataSourceControlRowUpdating(args);
						

						if (!args.Cancel)
						{
							// Kept so HandleSaveCallback can copy them onto the Updated event
							// args.
							updateKeys = args.Keys;
							updateOldValues = args.OldValues;
							updateNewValues = args.NewValues;

							// Running the update through the data source may mark the grid for
							// rebinding. The saved flag is restored afterwards so the update
							// itself does not force a rebind.
							bool previousRequiresDataBinding = ggc.RequiresDataBinding;

							dsv.Update(args.Keys, args.NewValues, args.OldValues, 
								new DataSourceViewOperationCallback(HandleSaveCallback));

							// Commits the local row so its Original version now equals the saved
							// values and it no longer counts as modified.
							dr.Row.AcceptChanges();
							ggc.RequiresDataBinding = previousRequiresDataBinding;
							return;
						}
						else
							dr.Row.RejectChanges();
					}
				}
			}

			private IOrderedDictionary updateKeys;
			private IOrderedDictionary updateNewValues;
			private IOrderedDictionary updateOldValues;
			/// <summary>
			/// Raises Updated with the row count, any exception and the stored dictionaries, then
			/// clears them. Returning false tells the data source view the exception was not
			/// handled, so it is rethrown. A handler sets ExceptionHandled to suppress it.
			/// </summary>
			private bool HandleSaveCallback(int affectedRows, Exception ex)
			{
				GridDataSourceControlRowUpdatedEventArgs args = new GridDataSourceControlRowUpdatedEventArgs(affectedRows, ex);
				args.SetKeys(updateKeys);
				args.SetOldValues(updateOldValues);
				args.SetNewValues(updateNewValues);
				ggc.OnDataSourceControlRowUpdated(args);
				updateKeys = null;
				updateOldValues = null;
				updateNewValues = null;

				if (ex != null && !args.ExceptionHandled)
					return false;
				else
					return true;
			}

			/// <summary>
			/// Runs only for a new DataRowView. Every column, key columns included, goes into
			/// NewValues. A DBNull in a DateTime column becomes null, while DBNull in other column
			/// types is passed through as is.
			/// </summary>
			public void AddRecord(object item, Syncfusion.Grouping.Table table)
			{
				if (item is DataRowView)
				{
					DataRowView dr = item as DataRowView;
					if (dr.IsNew)
					{
						DataSourceView dsv = GetDSV();
						if (dsv == null)
							throw new HttpException("GridGroupingControl returned invalid value in GetData method.");
					
						GridDataSourceControlRowAddingEventArgs args = new GridDataSourceControlRowAddingEventArgs();
						for (int i=0;i<dr.DataView.Table.Columns.Count;i++)
						{
							Object value = dr[dr.DataView.Table.Columns[i].ColumnName];
							if (value == System.DBNull.Value)
							{
								if (dr.DataView.Table.Columns[i].DataType == typeof(DateTime))
									value = null;
							}
							args.NewValues.Add(dr.DataView.Table.Columns[i].ColumnName, value);
						}
						ggc.OnDataSourceControlRowAdding(args);
						
						// The flag is cleared before Insert and read right after it returns. The
						// add counts as successful only if HandleAddCallback has already run and
						// set it by then.
						addSuccessful = false;
						if (!args.Cancel)
						{
							addedValues = args.NewValues;
							bool previousRequiresDataBinding = ggc.RequiresDataBinding;
							dsv.Insert(args.NewValues, 
								new DataSourceViewOperationCallback(HandleAddCallback));
							ggc.RequiresDataBinding = previousRequiresDataBinding;
						}
						// On success EndEdit commits the new row to the view. On cancel or failure
						// CancelEdit discards the new row. The flag is then reset so the next add
						// starts false.
						if (addSuccessful)
							dr.EndEdit();
						else
							dr.CancelEdit();
						addSuccessful = false;
					}
				}
			}

			private IOrderedDictionary addedValues;
			private bool addSuccessful = false;
			/// <summary>
			/// Sets addSuccessful only when there was no exception or the Added handler marked it
			/// handled.
			/// </summary>
			private bool HandleAddCallback (int affectedRows, Exception ex) 
			{
				GridDataSourceControlRowAddedEventArgs args = new GridDataSourceControlRowAddedEventArgs (affectedRows, ex);
				args.SetNewValues (addedValues);
				ggc.OnDataSourceControlRowAdded (args);
				addedValues = null;
				if (ex != null && !args.ExceptionHandled)
					return false;
				else
				{
					addSuccessful = true;
					return true;
				}
			}

			/// <summary>
			/// Doubles as a success flag: DeleteRecord stores the row index here and
			/// HandleDeleteCallback sets it to -1 after a successful delete.
			/// </summary>
			private int deletedRowIndex;
			private IOrderedDictionary deleteKeys;  // Primary Key value(s) of the deleted row
			private IOrderedDictionary deleteValues;  // the value(s) of the deleted row
			/// <summary>
			/// The return value tells the engine whether to remove the record from its table: true
			/// removes it, false keeps it. Items that are not DataRowView return true without
			/// contacting any data source.
			/// </summary>
			public bool DeleteRecord(object item, Syncfusion.Grouping.Table table)
			{
				if (item is DataRowView)
				{
					DataRowView dr = item as DataRowView;
					DataSourceView dsv = GetDSV();
					if (dsv == null)
						throw new HttpException("GridGroupingControl returned invalid value in GetData method.");

					int index = dr.Row.Table.Rows.IndexOf(dr.Row);
					// Create the event args to raise an ItemDeleting event.

					GridDataSourceControlRowDeleteEventArgs args = new GridDataSourceControlRowDeleteEventArgs(index);

					foreach (SortColumnDescriptor scd in table.TableDescriptor.PrimaryKeyColumns)
					{
						args.Keys.Add(scd.Name, dr.Row[scd.Name]);
					}

					// Without a primary key, every column goes into Values and Values is passed as
					// both keys and values, so the data source matches on all columns. For columns
					// Id and Name with key Id, Keys is {Id} and Values is {Name}. With no key,
					// Values is {Id, Name}.
					bool hasPK = args.Keys.Count != 0;
					// If no keyfield values were specified, include the table column values.
					foreach (DataColumn dc in dr.DataView.Table.Columns)
					{
						string name = dc.ColumnName;
						// Or, if a primary key was set, include the values of the other columns.
						if (!hasPK || !args.Keys.Contains(name))
						{
							// Original values are used so the delete matches the stored row even
							// if it was edited locally without being saved.
							args.Values.Add(name, dr.Row[name, DataRowVersion.Original]);
						}
					}

					ggc.OnDataSourceControlRowDeleting(args);

					if (!args.Cancel)
					{
						// Keep track of the row being deleted; the flag is reset
						// after a successful delete.
						deletedRowIndex = index;

						// Save the key index (and optional value)
						deleteKeys = args.Keys; 
						deleteValues = args.Values;

						bool previousRequiresDataBinding = ggc.RequiresDataBinding;
						if (hasPK)
						{
							// Attempt to delete the record.
							dsv.Delete(args.Keys, args.Values, 
								new DataSourceViewOperationCallback(HandleDeleteCallback));
						}
						else
						{
							// Attempt to delete the record.
							dsv.Delete(args.Values, args.Values, 
								new DataSourceViewOperationCallback(HandleDeleteCallback));
						}
						ggc.RequiresDataBinding = previousRequiresDataBinding;
						// Still holding the row index means the callback did not report success,
						// so the engine is told to keep the record.
						if (deletedRowIndex != -1)
						{
							// Return false, aborting the table record deletion.
							return false;
						}
					}
					else
						return false;
				}
				// Reached for non-DataRowView items and for deletes whose callback reset
				// deletedRowIndex to -1.
				return true;
			}

			private bool HandleDeleteCallback(int affectedRows, Exception ex)
			{
				GridDataSourceControlRowDeletedEventArgs args = new GridDataSourceControlRowDeletedEventArgs(affectedRows, ex);

				args.SetKeys(deleteKeys);
				args.SetValues(deleteValues);

				ggc.OnDataSourceControlRowDeleted(args);
				deleteKeys = null;
				deleteValues = null;
				if (ex != null && !args.ExceptionHandled)
					return false;
				else
				{
					// This flag lets the table record deletion go on 
					// after a successful delete.
					deletedRowIndex = -1;
					return true;
				}
			}

			/// <summary>
			/// Prefers the view of the data source control registered under the current table name
			/// and falls back to the grid's own GetData. SaveRecord, AddRecord and DeleteRecord
			/// all use this lookup.
			/// </summary>
			private DataSourceView GetDSV()
			{
				DataSourceView dsv;
				dsv = ggc.SourceListSet.GetDSV(TableName);
				if (dsv != null)
					return dsv;
				else
					return ggc.GetData();
			}
		}

		/// <summary>
		/// In Fixed layout mode the table gets overflow hidden and table-layout fixed, so column
		/// widths come from the markup rather than from cell contents.
		/// </summary>
		private class TableWithColGroups : System.Web.UI.WebControls.Table 
		{
			private TableColGroup colGroup;
			private GridGroupingControl gridControl;

			public TableWithColGroups(GridGroupingControl gridControl)
			{
				this.gridControl = gridControl;

				if (this.gridControl.TableLayoutMode == Syncfusion.Web.UI.WebControls.Grid.Grouping.TableLayoutMode.Fixed)
				{
					this.Style.Add("overflow", "hidden");
					this.Style.Add("table-layout", "fixed");

				}
			}
			
			public TableColGroup ColGroup
			{
				get { return colGroup; }
				set { colGroup = value; }
			}

			/// <summary>
			/// The column group is written before the base class renders the rows, since HTML col
			/// elements must precede the table rows.
			/// </summary>
			protected override void RenderContents(HtmlTextWriter writer) 
			{
                if (colGroup != null) colGroup.Render(writer);

				// Let the base class go on and render the
				// contents of the Controls collection
				// for this control.
				base.RenderContents(writer);
			}
		}


		/// <summary>
		/// Holds column entries in an untyped ArrayList, so any object can be added.
		/// </summary>
		private class TableColGroup 
		{
			private ArrayList cols = new ArrayList();
         
			public TableColGroup()
			{
			}

			public ArrayList Cols
			{
				get { return cols; }
			}

			public void Render(HtmlTextWriter writer)
			{
				foreach (TableColGroupCol col in cols)
					col.Render(writer);
			}
		}

		private class TableColGroupCol 
		{
			private int width = -1;

			public TableColGroupCol(int width)
			{
				this.width = width;
			}

			/// <summary>
			/// A width of -1 means no width, giving a plain &lt;col&gt;. A width of 120 renders
			/// &lt;col style="width:120px"&gt;.
			/// </summary>
			public void Render(HtmlTextWriter writer)
			{
				if (width != -1)
				{
                    writer.Write("<col style=\"width:{0}px\">", width.ToString());
				}
				else
					writer.Write("<col>");
			}
		}
	}
	/// <summary>
	/// ToString joins index and colType with a plus sign and leaves out Name, so index 3 with
	/// colType "Text" gives "3+Text".
	/// </summary>
	internal class GridColumnInfo 
	{
		public int index;
		public string colType;
		public string Name = string.Empty;

		public GridColumnInfo(int index,string colType)
		{
			this.index = index;
			this.colType = colType;
		}

		public GridColumnInfo(int index,string colType,string name)
		{
			this.index = index;
			this.colType = colType;
			this.Name = name;
		}

		public override string ToString() 
		{
			return index.ToString() + "+" + colType;
		}
	}
	#region SourceListDataSource
	/// <summary>
	/// Maps table names to data source control IDs. Only Add(string, string) resolves the control
	/// and registers its list with the engine. Remove, Clear and the indexer change only this name
	/// map.
	/// </summary>
	public class SourceListDataSource : IDictionary
	{
		GridGroupingControl m_ggc;

		public SourceListDataSource(GridGroupingControl ggc)
		{
			if (ggc == null)
				throw new System.ArgumentNullException("Can't set null value to ggc property.");
			m_ggc = ggc;
			
		}

		internal System.Collections.Hashtable TableSource
		{
			get
			{
				return m_TableSource;
			}
			set
			{
				m_TableSource = value;
			}
		}
		private System.Collections.Hashtable m_TableSource = new System.Collections.Hashtable();
		IList m_list;

		/// <summary>
		/// The source ID is resolved with Page.FindControl, so it must name a control reachable
		/// from the page. A control that is missing or does not implement IDataSource throws.
		/// </summary>
		public void Add(string name, string source)
		{
			Control c = m_ggc.Page.FindControl(source);
			if (c == null)
                throw new System.Exception("DataSource not found.");
			if (c is IDataSource)
			{
				IDataSource ds = c as IDataSource;
				DataSourceView view = ds.GetView("DefaultView");
				// DSVSelect stores the selected data in m_list. The check below expects that
				// callback to have run before Select returns.
				view.Select(System.Web.UI.DataSourceSelectArguments.Empty, new DataSourceViewSelectCallback(DSVSelect));
				if (m_list != null)
				{
					m_ggc.Engine.SourceListSet.Add(name, m_list);
					// Hashtable.Add throws ArgumentException if the name is already mapped.
					m_TableSource.Add(name, source);
				}
				else
                    throw new System.ArgumentException("Error creating IList source from DataSource.");
			}
			else
                throw new System.ArgumentException("The source control don't implement IDataSource.");
		}

		/// <summary>
		/// Returns null when the name is not registered or the control is not an IDataSource, and
		/// throws if the stored ID no longer resolves to a control.
		/// </summary>
		public DataSourceView GetDSV(string name)
		{
			DataSourceView view = null;
			if (m_ggc.SourceListSet.Contains(name))
			{
				Control c = m_ggc.Page.FindControl((string)m_ggc.SourceListSet[name]);
				if (c == null)
					throw new System.Exception("DataSource not found.");
				if (c is IDataSource)
				{
					IDataSource ds = c as IDataSource;
					view = ds.GetView("DefaultView");
				}
			}
			return view;
		}

		/// <summary>
		/// A DataView is kept as the list directly; any other result is cast to ICollection and
		/// wrapped in a CollectionWrapper.
		/// </summary>
		void DSVSelect(System.Collections.IEnumerable coll)
		{
			if (coll is DataView)
				m_list = coll as DataView ;
			else
				m_list = new Syncfusion.Grouping.CollectionWrapper(coll as ICollection);
		}
		/// <summary>
		/// Converts key and value to strings and ignores the call if either one is null.
		/// </summary>
		public void Add(object key, object value)
		{
			if (key != null && value != null)
				this.Add(key.ToString(), value.ToString());
		}

		public void Clear()
		{
			m_TableSource.Clear();
		}

		public bool Contains(object key)
		{
			return m_TableSource.Contains(key);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return m_TableSource.GetEnumerator();
		}

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public ICollection Keys
		{
			get
			{
				return m_TableSource.Keys;
			}
		}

		public void Remove(object key)
		{
			m_TableSource.Remove(key);
		}

		public ICollection Values
		{
			get
			{
				return m_TableSource.Values;
			}
		}

		public object this[object key]
		{
			get
			{
				return m_TableSource[key];
			}
			set
			{
				// Uses Add rather than replace, so assigning to an existing key throws. It also
				// never registers anything with the engine.
				m_TableSource.Add(key, value);
			}
		}

		public void CopyTo(Array array, int index)
		{
			m_TableSource.CopyTo(array, index);
		}

		public int Count
		{
			get
			{
				return m_TableSource.Count;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return m_TableSource.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return m_TableSource.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_TableSource.GetEnumerator();
		}
	}

	#endregion



    /// <summary>
    /// EventArgs for GridGroupingControl's OnRowsDropped event.
    /// </summary>
    public class GridDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set only in the constructor. DraggedItems returns the very list that was
        /// passed in.
        /// </summary>
        private List<Syncfusion.Grouping.Record> recordsCollection;
        private string targetElementId;

        /// <summary>
        /// Returns the collection of rows which are dragged.
        /// </summary>
        public List<Syncfusion.Grouping.Record> DraggedItems
        {
            get { return recordsCollection; }
        }

        /// <summary>
        /// Returns the ID of the Html container on which the rows are dropped.
        /// </summary>
        public string TargetHtmlElementId
        {
            get { return targetElementId; }
        }

        /// <summary>
        /// Initializes a new instance of the GridDragDropEventArgs class with DraggedItems. 
        /// </summary>
        /// <param name="recordsCollection"></param>
        /// <param name="targetElementId"></param>
        public GridDragDropEventArgs(List<Syncfusion.Grouping.Record> recordsCollection, string targetElementId)
        {
            this.recordsCollection = recordsCollection;
            this.targetElementId = targetElementId;
        }
    }

}
