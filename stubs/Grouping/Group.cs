// Stand-in for the grouping engine's Group and ChildTable (Syncfusion.Grouping): a group holds the records that share
// the values of a grouped column (or, for the top level ChildTable, all filtered records of a table), its
// sections (caption, column header, filter bar, add-new record, details, summaries), sub-groups, expand state,
// counts and summaries. A ChildTable also keeps the flat list of display elements.
using System;
using System.Collections;
using Syncfusion.Collections.BinaryTree;

namespace Syncfusion.Grouping
{
	/// <summary>A group of records. Groups are created by the table's categorization (Engine.CreateGroup).</summary>
	public class Group : Element
	{
		internal object category;
		internal object[] categoryKeys = new object[0];
		internal int groupLevel;
		internal bool isExpanded;
		internal SectionList sections = new SectionList();
		internal CaptionSection caption;
		internal ColumnHeaderSection columnHeader;
		internal FilterBarSection filterBar;
		internal AddNewRecordSection addNewRecordSection;
		internal RecordsDetails recordsDetails;
		internal GroupsDetails groupsDetails;
		internal SummarySection summarySection;
		internal RecordList filteredRecords = new RecordList();
		private Hashtable summaries;
		private int summariesVersion = -1;

		public Group(Element parent) : base(parent)
		{
		}

		/// <summary>The value of the grouped column shared by the group's records (null for the top level group).</summary>
		public object Category { get { return category; } }

		/// <summary>The category values from the top level down to this group.</summary>
		public object[] CategoryKeys { get { return categoryKeys; } }

		public virtual string Name { get { return category == null || category is DBNull ? string.Empty : category.ToString(); } }

		/// <summary>0 for the top level group, 1 for its sub-groups, and so on.</summary>
		public int GroupLevel { get { return groupLevel; } }

		/// <summary>The caption section (CaptionRows[0] is the caption row).</summary>
		public CaptionSection Caption { get { return caption; } }

		public SectionList Sections { get { return sections; } }

		public GroupList Groups
		{
			get { return groupsDetails != null ? groupsDetails.Groups : EmptyGroups; }
		}

		private static readonly GroupList EmptyGroups = new GroupList();

		/// <summary>The group's own records (empty when the group has sub-groups; they hold the records then).</summary>
		public RecordList Records
		{
			get { return recordsDetails != null ? recordsDetails.Records : EmptyRecords; }
		}

		private static readonly RecordList EmptyRecords = new RecordList();

		/// <summary>The records below this group that meet the record filters, in display order.</summary>
		public RecordList FilteredRecords { get { return filteredRecords; } }

		/// <summary>True when no record of the group meets the record filters.</summary>
		public bool IsEmpty { get { return filteredRecords.Count == 0; } }

		public bool IsTopLevelGroup { get { return this is ChildTable || ParentGroup == null; } }

		/// <summary>A group can be collapsed when its caption is shown.</summary>
		public bool IsCollapsible
		{
			get
			{
				Table t = ParentTable;
				return !IsTopLevelGroup && t != null && t.ShowGroupCaption(this);
			}
		}

		/// <summary>Expand state; the top level group is always expanded. Changes raise GroupExpanding/Expanded or Collapsing/Collapsed.</summary>
		public bool IsExpanded
		{
			get { return isExpanded || !IsCollapsible; }
			set
			{
				if (value == isExpanded)
					return;
				Table t = ParentTable;
				Engine engine = Engine;
				GroupEventArgs e = new GroupEventArgs(this);
				if (engine != null)
				{
					if (value)
						engine.RaiseGroupExpanding(e);
					else
						engine.RaiseGroupCollapsing(e);
					if (e.Cancel)
						return;
				}
				isExpanded = value;
				if (t != null)
					t.OnExpandStateChanged(this);
				if (engine != null)
				{
					if (value)
						engine.RaiseGroupExpanded(new GroupEventArgs(this));
					else
						engine.RaiseGroupCollapsed(new GroupEventArgs(this));
				}
			}
		}

		/// <summary>Expands every group below this one (all levels).</summary>
		public void ExpandAllGroups(bool raiseEvents)
		{
			foreach (Group g in Groups)
			{
				g.IsExpanded = true;
				g.ExpandAllGroups(raiseEvents);
			}
		}

		/// <summary>Collapses every group below this one (all levels).</summary>
		public void CollapseAllGroups(bool raiseEvents)
		{
			foreach (Group g in Groups)
			{
				g.CollapseAllGroups(raiseEvents);
				g.IsExpanded = false;
			}
		}

		/// <summary>Expands every record below this group (shows their nested tables).</summary>
		public void ExpandAllRecords(bool raiseEvents)
		{
			foreach (Record r in FilteredRecords)
				if (r.HasNestedTables)
					r.IsExpanded = true;
		}

		/// <summary>Collapses every record below this group.</summary>
		public void CollapseAllRecords(bool raiseEvents)
		{
			foreach (Record r in FilteredRecords)
				r.IsExpanded = false;
		}

		/// <summary>Number of sub-groups, or of records when the group has no sub-groups.</summary>
		public int GetChildCount()
		{
			return groupsDetails != null ? groupsDetails.Groups.Count : filteredRecords.Count;
		}

		/// <summary>Number of records below this group that meet the record filters.</summary>
		public int GetFilteredRecordCount()
		{
			return filteredRecords.Count;
		}

		/// <summary>The add-new record of this group, or null.</summary>
		public Record FindAddNewRecord()
		{
			if (addNewRecordSection == null || addNewRecordSection.Records.Count == 0)
				return null;
			return addNewRecordSection.Records[0];
		}

		/// <summary>The first record below this group, or null.</summary>
		public Record GetFirstRecord()
		{
			return filteredRecords.Count > 0 ? filteredRecords[0] : null;
		}

		/// <summary>True when the element (a section or row of this group) is shown in the display elements.</summary>
		public bool IsChildVisible(Element child)
		{
			if (child == null)
				return false;
			ChildTable ct = this as ChildTable ?? ParentChildTable;
			if (ct == null)
				return false;
			if (child is Section)
			{
				foreach (Element e in ct.DisplayElements)
					for (Element p = e; p != null; p = p.ParentElement)
						if (p == child)
							return true;
				return false;
			}
			return ct.DisplayElements.Contains(child);
		}

		public bool ShouldShowCaption()
		{
			Table t = ParentTable;
			return t != null && t.ShowGroupCaption(this);
		}

		/// <summary>The summaries of this group, one per entry of table.TableDescriptor.Summaries.</summary>
		public ITreeTableSummary[] GetSummaries(Table table)
		{
			SummaryDescriptorCollection sds = table.TableDescriptor.Summaries;
			ITreeTableSummary[] result = new ITreeTableSummary[sds.Count];
			for (int i = 0; i < sds.Count; i++)
				result[i] = GetSummary(sds[i]);
			return result;
		}

		/// <summary>The summary of one summary descriptor over this group (cached until the records change).</summary>
		public ITreeTableSummary GetSummary(SummaryDescriptor sd)
		{
			Table t = ParentTable;
			int version = t != null ? t.categorizeCount : 0;
			if (summaries == null || summariesVersion != version)
			{
				summaries = new Hashtable();
				summariesVersion = version;
			}
			ITreeTableSummary s = (ITreeTableSummary)summaries[sd];
			if (s == null)
			{
				s = sd.CreateSummary(this);
				summaries[sd] = s;
			}
			return s;
		}

		internal void InvalidateSummaries()
		{
			summaries = null;
		}

		/// <summary>The list items of the group's records (e.g. as a data source for a drop-down).</summary>
		public IList GroupTypedListRecords
		{
			get
			{
				ArrayList items = new ArrayList();
				foreach (Record r in filteredRecords)
					items.Add(r.GetData());
				return items;
			}
		}

		/// <summary>Adds this group's visible elements to the display list.</summary>
		internal void AddDisplayElements(ElementList list, Table table)
		{
			if (caption != null && table.ShowGroupCaption(this))
				foreach (Element row in caption.RowElements)
					list.Add(row);
			if (!IsExpanded)
				return;
			if (columnHeader != null && table.ShowColumnHeaders(this))
				foreach (Element row in columnHeader.RowElements)
					list.Add(row);
			if (filterBar != null && table.ShowFilterBar(this))
				foreach (Element row in filterBar.RowElements)
					list.Add(row);
			if (addNewRecordSection != null && table.ShowAddNewRecord(this))
				foreach (Record r in addNewRecordSection.Records)
					r.AddDisplayElements(list);
			if (groupsDetails != null)
			{
				foreach (Group g in groupsDetails.Groups)
					g.AddDisplayElements(list, table);
			}
			else if (recordsDetails != null)
			{
				foreach (Record r in recordsDetails.Records)
				{
					r.AddDisplayElements(list);
					if (r.IsExpanded)
						foreach (NestedTable nt in r.NestedTables)
							list.Add(nt);
				}
			}
			if (summarySection != null && table.ShowSummaries(this))
				foreach (Element row in summarySection.RowElements)
					list.Add(row);
		}
	}

	/// <summary>
	/// The top level group of a table, or of a nested table below a record. Holds the flat list of display
	/// elements (DisplayElements), rebuilt after categorization and after expand/collapse.
	/// </summary>
	public class ChildTable : Group
	{
		private RuntimeElementsInTableCollection displayElements = new RuntimeElementsInTableCollection();
		private int displayVersion = -1;
		private static int nextId;
		private int id = ++nextId;
		internal IList ownItems;
		internal Hashtable ownRecords;
		internal int builtVersion = -1;
		private bool building;

		public ChildTable(Element parent) : base(parent)
		{
		}

		/// <summary>The visible elements in display order: caption, column header, filter bar, add-new record,
		/// group captions, records (and nested tables of expanded records), summary rows.</summary>
		public RuntimeElementsInTableCollection DisplayElements
		{
			get
			{
				Table t = ParentTable;
				if (t == null)
					return displayElements;
				t.EnsureCategorized();
				if (ownItems != null)
					t.EnsureChildTableBuilt(this);
				if (displayVersion != t.displayVersion && !building)
				{
					building = true;
					try
					{
						t.engine.RaiseDisplayElementChanging(new DisplayElementChangingEventArgs(t, this));
						displayElements.Clear();
						AddDisplayElements(displayElements, t);
						displayVersion = t.displayVersion;
					}
					finally
					{
						building = false;
					}
					t.engine.RaiseDisplayElementChanged(new DisplayElementChangedEventArgs(t, this));
				}
				return displayElements;
			}
		}

		/// <summary>A number that tells child tables apart (unique in the process).</summary>
		public int Id { get { return id; } }

		public override string Name
		{
			get
			{
				TableDescriptor td = ParentTableDescriptor;
				return td != null ? td.Name : string.Empty;
			}
		}

		/// <summary>The nested table element this child table belongs to (null for a table's top level group).</summary>
		public NestedTable ParentNestedTable { get { return ParentElement as NestedTable; } }

		/// <summary>Same as ParentNestedTable.</summary>
		public NestedTable ParentDisplayElement { get { return ParentElement as NestedTable; } }
	}
}
