// Stand-in for the grouping engine's TableDescriptor and SourceListDescriptor (Syncfusion.Grouping): the shape of a
// table - fields discovered from the bound list, sorted/grouped/primary key columns, record filters, relations,
// summaries and summary rows. Any change marks the engine's tables for a new categorization.
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace Syncfusion.Grouping
{
	/// <summary>A named description of a source list (base of TableDescriptor).</summary>
	public class SourceListDescriptor : DescriptorBase
	{
		private string name = string.Empty;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public override string GetName()
		{
			return name;
		}
	}

	/// <summary>Describes a table of the engine. Create instances through Engine.CreateTableDescriptor.</summary>
	public class TableDescriptor : SourceListDescriptor
	{
		internal Engine engine;
		private FieldDescriptorCollection fields;
		private SortColumnDescriptorCollection sortedColumns;
		private SortColumnDescriptorCollection groupedColumns;
		private SortColumnDescriptorCollection primaryKeyColumns;
		private RecordFilterDescriptorCollection recordFilters;
		private RelationDescriptorCollection relations;
		private SummaryDescriptorCollection summaries;
		private SummaryRowDescriptorCollection summaryRows;
		internal PropertyDescriptorCollection itemProperties;
		internal RelationDescriptor parentRelation;
		private bool allowNew = true;
		private bool allowEdit = true;
		private bool allowRemove = true;
		private bool modified;
		private int version;

		public TableDescriptor()
		{
			fields = new FieldDescriptorCollection(this);
			sortedColumns = NewSortCollection("SortedColumns");
			groupedColumns = NewSortCollection("GroupedColumns");
			primaryKeyColumns = NewSortCollection("PrimaryKeyColumns");
			recordFilters = new RecordFilterDescriptorCollection();
			recordFilters.owner = this;
			summaries = new SummaryDescriptorCollection(this);
		}

		private SortColumnDescriptorCollection NewSortCollection(string propertyName)
		{
			SortColumnDescriptorCollection c = new SortColumnDescriptorCollection();
			c.owner = this;
			c.propertyName = propertyName;
			return c;
		}

		/// <summary>Occurs when a property or collection of the descriptor changes.</summary>
		public event DescriptorPropertyChangedEventHandler PropertyChanged;

		/// <summary>Occurs when the fields were discovered anew from the bound list.</summary>
		public event EventHandler ItemPropertiesChanged;

		[XmlIgnore]
		public Engine Engine { get { return engine; } }

		/// <summary>Increases on every change; tables compare it to know when to categorize again.</summary>
		internal int Version { get { return version; } }

		/// <summary>The fields of the list, then the related fields of the lookup relations.</summary>
		[XmlIgnore]
		public FieldDescriptorCollection Fields
		{
			get
			{
				if (relations != null)
					foreach (RelationDescriptor rd in relations)
						rd.AddRelatedFields(fields);
				return fields;
			}
		}
		[XmlArrayItem(typeof(SortColumnDescriptor))]
		public SortColumnDescriptorCollection SortedColumns { get { return sortedColumns; } }
		[XmlArrayItem(typeof(SortColumnDescriptor))]
		public SortColumnDescriptorCollection GroupedColumns { get { return groupedColumns; } }
		[XmlIgnore]
		public SortColumnDescriptorCollection PrimaryKeyColumns { get { return primaryKeyColumns; } }
		[XmlIgnore]
		public RecordFilterDescriptorCollection RecordFilters { get { return recordFilters; } }

		[XmlIgnore]
		public RelationDescriptorCollection Relations
		{
			get
			{
				if (relations == null)
				{
					relations = CreateRelationDescriptorCollection();
					relations.owner = this;
				}
				return relations;
			}
		}

		/// <summary>The summaries computed per group: those added here plus those of the summary rows' columns.</summary>
		[XmlIgnore]
		public SummaryDescriptorCollection Summaries
		{
			get
			{
				summaries.Sync();
				return summaries;
			}
		}

		/// <summary>The summary rows; the grid's descriptor makes them public with its own collection type.</summary>
		protected internal SummaryRowDescriptorCollection SummaryRows
		{
			get
			{
				if (summaryRows == null)
				{
					summaryRows = CreateSummaryRowDescriptorCollection();
					summaryRows.owner = this;
				}
				return summaryRows;
			}
		}

		/// <summary>The relation whose child this descriptor is, or null for the main table.</summary>
		/// <summary>Takes over the sort, group and filter settings of another descriptor.</summary>
		public void InitializeFrom(TableDescriptor other)
		{
			SortedColumns.InitializeFrom(other.SortedColumns, false);
			GroupedColumns.InitializeFrom(other.GroupedColumns, false);
			RecordFilters.Clear();
			foreach (RecordFilterDescriptor rf in other.RecordFilters)
				RecordFilters.Add(rf.Clone());
		}

		[XmlIgnore]
		public RelationDescriptor ParentRelation { get { return parentRelation; } }

		public virtual bool AllowNew
		{
			get { return allowNew; }
			set { allowNew = value; OnDescriptorChanged("AllowNew"); }
		}

		public virtual bool AllowEdit
		{
			get { return allowEdit; }
			set { allowEdit = value; OnDescriptorChanged("AllowEdit"); }
		}

		public virtual bool AllowRemove
		{
			get { return allowRemove; }
			set { allowRemove = value; OnDescriptorChanged("AllowRemove"); }
		}

		protected virtual RelationDescriptorCollection CreateRelationDescriptorCollection()
		{
			return new RelationDescriptorCollection();
		}

		protected virtual SummaryRowDescriptorCollection CreateSummaryRowDescriptorCollection()
		{
			return new SummaryRowDescriptorCollection();
		}

		/// <summary>True when templates replace the default cells; the grid's descriptor answers this.</summary>
		public virtual bool AreTemplatesAvailable()
		{
			return false;
		}

		/// <summary>True once sort, group, filter, relation or summary settings were changed.</summary>
		public bool GetModified()
		{
			return modified;
		}

		/// <summary>Clears the sort, group and filter settings and discovers the fields again.</summary>
		public virtual void ResetTableDescriptor()
		{
			sortedColumns.Clear();
			groupedColumns.Clear();
			recordFilters.Clear();
			SummaryRows.Clear();
			summaries.Clear();
			Relations.ClearSilently();
			fields.Clear();
			if (engine != null)
				engine.DiscoverFields(this);
			modified = false;
		}

		/// <summary>Called by the descriptor's collections when they change.</summary>
		protected internal virtual void OnDescriptorChanged(string propertyName)
		{
			modified = true;
			version++;
			if (PropertyChanged != null)
				PropertyChanged(this, new DescriptorPropertyChangedEventArgs(propertyName, this));
			if (engine != null)
				engine.OnTableDescriptorChanged(this);
		}

		/// <summary>Fills Fields from the item properties of the bound list (keeps fields already known).</summary>
		internal void SetItemProperties(PropertyDescriptorCollection pdc, DataTable dataTable)
		{
			if (pdc != null)
			{
				itemProperties = pdc;
				// Same-named fields keep their descriptor object; fields the new list lacks are dropped.
				Hashtable old = new Hashtable(StringComparer.OrdinalIgnoreCase);
				foreach (FieldDescriptor fd in fields)
					old[fd.Name] = fd;
				fields.Clear();
				foreach (PropertyDescriptor pd in pdc)
				{
					FieldDescriptor fd = (FieldDescriptor)old[pd.Name];
					if (fd == null)
						fd = new FieldDescriptor(pd.Name, pd);
					else
						fd.SetPropertyDescriptor(pd);
					fields.Add(fd);
				}
			}
			if (dataTable != null && primaryKeyColumns.Count == 0)
			{
				foreach (DataColumn col in dataTable.PrimaryKey)
				{
					SortColumnDescriptor scd = new SortColumnDescriptor(col.ColumnName);
					scd.collection = primaryKeyColumns;
					primaryKeyColumns.AddSilently(scd);
				}
			}
			version++;
			if (ItemPropertiesChanged != null)
				ItemPropertiesChanged(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>A key pair linking a parent table field to a child table field.</summary>
	public class RelationKey
	{
		private string parentKeyFieldName;
		private string childKeyFieldName;
		internal RelationDescriptor relation;

		public RelationKey(string parentKeyFieldName, string childKeyFieldName)
		{
			this.parentKeyFieldName = parentKeyFieldName;
			this.childKeyFieldName = childKeyFieldName;
		}

		public string ParentKeyFieldName { get { return parentKeyFieldName; } }
		public string ChildKeyFieldName { get { return childKeyFieldName; } }

		/// <summary>The parent table's field descriptor of the key.</summary>
		public FieldDescriptor ParentKeyField
		{
			get
			{
				TableDescriptor td = relation != null ? relation.ParentTableDescriptor : null;
				return td != null ? td.Fields[parentKeyFieldName] : null;
			}
		}

		/// <summary>The child table's field descriptor of the key.</summary>
		public FieldDescriptor ChildKeyField
		{
			get
			{
				TableDescriptor td = relation != null ? relation.ChildTableDescriptor : null;
				return td != null ? td.Fields[childKeyFieldName] : null;
			}
		}
	}

	/// <summary>The keys of a relation.</summary>
	public class RelationKeyCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		internal RelationDescriptor owner;

		public int Count { get { return list.Count; } }
		public RelationKey this[int index] { get { return (RelationKey)list[index]; } }

		public void Add(string parentKeyFieldName, string childKeyFieldName)
		{
			RelationKey key = new RelationKey(parentKeyFieldName, childKeyFieldName);
			key.relation = owner;
			list.Add(key);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// Describes a relation from a parent table to a child table (for a DataSet relation: RelatedMasterDetails).
	/// Each parent record then has one NestedTable per relation holding the matching child records.
	/// </summary>
	public class RelationDescriptor : DescriptorBase
	{
		private string name = string.Empty;
		private string mappingName;
		private RelationKind relationKind = RelationKind.RelatedMasterDetails;
		private TableDescriptor childTableDescriptor;
		private RelationKeyCollection relationKeys;
		internal TableDescriptor parentTableDescriptor;
		internal IList childList;

		public RelationDescriptor()
		{
			relationKeys = new RelationKeyCollection();
			relationKeys.owner = this;
		}

		public string Name { get { return name; } set { name = value; } }

		/// <summary>The name of the DataRelation (or child list property) the relation reads.</summary>
		public string MappingName { get { return mappingName; } set { mappingName = value; } }

		public RelationKind RelationKind { get { return relationKind; } set { relationKind = value; } }

		/// <summary>A lookup relation makes its child descriptor from the list once SourceListSet holds it.</summary>
		public TableDescriptor ChildTableDescriptor
		{
			get
			{
				Engine engine = parentTableDescriptor != null ? parentTableDescriptor.engine : null;
				if (childTableDescriptor == null && IsLookup && engine != null && engine.GetChildList(this) != null)
				{
					ChildTableDescriptor = engine.CreateTableDescriptor();
					engine.DiscoverFields(childTableDescriptor);
					if (relationKeys.Count > 0 && !childTableDescriptor.PrimaryKeyColumns.Contains(relationKeys[0].ChildKeyFieldName))
						childTableDescriptor.PrimaryKeyColumns.AddSilently(new SortColumnDescriptor(relationKeys[0].ChildKeyFieldName));
				}
				return childTableDescriptor;
			}
			set
			{
				childTableDescriptor = value;
				if (value != null)
					value.parentRelation = this;
			}
		}

		public TableDescriptor ParentTableDescriptor { get { return parentTableDescriptor; } }

		public RelationKeyCollection RelationKeys { get { return relationKeys; } }

		/// <summary>True for the kinds that look values up in a list (never nested tables).</summary>
		internal bool IsLookup
		{
			get { return relationKind == RelationKind.ForeignKeyReference || relationKind == RelationKind.ForeignKeyKeyWords || relationKind == RelationKind.OneToOne; }
		}

		/// <summary>
		/// Adds a lookup relation's related fields to the parent's fields: one per child field, named Name_ChildField, that
		/// reads and writes the parent key field of the last relation key; a keyword relation sums each into a Vector.
		/// </summary>
		internal void AddRelatedFields(FieldDescriptorCollection fields)
		{
			FieldDescriptor key = IsLookup && relationKeys.Count > 0 ? fields[relationKeys[relationKeys.Count - 1].ParentKeyFieldName] : null;
			if (key == null || ChildTableDescriptor == null)
				return;
			foreach (FieldDescriptor child in childTableDescriptor.Fields)
				if (!fields.Contains(name + "_" + child.Name))
				{
					FieldDescriptor fd = new FieldDescriptor(name + "_" + child.Name, key.GetPropertyDescriptor());
					fd.relation = this;
					fd.relatedFieldName = child.Name;
					fields.Add(fd);
					if (relationKind == RelationKind.ForeignKeyKeyWords && childTableDescriptor.Summaries[fd.Name] == null)
						childTableDescriptor.Summaries.Add(new SummaryDescriptor(fd.Name, child.Name, SummaryType.Vector));
				}
		}

		public override string GetName()
		{
			return name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>The relations of a table descriptor.</summary>
	public class RelationDescriptorCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		internal TableDescriptor owner;

		public int Count { get { return list.Count; } }
		public RelationDescriptor this[int index] { get { return (RelationDescriptor)list[index]; } }

		public RelationDescriptor this[string name]
		{
			get
			{
				foreach (RelationDescriptor rd in list)
					if (rd.Name == name)
						return rd;
				return null;
			}
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}

		public int IndexOf(RelationDescriptor rd)
		{
			return list.IndexOf(rd);
		}

		public void Add(RelationDescriptor rd)
		{
			rd.parentTableDescriptor = owner;
			list.Add(rd);
			if (owner != null)
				owner.OnDescriptorChanged("Relations");
		}

		public void Clear()
		{
			list.Clear();
			if (owner != null)
				owner.OnDescriptorChanged("Relations");
		}

		internal void ClearSilently()
		{
			list.Clear();
		}

		internal void AddSilently(RelationDescriptor rd)
		{
			rd.parentTableDescriptor = owner;
			list.Add(rd);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>Type converter for relation descriptors (shown expandable, as their name).</summary>
	public class RelationDescriptorTypeConverter : DescriptorBaseConverter
	{
	}
}
