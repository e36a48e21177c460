// Stand-in for the grouping engine's element tree (Syncfusion.Grouping): Element, Section and its kinds (caption,
// column header, filter bar, add-new-record, records details, summary sections), RowElement and its kinds
// (CaptionRow, ColumnHeaderRow, FilterBarRow, SummaryRow), RecordRowsPart and RecordRow, NestedTable, and the lists the tree
// and the display use (ElementList, RuntimeElementsInTableCollection, RecordList, GroupList, ...).
// Table -> TopLevelGroup (ChildTable : Group) -> Sections -> rows / RecordsDetails -> Records or Groups.
using System;
using System.Collections;

namespace Syncfusion.Grouping
{
	/// <summary>A node of a table's element tree. Display elements are the visible rows of that tree.</summary>
	public class Element : IDisposable
	{
		private Element parentElement;
		private Table parentTable;
		private bool disposed;

		protected Element()
		{
		}

		protected Element(Element parent)
		{
			this.parentElement = parent;
		}

		protected Element(Table parentTable)
		{
			this.parentTable = parentTable;
		}

		/// <summary>The element this one belongs to (section of a group, group of a section, ...).</summary>
		public Element ParentElement { get { return parentElement; } }

		internal void SetParentElement(Element parent)
		{
			parentElement = parent;
		}

		public virtual DisplayElementKind Kind { get { return DisplayElementKind.None; } }

		/// <summary>The table the element belongs to (null for a Table itself).</summary>
		public Table ParentTable
		{
			get
			{
				if (parentTable != null)
					return parentTable;
				return parentElement != null ? parentElement.ParentTable : null;
			}
			set { parentTable = value; }
		}

		private Table OwnTable { get { return this as Table ?? ParentTable; } }

		public Engine Engine
		{
			get
			{
				Table t = OwnTable;
				return t != null ? t.engine : null;
			}
		}

		/// <summary>The engine's main table.</summary>
		public Table EngineTable
		{
			get
			{
				Engine e = Engine;
				return e != null ? e.Table : null;
			}
		}

		public TableDescriptor ParentTableDescriptor
		{
			get
			{
				Table t = OwnTable;
				return t != null ? t.TableDescriptor : null;
			}
		}

		/// <summary>The group that contains this element (for a group: its parent group).</summary>
		public Group ParentGroup
		{
			get
			{
				for (Element e = parentElement; e != null; e = e.parentElement)
					if (e is Group)
						return (Group)e;
				return null;
			}
		}

		/// <summary>The record this element is (or belongs to); null for elements of a child table that are not inside a
		/// record of that child table (a nested table's caption does not belong to the outer record).</summary>
		public Record ParentRecord
		{
			get
			{
				for (Element e = this; e != null; e = e.parentElement)
				{
					if (e is Record)
						return (Record)e;
					if (e is ChildTable)
						return null;
				}
				return null;
			}
		}

		/// <summary>The section that contains this element.</summary>
		public Section ParentSection
		{
			get
			{
				for (Element e = parentElement; e != null; e = e.parentElement)
					if (e is Section)
						return (Section)e;
				return null;
			}
		}

		/// <summary>The child table (top level group of a table or of a nested table) that contains this element.</summary>
		public ChildTable ParentChildTable
		{
			get
			{
				for (Element e = parentElement; e != null; e = e.parentElement)
					if (e is ChildTable)
						return (ChildTable)e;
				return null;
			}
		}

		/// <summary>Caption rows of a caption section (empty for other elements).</summary>
		public virtual ElementList CaptionRows { get { return ElementList.Empty; } }

		/// <summary>Rows of a record rows part (empty for other elements).</summary>
		public virtual ElementList RecordRows { get { return ElementList.Empty; } }

		/// <summary>Rows of a row elements section (empty for other elements).</summary>
		public virtual ElementList RowElements { get { return ElementList.Empty; } }

		public bool IsCaption()
		{
			return Kind == DisplayElementKind.Caption;
		}

		/// <summary>True for a record and for one of the rows a record is shown in.</summary>
		public bool IsRecord()
		{
			return this is Record || this is RecordRow;
		}

		/// <summary>The list item of the record this element belongs to (null when there is none).</summary>
		public virtual object GetData()
		{
			Record r = ParentRecord;
			return r != null ? r.GetData() : null;
		}

		public bool IsDisposed { get { return disposed; } }

		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;
				Dispose(true);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public override string ToString()
		{
			return GetType().Name + " " + Kind;
		}
	}

	/// <summary>A list of elements.</summary>
	public class ElementList : IEnumerable
	{
		internal static readonly ElementList Empty = new ElementList();
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public Element this[int index] { get { return (Element)list[index]; } }

		public int IndexOf(Element element)
		{
			return list.IndexOf(element);
		}

		public bool Contains(Element element)
		{
			return list.Contains(element);
		}

		internal void Add(Element element)
		{
			list.Add(element);
		}

		internal void Clear()
		{
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The display elements of a child table: its visible rows in display order.</summary>
	public class RuntimeElementsInTableCollection : ElementList
	{
	}

	/// <summary>Enumerates a collection of row elements (or any list).</summary>
	public class RowElementCollectionEnumerator : IEnumerator
	{
		private IEnumerable collection;
		private IEnumerator inner;

		public RowElementCollectionEnumerator(IEnumerable collection)
		{
			this.collection = collection;
			this.inner = collection.GetEnumerator();
		}

		public object Current { get { return inner.Current; } }

		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		public void Reset()
		{
			inner = collection.GetEnumerator();
		}
	}

	/// <summary>A part of a group: caption, column header, filter bar, add-new record, details or summary.</summary>
	public class Section : Element
	{
		protected Section(Group parent) : base(parent)
		{
		}
	}

	/// <summary>A section that holds rows.</summary>
	public class RowElementsSection : Section
	{
		internal ElementList rows = new ElementList();

		public RowElementsSection(Group parent) : base(parent)
		{
		}

		public override ElementList RowElements { get { return rows; } }
	}

	/// <summary>The caption of a group (for the top level group: the table caption).</summary>
	public class CaptionSection : RowElementsSection
	{
		public CaptionSection(Group parent) : base(parent)
		{
		}

		public override ElementList CaptionRows { get { return rows; } }
	}

	/// <summary>The column headers of a table.</summary>
	public class ColumnHeaderSection : RowElementsSection
	{
		public ColumnHeaderSection(Group parent) : base(parent)
		{
		}
	}

	/// <summary>The filter bar of a table.</summary>
	public class FilterBarSection : RowElementsSection
	{
		public FilterBarSection(Group parent) : base(parent)
		{
		}
	}

	/// <summary>The summary rows of a group (one per SummaryRowDescriptor).</summary>
	public class SummarySection : RowElementsSection
	{
		public SummarySection(Group parent) : base(parent)
		{
		}
	}

	/// <summary>The section holding a group's add-new record (Records[0]).</summary>
	public class AddNewRecordSection : Section
	{
		internal RecordList records = new RecordList();

		public AddNewRecordSection(Group parent) : base(parent)
		{
		}

		public RecordList Records { get { return records; } }
	}

	/// <summary>The records of a group that has no sub-groups.</summary>
	public class RecordsDetails : Section
	{
		internal RecordList records = new RecordList();

		public RecordsDetails(Group parent) : base(parent)
		{
		}

		public RecordList Records { get { return records; } }
	}

	/// <summary>The sub-groups of a group.</summary>
	public class GroupsDetails : Section
	{
		internal GroupList groups = new GroupList();

		public GroupsDetails(Group parent) : base(parent)
		{
		}

		public GroupList Groups { get { return groups; } }
	}

	/// <summary>A row of a section.</summary>
	public class RowElement : Element
	{
		protected RowElement(Section parent) : base(parent)
		{
		}
	}

	/// <summary>The caption row of a group: shows the group's category and record count.</summary>
	public class CaptionRow : RowElement
	{
		public CaptionRow(CaptionSection parent) : base(parent)
		{
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.Caption; } }

		/// <summary>The section holding this caption row.</summary>
		public CaptionSection GetCaptionSection()
		{
			return (CaptionSection)ParentElement;
		}
	}

	/// <summary>The column header row of a table.</summary>
	public class ColumnHeaderRow : RowElement
	{
		public ColumnHeaderRow(ColumnHeaderSection parent) : base(parent)
		{
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.ColumnHeader; } }
	}

	/// <summary>The filter bar row of a table.</summary>
	public class FilterBarRow : RowElement
	{
		public FilterBarRow(FilterBarSection parent) : base(parent)
		{
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.FilterBar; } }
	}

	/// <summary>A summary row of a group; its values come from GetSummaries of the parent group.</summary>
	public class SummaryRow : RowElement
	{
		private SummaryRowDescriptor summaryRowDescriptor;

		public SummaryRow(SummarySection parent, SummaryRowDescriptor summaryRowDescriptor) : base(parent)
		{
			this.summaryRowDescriptor = summaryRowDescriptor;
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.Summary; } }

		public SummaryRowDescriptor SummaryRowDescriptor { get { return summaryRowDescriptor; } }

		/// <summary>The computed summary of one of the row's columns over the parent group.</summary>
		public Syncfusion.Collections.BinaryTree.ITreeTableSummary GetSummary(SummaryColumnDescriptor column)
		{
			SummaryDescriptor sd = column.SummaryDescriptor;
			Group g = ParentGroup;
			if (sd == null || g == null)
				return null;
			return g.GetSummary(sd);
		}
	}

	/// <summary>Holds the rows a record is shown in when the table shows a record in several rows
	/// (Table.GetRecordRowCount); with one row the record itself is the display element and the part holds none.</summary>
	public class RecordRowsPart : Element
	{
		internal ElementList rows = new ElementList();

		public RecordRowsPart(Record parent) : base(parent)
		{
		}

		public override ElementList RecordRows { get { return rows; } }
	}

	/// <summary>One of the rows of a record shown in several rows; it is of the record's kind.</summary>
	public class RecordRow : Element
	{
		public RecordRow(RecordRowsPart parent) : base(parent)
		{
		}

		public override DisplayElementKind Kind { get { return ParentRecord.Kind; } }
	}

	/// <summary>A related child table below a record (one per relation of the parent table).</summary>
	public class NestedTable : Element
	{
		private RelationDescriptor relation;
		internal ChildTable childTable;

		public NestedTable(Record parent, RelationDescriptor relation) : base(parent)
		{
			this.relation = relation;
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.NestedTable; } }

		public RelationDescriptor RelationDescriptor { get { return relation; } }

		/// <summary>The child table with the related records of the parent record.</summary>
		public ChildTable ChildTable
		{
			get
			{
				if (childTable == null)
				{
					Record parent = ParentRecord;
					Table related = parent.ParentTable.RelatedTables[relation.Name];
					if (related != null)
						childTable = related.CreateNestedChildTable(this, parent);
				}
				return childTable;
			}
		}

		/// <summary>Shows or hides the nested table (expands the parent record).</summary>
		public bool IsExpanded
		{
			get { return ParentRecord.IsExpanded; }
			set { ParentRecord.IsExpanded = value; }
		}
	}

	/// <summary>A list of records.</summary>
	public class RecordList : IEnumerable
	{
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public Record this[int index] { get { return (Record)list[index]; } }

		public int IndexOf(Record record)
		{
			return list.IndexOf(record);
		}

		public bool Contains(Record record)
		{
			return list.Contains(record);
		}

		internal void Add(Record r)
		{
			list.Add(r);
		}

		internal void Clear()
		{
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>A list of groups.</summary>
	public class GroupList : IEnumerable
	{
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }

		/// <summary>The group at an index, or null outside the list (a filter can leave a table with no groups and no
		/// records; the grid then asks for Groups[0], web.cs:619).</summary>
		public Group this[int index] { get { return index >= 0 && index < list.Count ? (Group)list[index] : null; } }

		public int IndexOf(Group group)
		{
			return list.IndexOf(group);
		}

		internal void Add(Group g)
		{
			list.Add(g);
		}

		internal void Clear()
		{
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The sections of a group, in display order.</summary>
	public class SectionList : IEnumerable
	{
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public Section this[int index] { get { return (Section)list[index]; } }

		internal void Add(Section s)
		{
			list.Add(s);
		}

		internal void Clear()
		{
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The nested tables of a record.</summary>
	public class NestedTableList : IEnumerable
	{
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public NestedTable this[int index] { get { return (NestedTable)list[index]; } }

		public int IndexOf(NestedTable nestedTable)
		{
			return list.IndexOf(nestedTable);
		}

		internal void Add(NestedTable nt)
		{
			list.Add(nt);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The tables related to a table (one per relation), by relation name.</summary>
	public class TableList : IEnumerable
	{
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public Table this[int index] { get { return (Table)list[index]; } }

		public Table this[string name]
		{
			get
			{
				foreach (Table t in list)
					if (t.TableDescriptor.ParentRelation != null && t.TableDescriptor.ParentRelation.Name == name)
						return t;
				return null;
			}
		}

		internal void Add(Table t)
		{
			list.Add(t);
		}

		internal void Clear()
		{
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>An entry of a table's SelectedRecords.</summary>
	public class SelectedRecord
	{
		private Record record;

		public SelectedRecord(Record record)
		{
			this.record = record;
		}

		public Record Record { get { return record; } }
	}

	/// <summary>The selected records of a table. Changes raise SelectedRecordsChanging/Changed.</summary>
	public class SelectedRecordsCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private Table table;

		internal SelectedRecordsCollection(Table table)
		{
			this.table = table;
		}

		public int Count { get { return list.Count; } }
		public SelectedRecord this[int index] { get { return (SelectedRecord)list[index]; } }

		public bool Contains(Record record)
		{
			return IndexOf(record) != -1;
		}

		public int IndexOf(Record record)
		{
			for (int i = 0; i < list.Count; i++)
				if (((SelectedRecord)list[i]).Record == record)
					return i;
			return -1;
		}

		public void Add(Record record)
		{
			if (Contains(record))
				return;
			SelectedRecord sr = new SelectedRecord(record);
			SelectedRecordsChangedEventArgs e = new SelectedRecordsChangedEventArgs(table, System.ComponentModel.ListChangedType.ItemAdded, sr);
			table.engine.RaiseSelectedRecordsChanging(e);
			list.Add(sr);
			table.engine.RaiseSelectedRecordsChanged(e);
		}

		public void Remove(Record record)
		{
			int i = IndexOf(record);
			if (i == -1)
				return;
			SelectedRecordsChangedEventArgs e = new SelectedRecordsChangedEventArgs(table, System.ComponentModel.ListChangedType.ItemDeleted, (SelectedRecord)list[i]);
			table.engine.RaiseSelectedRecordsChanging(e);
			list.RemoveAt(i);
			table.engine.RaiseSelectedRecordsChanged(e);
		}

		public void Clear()
		{
			if (list.Count == 0)
				return;
			SelectedRecordsChangedEventArgs e = new SelectedRecordsChangedEventArgs(table, System.ComponentModel.ListChangedType.Reset, null);
			table.engine.RaiseSelectedRecordsChanging(e);
			list.Clear();
			table.engine.RaiseSelectedRecordsChanged(e);
		}

		/// <summary>Drops entries whose records are no longer in the table (after a reset of the source list).</summary>
		internal void RemoveMissing(RecordList records)
		{
			for (int i = list.Count - 1; i >= 0; i--)
				if (!records.Contains(((SelectedRecord)list[i]).Record))
					list.RemoveAt(i);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
