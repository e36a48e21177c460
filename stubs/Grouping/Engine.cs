// Stand-in for the grouping engine's Engine (Syncfusion.Grouping), with SourceListSet, SourceListSetEntry and
// CollectionWrapper. The engine resolves the bound data (IList, IListSource such as DataSet/DataTable, DataView,
// any enumerable) to a list, discovers fields and DataSet relations, creates every table, group, section, row and
// record through virtual factory methods (the grid's engine overrides them) and forwards all events to
// TableEventsTarget (ITableEventsTarget).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace Syncfusion.Grouping
{
	/// <summary>The grouping engine: data source, main table descriptor and table, factories and events.</summary>
	public class Engine
	{
		private object dataSource;
		private string dataMember = string.Empty;
		private IList sourceList;
		private bool sourceListResolved;
		private TableDescriptor tableDescriptor;
		private Table table;
		private SourceListSet sourceListSet;
		private ITableEventsTarget tableEventsTarget;
		private bool allowResetTableDescriptorWhenDataSourceSetNull = true;
		private bool useLazyUniformChildListRelation;

		public Engine()
		{
		}

		/// <summary>The bound data: IList, IListSource (DataSet, DataTable), DataView or any IEnumerable.</summary>
		[XmlIgnore, Browsable(false)]
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				// Setting the same list again also re-reads it (it may have changed without notifications).
				dataSource = value;
				OnDataSourceChanged(value == null && allowResetTableDescriptorWhenDataSourceSetNull);
			}
		}

		/// <summary>The table of a DataSet (or list property) to bind.</summary>
		public string DataMember
		{
			get { return dataMember; }
			set
			{
				if (dataMember == value)
					return;
				dataMember = value ?? string.Empty;
				OnDataSourceChanged(false);
			}
		}

		public bool AllowResetTableDescriptorWhenDataSourceSetNull
		{
			get { return allowResetTableDescriptorWhenDataSourceSetNull; }
			set { allowResetTableDescriptorWhenDataSourceSetNull = value; }
		}

		public bool UseLazyUniformChildListRelation
		{
			get { return useLazyUniformChildListRelation; }
			set { useLazyUniformChildListRelation = value; }
		}

		public bool ShouldSerializeUseLazyUniformChildListRelation()
		{
			return useLazyUniformChildListRelation;
		}

		public void ResetUseLazyUniformChildListRelation()
		{
			useLazyUniformChildListRelation = false;
		}

		/// <summary>Named lists registered with the engine (e.g. lookup lists of related columns).</summary>
		[XmlIgnore, Browsable(false)]
		public SourceListSet SourceListSet
		{
			get
			{
				if (sourceListSet == null)
					sourceListSet = new SourceListSet();
				return sourceListSet;
			}
		}

		/// <summary>Receives every event the engine raises (the grid control).</summary>
		[XmlIgnore, Browsable(false)]
		public ITableEventsTarget TableEventsTarget
		{
			get { return tableEventsTarget; }
			set { tableEventsTarget = value; }
		}

		/// <summary>The descriptor of the main table (created with CreateTableDescriptor).</summary>
		[XmlIgnore, Browsable(false)]
		public TableDescriptor TableDescriptor
		{
			get
			{
				if (tableDescriptor == null)
				{
					tableDescriptor = CreateTableDescriptor();
					tableDescriptor.engine = this;
					if (GetSourceList() != null)
						DiscoverFields(tableDescriptor);
				}
				return tableDescriptor;
			}
		}

		/// <summary>The main table (created with CreateTable).</summary>
		[XmlIgnore, Browsable(false)]
		public Table Table
		{
			get
			{
				if (table == null)
				{
					TableDescriptor td = TableDescriptor;
					table = CreateTable(td, null);
				}
				return table;
			}
		}

		// Factories: the grid's engine overrides these to create its own kinds.

		public virtual TableDescriptor CreateTableDescriptor()
		{
			return new TableDescriptor();
		}

		public virtual Table CreateTable(TableDescriptor tableDescriptor, Table relationParentTable)
		{
			return new Table(this, tableDescriptor, relationParentTable);
		}

		public virtual RelationDescriptor CreateRelationDescriptor()
		{
			return new RelationDescriptor();
		}

		/// <summary>A top level group of a table (parent null) or of a nested table (parent the NestedTable).</summary>
		public virtual ChildTable CreateChildTable(Element parent)
		{
			return new ChildTable(parent);
		}

		/// <summary>A sub-group; parent is the GroupsDetails section of the parent group.</summary>
		public virtual Group CreateGroup(Section parent)
		{
			return new Group(parent);
		}

		public virtual Record CreateRecord(Table table)
		{
			return new Record(table);
		}

		/// <summary>Must return an AddNewRecord (or a class derived from it).</summary>
		public virtual Record CreateAddNewRecord(Table table)
		{
			return new AddNewRecord(table);
		}

		public virtual RecordRowsPart CreateRecordRowsPart(Record parent)
		{
			return new RecordRowsPart(parent);
		}

		public virtual RecordRow CreateRecordRow(RecordRowsPart parent)
		{
			return new RecordRow(parent);
		}

		public virtual NestedTable CreateNestedTable(Record parent, RelationDescriptor relation)
		{
			return new NestedTable(parent, relation);
		}

		public virtual CaptionSection CreateCaptionSection(Group parent)
		{
			return new CaptionSection(parent);
		}

		public virtual CaptionRow CreateCaptionRow(CaptionSection parent)
		{
			return new CaptionRow(parent);
		}

		public virtual ColumnHeaderSection CreateColumnHeaderSection(Group parent)
		{
			return new ColumnHeaderSection(parent);
		}

		public virtual ColumnHeaderRow CreateColumnHeaderRow(ColumnHeaderSection parent)
		{
			return new ColumnHeaderRow(parent);
		}

		public virtual FilterBarSection CreateFilterBarSection(Group parent)
		{
			return new FilterBarSection(parent);
		}

		public virtual FilterBarRow CreateFilterBarRow(FilterBarSection parent)
		{
			return new FilterBarRow(parent);
		}

		public virtual AddNewRecordSection CreateAddNewRecordSection(Group parent)
		{
			return new AddNewRecordSection(parent);
		}

		public virtual RecordsDetails CreateRecordsDetails(Group parent)
		{
			return new RecordsDetails(parent);
		}

		public virtual SummarySection CreateSummarySection(Group parent)
		{
			return new SummarySection(parent);
		}

		public virtual SummaryRow CreateSummaryRow(SummarySection parent, SummaryRowDescriptor summaryRowDescriptor)
		{
			return new SummaryRow(parent, summaryRowDescriptor);
		}

		// Data source

		/// <summary>The list the main table reads (resolved from DataSource and DataMember).</summary>
		public IList GetSourceList()
		{
			if (!sourceListResolved)
			{
				sourceList = ResolveList(dataSource, dataMember);
				sourceListResolved = true;
			}
			return sourceList;
		}

		/// <summary>Drops the main table; it is created again (and reads the source list again) on next use.</summary>
		public void ResetTable()
		{
			table = null;
		}

		/// <summary>
		/// Takes over the options of another engine, its data source (when it has one; an engine read from an XML schema
		/// has none) and its sort, group and filter settings (when it has a table descriptor).
		/// </summary>
		public virtual void InitializeFrom(Engine other)
		{
			if (other == null || other == this)
				return;
			allowResetTableDescriptorWhenDataSourceSetNull = other.allowResetTableDescriptorWhenDataSourceSetNull;
			useLazyUniformChildListRelation = other.useLazyUniformChildListRelation;
			if (other.dataSource != null)
			{
				dataMember = other.dataMember;
				dataSource = other.dataSource;
				OnDataSourceChanged(false);
			}
			if (other.tableDescriptor != null)
			{
				TableDescriptor.InitializeFrom(other.tableDescriptor);
			}
		}

		private void OnDataSourceChanged(bool resetDescriptor)
		{
			sourceListResolved = false;
			sourceList = null;
			if (tableDescriptor != null)
			{
				if (resetDescriptor)
					tableDescriptor.ResetTableDescriptor();
				else if (GetSourceList() != null)
					DiscoverFields(tableDescriptor);
			}
			if (table != null)
				table.Reset();
			if (table != null)
				RaiseTableSourceListChanged(new TableEventArgs(table));
		}

		/// <summary>Resolves a data source to a list: IList as is, IListSource (DataSet with DataMember) to its list, else a copy.</summary>
		public static IList ResolveList(object source, string member)
		{
			if (source == null)
				return null;
			DataSet ds = source as DataSet;
			if (ds != null)
			{
				DataTable dt = null;
				if (member != null && member.Length > 0 && ds.Tables.Contains(member))
					dt = ds.Tables[member];
				else if (ds.Tables.Count > 0)
					dt = ds.Tables[0];
				return dt != null ? dt.DefaultView : null;
			}
			if (source is DataTable)
				return ((DataTable)source).DefaultView;
			IListSource ls = source as IListSource;
			if (ls != null)
				return ls.GetList();
			if (source is IList)
				return (IList)source;
			if (source is IEnumerable)
			{
				ArrayList copy = new ArrayList();
				foreach (object o in (IEnumerable)source)
					copy.Add(o);
				return copy;
			}
			return new object[] { source };
		}

		/// <summary>The item type of a list: the typed indexer's type, else the type of the first item.</summary>
		public static Type GetItemType(IList list)
		{
			if (list == null)
				return null;
			System.Reflection.PropertyInfo indexer = list.GetType().GetProperty("Item", new Type[] { typeof(int) });
			if (indexer != null && indexer.PropertyType != typeof(object))
				return indexer.PropertyType;
			if (list is Array)
				return list.GetType().GetElementType();
			return list.Count > 0 && list[0] != null ? list[0].GetType() : null;
		}

		/// <summary>The properties of a list's items (ITypedList, else the item type's properties).</summary>
		public static PropertyDescriptorCollection GetItemProperties(IList list)
		{
			if (list == null)
				return null;
			ITypedList typed = list as ITypedList;
			if (typed != null)
				return typed.GetItemProperties(null);
			if (list.Count > 0 && list[0] != null)
				return TypeDescriptor.GetProperties(list[0]);
			Type t = GetItemType(list);
			return t != null ? TypeDescriptor.GetProperties(t) : null;
		}

		/// <summary>The list a table reads: the main list, or for a related table the child list of its relation.</summary>
		public IList GetListForTable(Table t)
		{
			RelationDescriptor rd = t.TableDescriptor.ParentRelation;
			if (rd == null || t.TableDescriptor == tableDescriptor)
				return GetSourceList();
			return GetChildList(rd);
		}

		/// <summary>The child list of a relation; a lookup reads the list SourceListSet holds under its MappingName.</summary>
		internal IList GetChildList(RelationDescriptor rd)
		{
			SourceListSetEntry entry = rd.IsLookup && rd.MappingName != null ? SourceListSet[rd.MappingName] : null;
			return entry != null ? entry.List : rd.childList;
		}

		/// <summary>Fills a descriptor's fields (and, for a DataTable, its primary key and relations) from its list.</summary>
		public void DiscoverFields(TableDescriptor td)
		{
			td.engine = this;
			IList list = td == tableDescriptor ? GetSourceList() : (td.ParentRelation != null ? GetChildList(td.ParentRelation) : null);
			if (list == null)
				return;
			DataView view = list as DataView;
			td.SetItemProperties(GetItemProperties(list), view != null ? view.Table : null);
			if (view != null && view.Table != null)
			{
				foreach (DataRelation rel in view.Table.ChildRelations)
				{
					RelationDescriptor known = td.Relations[rel.RelationName];
					if (known != null)
					{
						// Same relation in a new data set: read the new child list.
						known.childList = rel.ChildTable.DefaultView;
						if (known.ChildTableDescriptor != null)
							DiscoverFields(known.ChildTableDescriptor);
						continue;
					}
					RelationDescriptor rd = CreateRelationDescriptor();
					rd.Name = rel.RelationName;
					rd.MappingName = rel.RelationName;
					rd.RelationKind = RelationKind.RelatedMasterDetails;
					for (int i = 0; i < rel.ParentColumns.Length; i++)
						rd.RelationKeys.Add(rel.ParentColumns[i].ColumnName, rel.ChildColumns[i].ColumnName);
					TableDescriptor child = CreateTableDescriptor();
					child.engine = this;
					child.Name = rel.ChildTable.TableName;
					rd.ChildTableDescriptor = child;
					rd.childList = rel.ChildTable.DefaultView;
					rd.parentTableDescriptor = td;
					td.Relations.AddSilently(rd);
					DiscoverFields(child);
				}
			}
			if (view != null && view.Table != null)
				td.Name = view.Table.TableName;
			else if (td.Name == null || td.Name.Length == 0)
			{
				Type itemType = GetItemType(list);
				td.Name = dataMember != null && dataMember.Length > 0 ? dataMember : (itemType != null ? itemType.Name : string.Empty);
			}
		}

		/// <summary>A descriptor changed: its tables categorize again on next use.</summary>
		internal void OnTableDescriptorChanged(TableDescriptor td)
		{
			foreach (Table t in AllTables())
				if (t.TableDescriptor == td)
					t.OnTableDescriptorChanged();
		}

		private ArrayList AllTables()
		{
			ArrayList all = new ArrayList();
			if (table != null)
				AddTables(all, table);
			return all;
		}

		private static void AddTables(ArrayList all, Table t)
		{
			all.Add(t);
			foreach (Table child in t.RelatedTables)
				AddTables(all, child);
		}

		/// <summary>
		/// Reports an exception of an engine operation through ExceptionRaised. Returns true when a receiver is set (it
		/// shows or handles the error, so the operation just fails); without one the caller rethrows.
		/// </summary>
		internal bool HandleException(Table table, object context, Exception ex)
		{
			if (tableEventsTarget == null)
				return false;
			tableEventsTarget.OnExceptionRaised(new ExceptionRaisedEventArgs(table, context, ex));
			return true;
		}

		// Events, forwarded to TableEventsTarget

		internal void RaiseCategorizedRecords(TableEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnCategorizedRecords(e); }
		internal void RaiseCategorizingRecords(TableEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnCategorizingRecords(e); }
		internal void RaiseCurrentRecordContextChange(CurrentRecordContextChangeEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnCurrentRecordContextChange(e); }
		internal void RaiseCurrentRecordManagerReset(TableEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnCurrentRecordManagerReset(e); }
		internal void RaiseDisplayElementChanged(DisplayElementChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnDisplayElementChanged(e); }
		internal void RaiseDisplayElementChanging(DisplayElementChangingEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnDisplayElementChanging(e); }
		internal void RaiseExceptionRaised(ExceptionRaisedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnExceptionRaised(e); }
		internal void RaiseGroupAdded(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnGroupAdded(e); }
		internal void RaiseGroupCollapsed(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnGroupCollapsed(e); }
		internal void RaiseGroupCollapsing(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnGroupCollapsing(e); }
		internal void RaiseGroupExpanded(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnGroupExpanded(e); }
		internal void RaiseGroupExpanding(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnGroupExpanding(e); }
		internal void RaiseRecordCollapsed(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordCollapsed(e); }
		internal void RaiseRecordCollapsing(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordCollapsing(e); }
		internal void RaiseRecordDeleted(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordDeleted(e); }
		internal void RaiseRecordDeleting(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordDeleting(e); }
		internal void RaiseRecordExpanded(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordExpanded(e); }
		internal void RaiseRecordExpanding(RecordEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordExpanding(e); }
		internal void RaiseRecordValueChanged(RecordValueChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordValueChanged(e); }
		internal void RaiseRecordValueChanging(RecordValueChangingEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnRecordValueChanging(e); }
		internal void RaiseSelectedRecordsChanged(SelectedRecordsChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSelectedRecordsChanged(e); }
		internal void RaiseSelectedRecordsChanging(SelectedRecordsChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSelectedRecordsChanging(e); }
		internal void RaiseSortedItemsInGroup(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSortedItemsInGroup(e); }
		internal void RaiseSortingItemsInGroup(GroupEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSortingItemsInGroup(e); }
		internal void RaiseSourceListListChanged(TableListChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSourceListListChanged(e); }
		internal void RaiseSourceListListChangedCompleted(TableListChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSourceListListChangedCompleted(e); }
		internal void RaiseSourceListRecordChanged(RecordChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSourceListRecordChanged(e); }
		internal void RaiseSourceListRecordChanging(RecordChangedEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnSourceListRecordChanging(e); }
		internal void RaiseTableSourceListChanged(TableEventArgs e) { if (tableEventsTarget != null) tableEventsTarget.OnTableSourceListChanged(e); }
	}

	/// <summary>A named list registered with the engine.</summary>
	public class SourceListSetEntry
	{
		private string name;
		private IList list;

		public SourceListSetEntry(string name, IList list)
		{
			this.name = name;
			this.list = list;
		}

		public string Name { get { return name; } }
		public IList List { get { return list; } }
	}

	/// <summary>The named lists registered with the engine (lookup by name ignores case).</summary>
	public class SourceListSet : IEnumerable
	{
		private ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }

		public SourceListSetEntry this[string name]
		{
			get
			{
				foreach (SourceListSetEntry e in list)
					if (string.Compare(e.Name, name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						return e;
				return null;
			}
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}

		/// <summary>Adds an entry (replacing one of the same name).</summary>
		public void Add(SourceListSetEntry entry)
		{
			SourceListSetEntry old = this[entry.Name];
			if (old != null)
				list.Remove(old);
			list.Add(entry);
		}

		public void Add(string name, IList items)
		{
			Add(new SourceListSetEntry(name, items));
		}

		/// <summary>Adds a list under its own name (a DataView's or DataTable's table name, else its type name).</summary>
		public void Add(IList items)
		{
			string name;
			if (items is DataView && ((DataView)items).Table != null)
				name = ((DataView)items).Table.TableName;
			else if (items is ITypedList)
				name = ((ITypedList)items).GetListName(null);
			else
				name = items.GetType().Name;
			Add(new SourceListSetEntry(name, items));
		}

		public void Remove(string name)
		{
			SourceListSetEntry e = this[name];
			if (e != null)
				list.Remove(e);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>A read-only IList over the items of an ICollection (copied when created).</summary>
	public class CollectionWrapper : IList
	{
		private ArrayList items;

		public CollectionWrapper(ICollection collection)
		{
			items = collection != null ? new ArrayList(collection) : new ArrayList();
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { throw new NotSupportedException("The collection is read-only."); }
		}

		public bool IsReadOnly { get { return true; } }
		public bool IsFixedSize { get { return true; } }
		public int Count { get { return items.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		public int Add(object value) { throw new NotSupportedException("The collection is read-only."); }
		public void Clear() { throw new NotSupportedException("The collection is read-only."); }
		public void Insert(int index, object value) { throw new NotSupportedException("The collection is read-only."); }
		public void Remove(object value) { throw new NotSupportedException("The collection is read-only."); }
		public void RemoveAt(int index) { throw new NotSupportedException("The collection is read-only."); }
		public bool Contains(object value) { return items.Contains(value); }
		public int IndexOf(object value) { return items.IndexOf(value); }
		public void CopyTo(Array array, int index) { items.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
