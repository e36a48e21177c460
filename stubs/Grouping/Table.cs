// Stand-in for the grouping engine's Table and CurrentRecordManager (Syncfusion.Grouping). A table reads its source
// list into records (one per item), filters them with TableDescriptor.RecordFilters, sorts them by GroupedColumns then
// SortedColumns, builds the group tree (TopLevelGroup) and exposes the display elements, the current record, the
// selection, related tables, and record add/edit/delete written through to the list.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

namespace Syncfusion.Grouping
{
	/// <summary>A table of the engine (the main table or a related table). Created through Engine.CreateTable.</summary>
	public class Table : Element
	{
		internal Engine engine;
		private TableDescriptor tableDescriptor;
		private Table relationParentTable;
		private ChildTable topLevelGroup;
		private RecordList records = new RecordList();
		private RecordList filteredRecords = new RecordList();
		private CurrentRecordManager currentRecordManager;
		private SelectedRecordsCollection selectedRecords;
		private TableList relatedTables;
		private bool buildingRelatedTables;
		private ChildTable filteredChildTable;
		private AddNewRecord addNewRecord;
		private IBindingList hookedList;
		private bool sourceDirty = true;
		private int categorizedVersion = -1;
		private bool categorizing;
		internal int displayVersion;
		internal int categorizeCount;
		private int recordRowCount;
		private Hashtable groupExpandState = new Hashtable();
		private Hashtable childTablesByKey = new Hashtable();

		public Table(Engine engine, TableDescriptor tableDescriptor, Table relationParentTable)
		{
			this.engine = engine;
			this.tableDescriptor = tableDescriptor;
			this.relationParentTable = relationParentTable;
			currentRecordManager = new CurrentRecordManager(this);
			selectedRecords = new SelectedRecordsCollection(this);
		}

		public TableDescriptor TableDescriptor { get { return tableDescriptor; } }

		/// <summary>The parent table when this table is the child of a relation.</summary>
		public Table RelationParentTable { get { return relationParentTable; } }

		/// <summary>The top level group: all filtered records of the table, grouped.</summary>
		public ChildTable TopLevelGroup
		{
			get
			{
				EnsureCategorized();
				return topLevelGroup;
			}
		}

		/// <summary>
		/// The display elements of the child table being worked on: FilteredChildTable when the grid set one (a nested
		/// table being rendered), else the top level group.
		/// </summary>
		public RuntimeElementsInTableCollection DisplayElements
		{
			get
			{
				ChildTable ct = filteredChildTable != null && filteredChildTable.ParentTable == this ? filteredChildTable : TopLevelGroup;
				return ct.DisplayElements;
			}
		}

		/// <summary>All records, in source list order.</summary>
		public RecordList Records
		{
			get
			{
				EnsureCategorized();
				return records;
			}
		}

		/// <summary>The records meeting the record filters, in display (sorted, grouped) order.</summary>
		public RecordList FilteredRecords
		{
			get
			{
				EnsureCategorized();
				return filteredRecords;
			}
		}

		public CurrentRecordManager CurrentRecordManager { get { return currentRecordManager; } }

		public Record CurrentRecord { get { return currentRecordManager.CurrentRecord; } }

		public Element CurrentElement
		{
			get { return currentRecordManager.CurrentElement; }
			set { currentRecordManager.MoveTo(value); }
		}

		public SelectedRecordsCollection SelectedRecords { get { return selectedRecords; } }

		/// <summary>The child tables of the table's relations, by relation name.</summary>
		public TableList RelatedTables
		{
			get
			{
				if (buildingRelatedTables)
					return relatedTables ?? new TableList();
				if (relatedTables == null || !SameRelations())
				{
					buildingRelatedTables = true;
					try
					{
						TableList list = new TableList();
						foreach (RelationDescriptor rd in tableDescriptor.Relations)
							if (rd.ChildTableDescriptor != null)
							{
								rd.ChildTableDescriptor.engine = engine;
								list.Add(engine.CreateTable(rd.ChildTableDescriptor, this));
							}
						relatedTables = list;
					}
					finally
					{
						buildingRelatedTables = false;
					}
				}
				return relatedTables;
			}
		}

		private bool SameRelations()
		{
			RelationDescriptorCollection rels = tableDescriptor.Relations;
			if (rels.Count != relatedTables.Count)
				return false;
			for (int i = 0; i < rels.Count; i++)
				if (relatedTables[i].TableDescriptor != rels[i].ChildTableDescriptor)
					return false;
			return true;
		}

		/// <summary>The nested child table the grid is currently working on (set by the grid while rendering it).</summary>
		public ChildTable FilteredChildTable
		{
			get { return filteredChildTable; }
			set { filteredChildTable = value; }
		}

		/// <summary>The engine always groups itself (no result handed in from outside).</summary>
		public object PassThroughGroupingResult { get { return null; } }

		/// <summary>The list the table reads its records from.</summary>
		public IList SourceList { get { return engine.GetListForTable(this); } }

		// Visibility of sections; the grid's table overrides these to follow its options.

		public virtual bool ShowGroupCaption(Group group)
		{
			return true;
		}

		public virtual bool ShowColumnHeaders(Group group)
		{
			return group is ChildTable;
		}

		public virtual bool ShowFilterBar(Group group)
		{
			return false;
		}

		public virtual bool ShowAddNewRecord(Group group)
		{
			return false;
		}

		public virtual bool ShowSummaries(Group group)
		{
			return tableDescriptor.SummaryRows.Count > 0;
		}

		/// <summary>True when a record is shown: it meets every record filter (the grid may let page code decide).</summary>
		public virtual bool RecordMeetsFilterCriteria(Record record)
		{
			return tableDescriptor.RecordFilters.CompareRecord(record);
		}

		/// <summary>Number of column header rows of a child table (e.g. stacked header rows + the header row).</summary>
		public virtual int GetColumnHeaderRowCount(Group group)
		{
			return 1;
		}

		/// <summary>Number of rows a record, and the filter bar, are shown in (e.g. a record laid out over several rows).</summary>
		public virtual int GetRecordRowCount()
		{
			return 1;
		}

		/// <summary>Expand state of a sub-group the first time it appears.</summary>
		public virtual bool IsGroupExpandedInitially(Group group)
		{
			return false;
		}

		// Navigation and editing

		public void BeginEdit()
		{
			currentRecordManager.BeginEdit();
		}

		public bool EndEdit()
		{
			return currentRecordManager.EndEdit();
		}

		public void CancelEdit()
		{
			currentRecordManager.CancelEdit();
		}

		public void MoveFirst()
		{
			if (FilteredRecords.Count > 0)
				CurrentElement = filteredRecords[0];
		}

		public void MoveLast()
		{
			if (FilteredRecords.Count > 0)
				CurrentElement = filteredRecords[filteredRecords.Count - 1];
		}

		/// <summary>Expands the groups above the element so that it is shown; optionally makes it current.</summary>
		public void ShowRecord(Element element, bool setCurrent)
		{
			if (element == null)
				return;
			for (Group g = element.ParentGroup; g != null; g = g.ParentGroup)
				g.IsExpanded = true;
			if (setCurrent)
				CurrentElement = element;
		}

		/// <summary>Forgets the cached groups and display lists (rebuilt on next use, e.g. after an option change).</summary>
		public void ClearCollectionCaches()
		{
			categorizedVersion = -1;
			childTablesByKey.Clear();
			displayVersion++;
		}

		public int GetChildCount()
		{
			return TopLevelGroup.GetChildCount();
		}

		public int GetFilteredRecordCount()
		{
			return TopLevelGroup.GetFilteredRecordCount();
		}

		/// <summary>
		/// A child table with the records whose first relation keys (this table being the child of a relation) equal the
		/// given values; created once per key.
		/// </summary>
		public ChildTable AddChildTableIfNotExists(object[] fieldValues)
		{
			EnsureCategorized();
			string key = string.Join("\u0001", Array.ConvertAll(fieldValues, new Converter<object, string>(Convert.ToString)));
			ChildTable ct = (ChildTable)childTablesByKey[key];
			if (ct == null)
			{
				ct = engine.CreateChildTable(null);
				ct.ParentTable = this;
				ArrayList items = new ArrayList();
				RelationDescriptor rd = tableDescriptor.ParentRelation;
				foreach (Record r in records)
				{
					bool ok = true;
					for (int i = 0; rd != null && i < fieldValues.Length && i < rd.RelationKeys.Count; i++)
						if (!FilterEvaluator.Compare(r.GetValue(rd.RelationKeys[i].ChildKeyFieldName), FilterCompareOperator.Equals, fieldValues[i]))
							ok = false;
					if (ok)
						items.Add(r.GetData());
				}
				ct.ownItems = items;
				childTablesByKey[key] = ct;
			}
			EnsureChildTableBuilt(ct);
			return ct;
		}

		// Categorization

		/// <summary>Reads the source list again on next use (the list changed).</summary>
		public void Reset()
		{
			sourceDirty = true;
			categorizedVersion = -1;
			childTablesByKey.Clear();
			if (relatedTables != null)
				foreach (Table t in relatedTables)
					t.Reset();
		}

		internal void OnTableDescriptorChanged()
		{
			categorizedVersion = -1;
			childTablesByKey.Clear();
		}

		/// <summary>Categorizes (filter, sort, group) when the source list, the descriptor or the rows per record changed.</summary>
		internal void EnsureCategorized()
		{
			if (categorizing)
				return;
			if (!sourceDirty && categorizedVersion == tableDescriptor.Version && topLevelGroup != null && recordRowCount == GetRecordRowCount())
				return;
			categorizing = true;
			try
			{
				Categorize();
			}
			finally
			{
				categorizing = false;
			}
		}

		private void Categorize()
		{
			engine.RaiseCategorizingRecords(new TableEventArgs(this));
			if (sourceDirty)
				LoadRecords();
			if (topLevelGroup == null)
			{
				topLevelGroup = engine.CreateChildTable(null);
				topLevelGroup.ParentTable = this;
			}
			ArrayList list = new ArrayList();
			foreach (Record r in records)
				list.Add(r);
			engine.RaiseSortingItemsInGroup(new GroupEventArgs(topLevelGroup));
			ArrayList filtered = FilterAndSort(list);
			filteredRecords.Clear();
			foreach (Record r in filtered)
				filteredRecords.Add(r);
			BuildGroup(topLevelGroup, filtered, 0, new object[0], true);
			categorizedVersion = tableDescriptor.Version;
			recordRowCount = GetRecordRowCount();
			categorizeCount++;
			displayVersion++;
			currentRecordManager.OnCategorized(records);
			selectedRecords.RemoveMissing(records);
			engine.RaiseSortedItemsInGroup(new GroupEventArgs(topLevelGroup));
			engine.RaiseCategorizedRecords(new TableEventArgs(this));
		}

		private void LoadRecords()
		{
			IList list = engine.GetListForTable(this);
			HookList(list as IBindingList);
			Hashtable previous = new Hashtable(new ReferenceComparer());
			foreach (Record r in records)
				if (r.data != null)
					previous[ItemKey(r.data)] = r;
			records.Clear();
			if (list != null)
			{
				object pendingNew = addNewRecord != null && addNewRecord.IsEditing && addNewRecord.data != null ? ItemKey(addNewRecord.data) : null;
				for (int i = 0; i < list.Count; i++)
				{
					object item = list[i];
					if (pendingNew != null && item != null && ItemKey(item) == pendingNew)
						continue;
					Record r = item != null ? (Record)previous[ItemKey(item)] : null;
					if (r == null)
						r = engine.CreateRecord(this);
					r.data = item;
					r.sourceIndex = i;
					r.ResetValues();
					records.Add(r);
				}
			}
			sourceDirty = false;
		}

		private static object ItemKey(object item)
		{
			DataRowView drv = item as DataRowView;
			return drv != null ? (object)drv.Row : item;
		}

		private void HookList(IBindingList list)
		{
			if (list == hookedList)
				return;
			if (hookedListener != null)
				hookedListener.Detach();
			hookedListener = null;
			hookedList = list;
			if (hookedList != null && hookedList.SupportsChangeNotification)
				hookedListener = new ListChangedListener(this, hookedList);
		}

		private ListChangedListener hookedListener;

		/// <summary>
		/// Listens to a source list for a table without keeping the table alive (lists such as a DataTable's view
		/// often live longer than the page's grid and engine).
		/// </summary>
		private class ListChangedListener
		{
			private WeakReference table;
			private IBindingList list;

			public ListChangedListener(Table table, IBindingList list)
			{
				this.table = new WeakReference(table);
				this.list = list;
				list.ListChanged += new ListChangedEventHandler(OnListChanged);
			}

			public void Detach()
			{
				list.ListChanged -= new ListChangedEventHandler(OnListChanged);
			}

			private void OnListChanged(object sender, ListChangedEventArgs e)
			{
				Table t = (Table)table.Target;
				if (t == null)
					Detach();
				else
					t.SourceList_ListChanged(sender, e);
			}
		}

		private void SourceList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
				engine.DiscoverFields(tableDescriptor);
			TableListChangedEventArgs args = new TableListChangedEventArgs(this, e);
			engine.RaiseSourceListListChanged(args);
			sourceDirty = true;
			categorizedVersion = -1;
			childTablesByKey.Clear();
			engine.RaiseSourceListListChangedCompleted(args);
		}

		/// <summary>Keeps the records meeting the record filters and sorts them by grouped, then sorted columns.</summary>
		private ArrayList FilterAndSort(ArrayList list)
		{
			ArrayList result = new ArrayList();
			Exception error = null;
			foreach (Record r in list)
			{
				bool ok;
				try
				{
					ok = RecordMeetsFilterCriteria(r);
				}
				catch (Exception ex)
				{
					ok = false;
					error = ex;
				}
				if (ok)
					result.Add(r);
			}
			if (error != null)
				engine.RaiseExceptionRaised(new ExceptionRaisedEventArgs(this, tableDescriptor.RecordFilters, error));
			ArrayList keys = new ArrayList();
			foreach (SortColumnDescriptor scd in tableDescriptor.GroupedColumns)
				keys.Add(scd);
			foreach (SortColumnDescriptor scd in tableDescriptor.SortedColumns)
				if (tableDescriptor.GroupedColumns.IndexOf(scd.Name) == -1)
					keys.Add(scd);
			if (keys.Count > 0)
				result.Sort(new RecordComparer(keys));
			return result;
		}

		/// <summary>Fills a group: its sections, and its sub-groups (next grouped column) or its records.</summary>
		private void BuildGroup(Group g, ArrayList recs, int level, object[] keys, bool isTop)
		{
			g.sections.Clear();
			g.groupLevel = level;
			g.categoryKeys = keys;
			g.InvalidateSummaries();
			g.filteredRecords.Clear();
			foreach (Record r in recs)
				g.filteredRecords.Add(r);

			g.caption = engine.CreateCaptionSection(g);
			g.caption.rows.Clear();
			g.caption.rows.Add(engine.CreateCaptionRow(g.caption));
			g.sections.Add(g.caption);
			g.columnHeader = null;
			g.filterBar = null;
			g.addNewRecordSection = null;
			if (g is ChildTable)
			{
				g.columnHeader = engine.CreateColumnHeaderSection(g);
				g.columnHeader.rows.Clear();
				int headerRows = Math.Max(1, GetColumnHeaderRowCount(g));
				for (int i = 0; i < headerRows; i++)
					g.columnHeader.rows.Add(engine.CreateColumnHeaderRow(g.columnHeader));
				g.sections.Add(g.columnHeader);
				g.filterBar = engine.CreateFilterBarSection(g);
				g.filterBar.rows.Clear();
				for (int i = 0; i < GetRecordRowCount(); i++)
					g.filterBar.rows.Add(engine.CreateFilterBarRow(g.filterBar));
				g.sections.Add(g.filterBar);
				if (isTop)
				{
					g.addNewRecordSection = engine.CreateAddNewRecordSection(g);
					if (addNewRecord == null)
						addNewRecord = (AddNewRecord)engine.CreateAddNewRecord(this);
					addNewRecord.SetParentElement(g.addNewRecordSection);
					g.addNewRecordSection.records.Clear();
					g.addNewRecordSection.records.Add(addNewRecord);
					g.sections.Add(g.addNewRecordSection);
				}
			}

			g.recordsDetails = null;
			g.groupsDetails = null;
			SortColumnDescriptorCollection grouped = tableDescriptor.GroupedColumns;
			if (level < grouped.Count)
			{
				g.groupsDetails = new GroupsDetails(g);
				g.sections.Add(g.groupsDetails);
				string field = grouped[level].Name;
				int start = 0;
				while (start < recs.Count)
				{
					object category = ((Record)recs[start]).GetValue(field);
					int end = start + 1;
					while (end < recs.Count && RecordComparer.CompareValues(((Record)recs[end]).GetValue(field), category) == 0)
						end++;
					Group sub = engine.CreateGroup(g.groupsDetails);
					sub.category = category;
					object[] subKeys = new object[keys.Length + 1];
					keys.CopyTo(subKeys, 0);
					subKeys[keys.Length] = category;
					string path = PathOf(subKeys);
					bool isNew = !groupExpandState.ContainsKey(path);
					BuildGroup(sub, recs.GetRange(start, end - start), level + 1, subKeys, false);
					sub.isExpanded = isNew ? IsGroupExpandedInitially(sub) : (bool)groupExpandState[path];
					g.groupsDetails.groups.Add(sub);
					if (isNew)
					{
						groupExpandState[path] = sub.isExpanded;
						engine.RaiseGroupAdded(new GroupEventArgs(sub));
					}
					start = end;
				}
			}
			else
			{
				g.recordsDetails = engine.CreateRecordsDetails(g);
				g.recordsDetails.records.Clear();
				foreach (Record r in recs)
				{
					r.SetParentElement(g.recordsDetails);
					g.recordsDetails.records.Add(r);
				}
				g.sections.Add(g.recordsDetails);
			}

			g.summarySection = null;
			if (tableDescriptor.SummaryRows.Count > 0)
			{
				g.summarySection = engine.CreateSummarySection(g);
				g.summarySection.rows.Clear();
				foreach (SummaryRowDescriptor srd in tableDescriptor.SummaryRows)
					if (srd.Visible)
						g.summarySection.rows.Add(engine.CreateSummaryRow(g.summarySection, srd));
				g.sections.Add(g.summarySection);
			}
		}

		private static string PathOf(object[] keys)
		{
			string[] parts = new string[keys.Length];
			for (int i = 0; i < keys.Length; i++)
				parts[i] = keys[i] == null || keys[i] is DBNull ? "\u0002" : Convert.ToString(keys[i], System.Globalization.CultureInfo.InvariantCulture);
			return string.Join("\u0001", parts);
		}

		internal void OnExpandStateChanged(Element element)
		{
			Group g = element as Group;
			if (g != null && !(g is ChildTable))
				groupExpandState[PathOf(g.CategoryKeys)] = g.isExpanded;
			displayVersion++;
		}

		/// <summary>A record's values changed (edit ended): sort, filter and groups are computed again on next use.</summary>
		internal void OnRecordChanged(Record record)
		{
			categorizedVersion = -1;
			childTablesByKey.Clear();
		}

		// Nested child tables

		/// <summary>Creates the child table below a parent record of the relation whose child this table is.</summary>
		internal ChildTable CreateNestedChildTable(NestedTable nt, Record parentRecord)
		{
			ChildTable ct = engine.CreateChildTable(nt);
			ct.ParentTable = this;
			EnsureCategorized();
			ArrayList items = new ArrayList();
			RelationDescriptor rd = nt.RelationDescriptor;
			foreach (Record r in records)
			{
				bool ok = rd.RelationKeys.Count > 0;
				foreach (RelationKey key in rd.RelationKeys)
					if (!FilterEvaluator.Compare(r.GetValue(key.ChildKeyFieldName), FilterCompareOperator.Equals, parentRecord.GetValue(key.ParentKeyFieldName)))
					{
						ok = false;
						break;
					}
				if (ok)
					items.Add(r.GetData());
			}
			ct.ownItems = items;
			EnsureChildTableBuilt(ct);
			return ct;
		}

		/// <summary>(Re)builds a child table that holds its own items (nested table or keyed child table).</summary>
		internal void EnsureChildTableBuilt(ChildTable ct)
		{
			EnsureCategorized();
			if (ct.ownItems == null || ct.builtVersion == categorizeCount)
				return;
			if (ct.ownRecords == null)
				ct.ownRecords = new Hashtable(new ReferenceComparer());
			ArrayList recs = new ArrayList();
			Hashtable sourceIndexes = null;
			foreach (object item in ct.ownItems)
			{
				Record r = (Record)ct.ownRecords[item];
				if (r == null)
				{
					if (sourceIndexes == null)
					{
						sourceIndexes = new Hashtable(new ReferenceComparer());
						foreach (Record tr in records)
							if (tr.data != null)
								sourceIndexes[tr.data] = tr.sourceIndex;
					}
					r = engine.CreateRecord(this);
					r.data = item;
					object index = sourceIndexes[item];
					r.sourceIndex = index != null ? (int)index : records.Count;
					ct.ownRecords[item] = r;
				}
				recs.Add(r);
			}
			BuildGroup(ct, FilterAndSort(recs), 0, new object[0], false);
			ct.builtVersion = categorizeCount;
			displayVersion++;
		}

		// Add, delete

		/// <summary>
		/// Creates a new item for the add-new record, kept apart from the list until CommitNewItem adds it (a list kept
		/// across requests must not hold a pending item): a new row of a view of its own over the DataView's table, else a
		/// new instance of the item type.
		/// </summary>
		internal object CreateNewItem()
		{
			IList list = engine.GetListForTable(this);
			if (list is DataView)
			{
				DataView apart = new DataView(((DataView)list).Table);
				apart.AllowNew = ((DataView)list).AllowNew;
				return apart.AddNew();
			}
			Type itemType = Engine.GetItemType(list);
			if (itemType == null || itemType == typeof(object) || itemType.GetConstructor(Type.EmptyTypes) == null)
				throw new Syncfusion.Grouping.Exceptions.GroupingException("Cannot create a new item for the list of table '" + tableDescriptor.Name + "'.");
			return Activator.CreateInstance(itemType);
		}

		/// <summary>Adds the new item to the list: the update helper's AddRecord, then commit (DataRowView.EndEdit / IList.Add).</summary>
		internal void CommitNewItem(object item)
		{
			IList list = engine.GetListForTable(this);
			RecordChangedEventArgs args = new RecordChangedEventArgs(ListChangedType.ItemAdded, null);
			engine.RaiseSourceListRecordChanging(args);
			IRecordUpdateHelper helper = currentRecordManager.UpdateHelper;
			if (helper != null && helper.CanSaveRecord(item))
				helper.AddRecord(item, this);
			DataRowView drv = item as DataRowView;
			if (drv != null)
			{
				if (drv.IsNew)
					drv.EndEdit();
			}
			else if (list != null && !list.Contains(item))
				list.Add(item);
			if (addNewRecord != null && addNewRecord.data == item)
			{
				addNewRecord.isEditing = false;
				addNewRecord.data = null;
			}
			Reset();
			EnsureCategorized();
			Record added = null;
			foreach (Record r in records)
				if (r.data == item || (drv != null && r.data is DataRowView && ((DataRowView)r.data).Row == drv.Row))
					added = r;
			engine.RaiseSourceListRecordChanged(new RecordChangedEventArgs(ListChangedType.ItemAdded, added));
		}

		internal void DiscardNewItem(object item)
		{
			DataRowView drv = item as DataRowView;
			if (drv != null)
			{
				if (drv.IsNew)
					drv.CancelEdit();
			}
		}

		/// <summary>Deletes a record: RecordDeleting (cancelable), the update helper (false keeps it), removal from the list, RecordDeleted.</summary>
		internal void DeleteRecord(Record record)
		{
			RecordEventArgs e = new RecordEventArgs(record);
			engine.RaiseRecordDeleting(e);
			if (e.Cancel)
				return;
			if (record.IsEditing)
				record.CancelEdit();
			object item = record.GetData();
			IRecordUpdateHelper helper = currentRecordManager.UpdateHelper;
			if (helper != null && helper.CanSaveRecord(item) && !helper.DeleteRecord(item, this))
				return;
			RecordChangedEventArgs changed = new RecordChangedEventArgs(ListChangedType.ItemDeleted, record);
			engine.RaiseSourceListRecordChanging(changed);
			DataRowView drv = item as DataRowView;
			if (drv != null)
			{
				if (drv.Row.RowState != DataRowState.Detached && drv.Row.RowState != DataRowState.Deleted)
					drv.Delete();
			}
			else
			{
				IList list = engine.GetListForTable(this);
				if (list == null || list.IsReadOnly || list.IsFixedSize)
					throw new Syncfusion.Grouping.Exceptions.GroupingException("The list of table '" + tableDescriptor.Name + "' does not allow removing items.");
				list.Remove(item);
			}
			selectedRecords.Remove(record);
			if (currentRecordManager.CurrentRecord == record)
				currentRecordManager.SetCurrentSilently(null);
			Reset();
			engine.RaiseSourceListRecordChanged(changed);
			engine.RaiseRecordDeleted(new RecordEventArgs(record));
		}

		/// <summary>Compares by reference (items with their own Equals must not merge).</summary>
		internal class ReferenceComparer : IEqualityComparer
		{
			public new bool Equals(object x, object y)
			{
				return object.ReferenceEquals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}

		/// <summary>Orders records by a list of sort keys; equal records keep source order.</summary>
		internal class RecordComparer : IComparer
		{
			private ArrayList keys;

			public RecordComparer(ArrayList keys)
			{
				this.keys = keys;
			}

			public int Compare(object x, object y)
			{
				Record a = (Record)x;
				Record b = (Record)y;
				foreach (SortColumnDescriptor key in keys)
				{
					int c = CompareValues(a.GetValue(key.Name), b.GetValue(key.Name));
					if (c != 0)
						return key.SortDirection == ListSortDirection.Descending ? -c : c;
				}
				return a.sourceIndex.CompareTo(b.sourceIndex);
			}

			/// <summary>Null/DBNull first; values of one type by their IComparable; otherwise by text.</summary>
			public static int CompareValues(object a, object b)
			{
				bool an = a == null || a is DBNull;
				bool bn = b == null || b is DBNull;
				if (an || bn)
					return an == bn ? 0 : (an ? -1 : 1);
				if (a.GetType() == b.GetType() && a is IComparable)
					return ((IComparable)a).CompareTo(b);
				return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
			}
		}
	}

	/// <summary>Keeps the current element and the record being edited, and the update helper that saves changes.</summary>
	public class CurrentRecordManager
	{
		private Table table;
		private Element currentElement;
		private Record editingRecord;
		private IRecordUpdateHelper updateHelper;

		internal CurrentRecordManager(Table table)
		{
			this.table = table;
		}

		public Table Table { get { return table; } }

		/// <summary>Writes record changes to an outside store (called on EndEdit, add and delete).</summary>
		public IRecordUpdateHelper UpdateHelper
		{
			get { return updateHelper; }
			set { updateHelper = value; }
		}

		public Element CurrentElement
		{
			get { return currentElement; }
			set { MoveTo(value); }
		}

		public Record CurrentRecord { get { return currentElement != null ? currentElement.ParentRecord : null; } }

		public bool IsEditing { get { return editingRecord != null && editingRecord.IsEditing; } }

		public Record EditingRecord { get { return editingRecord; } }

		/// <summary>
		/// Moves the current element: CurrentRecordContextChange BeginMove (cancelable), ends a pending edit of another
		/// record, then EndMove.
		/// </summary>
		public bool MoveTo(Element element)
		{
			if (element == currentElement)
				return true;
			Engine engine = table.engine;
			CurrentRecordContextChangeEventArgs e = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.BeginMove, table, currentElement, true);
			engine.RaiseCurrentRecordContextChange(e);
			if (e.Cancel)
				return false;
			if (IsEditing && (element == null || element.ParentRecord != editingRecord))
				if (!editingRecord.EndEdit())
					return false;
			currentElement = element;
			engine.RaiseCurrentRecordContextChange(new CurrentRecordContextChangeEventArgs(CurrentRecordAction.EndMove, table, element, false));
			return true;
		}

		/// <summary>
		/// Moves the current record by an offset in display order (FilteredRecords): -1 previous, 1 next; stops at the
		/// first/last record. Without a current record, moves to the first (offset &gt; 0) or last record.
		/// </summary>
		public void Navigate(int offset)
		{
			RecordList list = table.FilteredRecords;
			if (list.Count == 0)
				return;
			int index = CurrentRecord != null ? list.IndexOf(CurrentRecord) : -1;
			int position = index == -1 ? (offset >= 0 ? 0 : list.Count - 1) : index + offset;
			position = Math.Max(0, Math.Min(position, list.Count - 1));
			MoveTo(list[position]);
		}

		public void DeleteCurrentRecord()
		{
			Record r = CurrentRecord;
			if (r != null)
				r.Delete();
		}

		public void BeginEdit()
		{
			Record r = CurrentRecord;
			if (r != null)
				r.BeginEdit();
		}

		public bool EndEdit()
		{
			if (editingRecord != null)
				return editingRecord.EndEdit();
			return true;
		}

		public void CancelEdit()
		{
			if (editingRecord != null)
				editingRecord.CancelEdit();
		}

		internal void OnBeginEdit(Record record)
		{
			if (editingRecord != null && editingRecord != record && editingRecord.IsEditing)
				editingRecord.EndEdit();
			editingRecord = record;
			if (currentElement == null || currentElement.ParentRecord != record)
				currentElement = record;
		}

		internal void OnEndEdit(Record record)
		{
			if (editingRecord == record)
				editingRecord = null;
		}

		internal void SetCurrentSilently(Element element)
		{
			currentElement = element;
		}

		/// <summary>After the records were read again: forgets a current record that is gone.</summary>
		internal void OnCategorized(RecordList records)
		{
			Record r = CurrentRecord;
			ChildTable owner = r != null ? r.ParentChildTable : null;
			if (r != null && !(r is AddNewRecord) && !records.Contains(r) && (owner == null || owner.ownItems == null))
			{
				currentElement = null;
				editingRecord = null;
				table.engine.RaiseCurrentRecordManagerReset(new TableEventArgs(table));
			}
		}
	}
}
