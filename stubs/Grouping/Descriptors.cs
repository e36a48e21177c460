// Stand-in for the grouping engine's descriptor classes (Syncfusion.Grouping): DescriptorBase, DescriptorBaseConverter,
// FieldDescriptor(Collection), SortColumnDescriptor, SortColumnDescriptorCollection, GroupingCollectionEditor, and
// Syncfusion.Grouping.Exceptions.GroupingException (thrown when the source list refuses an operation).
// Descriptors describe how a table is shaped; every change is reported to the owning TableDescriptor, which
// marks the engine's tables for a new categorization (filter, sort, group).
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Globalization;

namespace Syncfusion.Grouping
{
	/// <summary>Base of every descriptor: a named object that can belong to a collection.</summary>
	public class DescriptorBase
	{
		/// <summary>The name used to look the descriptor up in its collection.</summary>
		public virtual string GetName()
		{
			return ToString();
		}
	}

	/// <summary>Type converter for descriptors: lists their properties and shows them as their name.</summary>
	public class DescriptorBaseConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is DescriptorBase)
				return ((DescriptorBase)value).GetName();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Collection editor for descriptor collections; derived editors say which item type to create.</summary>
	public class GroupingCollectionEditor : CollectionEditor
	{
		public GroupingCollectionEditor(Type type) : base(type)
		{
		}
	}

	/// <summary>
	/// Describes one field of the records: its name, the property it maps to, and how to read and write it.
	/// Fields are discovered from the bound list (DataTable columns / item type properties).
	/// </summary>
	public class FieldDescriptor : DescriptorBase
	{
		private string name;
		private string mappingName;
		private PropertyDescriptor propertyDescriptor;
		internal TableDescriptor tableDescriptor;
		internal RelationDescriptor relation;
		internal string relatedFieldName;

		public FieldDescriptor(string name, string mappingName)
		{
			this.name = name;
			this.mappingName = mappingName;
		}

		public FieldDescriptor(string name, PropertyDescriptor pd)
		{
			this.name = name;
			this.mappingName = pd != null ? pd.Name : name;
			this.propertyDescriptor = pd;
		}

		public string Name { get { return name; } }
		public string MappingName { get { return mappingName; } }
		public TableDescriptor TableDescriptor { get { return tableDescriptor; } }

		/// <summary>The property type of the field (its Name is the type name).</summary>
		public Type FieldPropertyType { get { return GetPropertyType(); } }

		public override string GetName()
		{
			return name;
		}

		public PropertyDescriptor GetPropertyDescriptor()
		{
			return propertyDescriptor;
		}

		internal void SetPropertyDescriptor(PropertyDescriptor pd)
		{
			propertyDescriptor = pd;
		}

		public Type GetPropertyType()
		{
			if (propertyDescriptor != null)
				return propertyDescriptor.PropertyType;
			return typeof(object);
		}

		/// <summary>True when the field reads a property of the list items.</summary>
		public bool IsPropertyField()
		{
			return propertyDescriptor != null;
		}

		/// <summary>True when the mapping name walks into a nested property ("Address.City").</summary>
		public bool IsComplexPropertyField()
		{
			return mappingName != null && mappingName.IndexOf('.') != -1;
		}

		/// <summary>True for a field of a lookup relation (RelationName_ChildField): it reads and writes the parent key.</summary>
		public bool IsRelatedField()
		{
			return relation != null;
		}

		public RelationDescriptor GetRelation()
		{
			return relation;
		}

		/// <summary>The child table's field this related field shows.</summary>
		public FieldDescriptor GetRelatedDescriptor()
		{
			TableDescriptor child = relation != null ? relation.ChildTableDescriptor : null;
			return child != null ? child.Fields[relatedFieldName] : null;
		}

		public FieldDescriptor GetNestedRelatedDescriptor()
		{
			return GetRelatedDescriptor();
		}

		/// <summary>The child table's Vector summary of the related field (a keyword relation adds one per related field).</summary>
		public SummaryDescriptor GetRelatedSummaryDescriptor()
		{
			TableDescriptor child = relation != null ? relation.ChildTableDescriptor : null;
			return child != null ? child.Summaries[name] : null;
		}

		/// <summary>If value is a DataRow/DataRowView, returns this field's value in it; otherwise the value itself.</summary>
		public object GetValueFromDataRow(object value)
		{
			if (value is DataRowView || value is DataRow)
				return GetValue(value);
			return value;
		}

		/// <summary>Reads this field from a list item.</summary>
		public object GetValue(object item)
		{
			if (item == null)
				return null;
			if (propertyDescriptor != null && propertyDescriptor.ComponentType.IsInstanceOfType(item))
				return propertyDescriptor.GetValue(item);
			if (item is DataRowView)
			{
				DataRowView drv = (DataRowView)item;
				return drv.Row.Table.Columns.Contains(mappingName) ? drv[mappingName] : null;
			}
			if (item is DataRow)
			{
				DataRow row = (DataRow)item;
				return row.Table.Columns.Contains(mappingName) ? row[mappingName] : null;
			}
			object obj = item;
			foreach (string part in mappingName.Split('.'))
			{
				if (obj == null)
					return null;
				PropertyDescriptor pd = TypeDescriptor.GetProperties(obj).Find(part, true);
				if (pd == null)
					return null;
				obj = pd.GetValue(obj);
			}
			return obj;
		}

		/// <summary>Writes this field into a list item, converting the value to the field type.</summary>
		public void SetValue(object item, object value)
		{
			if (item is DataRowView)
			{
				DataRowView drv = (DataRowView)item;
				DataColumn col = drv.Row.Table.Columns[mappingName];
				if (col == null)
					throw new Syncfusion.Grouping.Exceptions.GroupingException("The table has no column '" + mappingName + "'.");
				drv[mappingName] = ValueConvert.ChangeType(value, col.DataType, true);
				return;
			}
			if (item is DataRow)
			{
				DataRow row = (DataRow)item;
				if (!row.Table.Columns.Contains(mappingName))
					throw new Syncfusion.Grouping.Exceptions.GroupingException("The table has no column '" + mappingName + "'.");
				row[mappingName] = ValueConvert.ChangeType(value, row.Table.Columns[mappingName].DataType, true);
				return;
			}
			object target = item;
			string[] parts = mappingName.Split('.');
			for (int i = 0; i < parts.Length - 1 && target != null; i++)
			{
				PropertyDescriptor p = TypeDescriptor.GetProperties(target).Find(parts[i], true);
				target = p != null ? p.GetValue(target) : null;
			}
			if (target == null)
				return;
			PropertyDescriptor pd = parts.Length == 1 && propertyDescriptor != null && propertyDescriptor.ComponentType.IsInstanceOfType(target)
				? propertyDescriptor
				: TypeDescriptor.GetProperties(target).Find(parts[parts.Length - 1], true);
			if (pd == null || pd.IsReadOnly)
				throw new Syncfusion.Grouping.Exceptions.GroupingException("Field '" + name + "' cannot be written.");
			pd.SetValue(target, ValueConvert.ChangeType(value, pd.PropertyType, false));
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>The fields of a table descriptor, in source order.</summary>
	public class FieldDescriptorCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private TableDescriptor owner;

		internal FieldDescriptorCollection(TableDescriptor owner)
		{
			this.owner = owner;
		}

		public int Count { get { return list.Count; } }

		public FieldDescriptor this[int index] { get { return (FieldDescriptor)list[index]; } }

		public FieldDescriptor this[string name]
		{
			get
			{
				int i = IndexOf(name);
				return i == -1 ? null : (FieldDescriptor)list[i];
			}
		}

		public int IndexOf(FieldDescriptor fieldDescriptor)
		{
			return list.IndexOf(fieldDescriptor);
		}

		public int IndexOf(string name)
		{
			for (int i = 0; i < list.Count; i++)
				if (string.Compare(((FieldDescriptor)list[i]).Name, name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			return -1;
		}

		public bool Contains(string name)
		{
			return IndexOf(name) != -1;
		}

		public void Add(FieldDescriptor fd)
		{
			fd.tableDescriptor = owner;
			list.Add(fd);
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

	/// <summary>A sort key: a field name and a direction. Used for sorted, grouped and primary key columns.</summary>
	public class SortColumnDescriptor : DescriptorBase
	{
		private string name;
		private ListSortDirection sortDirection;
		internal SortColumnDescriptorCollection collection;

		public SortColumnDescriptor()
		{
		}

		public SortColumnDescriptor(string name) : this(name, ListSortDirection.Ascending)
		{
		}

		public SortColumnDescriptor(string name, ListSortDirection sortDirection)
		{
			this.name = name;
			this.sortDirection = sortDirection;
		}

		public string Name
		{
			get { return name; }
			set { name = value; Changed(); }
		}

		public ListSortDirection SortDirection
		{
			get { return sortDirection; }
			set
			{
				if (sortDirection != value)
				{
					sortDirection = value;
					Changed();
				}
			}
		}

		public override string GetName()
		{
			return name;
		}

		private void Changed()
		{
			if (collection != null)
				collection.OnChanged();
		}

		public SortColumnDescriptor Clone()
		{
			return new SortColumnDescriptor(name, sortDirection);
		}

		public override string ToString()
		{
			return name + " " + sortDirection;
		}
	}

	/// <summary>An ordered list of sort keys. Every change tells the owning table descriptor.</summary>
	public class SortColumnDescriptorCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		internal TableDescriptor owner;
		internal string propertyName;

		public SortColumnDescriptorCollection()
		{
		}

		/// <summary>An empty collection, e.g. to clear another one with InitializeFrom.</summary>
		public static SortColumnDescriptorCollection Empty
		{
			get { return new SortColumnDescriptorCollection(); }
		}

		public int Count { get { return list.Count; } }

		public SortColumnDescriptor this[int index] { get { return (SortColumnDescriptor)list[index]; } }

		public SortColumnDescriptor this[string name]
		{
			get
			{
				int i = IndexOf(name);
				return i == -1 ? null : (SortColumnDescriptor)list[i];
			}
		}

		public int IndexOf(string name)
		{
			for (int i = 0; i < list.Count; i++)
				if (string.Compare(((SortColumnDescriptor)list[i]).Name, name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			return -1;
		}

		public int IndexOf(SortColumnDescriptor descriptor)
		{
			return list.IndexOf(descriptor);
		}

		public bool Contains(string name)
		{
			return IndexOf(name) != -1;
		}

		public int Add(string name)
		{
			return Add(new SortColumnDescriptor(name, ListSortDirection.Ascending));
		}

		public int Add(string name, ListSortDirection direction)
		{
			return Add(new SortColumnDescriptor(name, direction));
		}

		/// <summary>Adds a descriptor read back from an XML schema.</summary>
		public int Add(object descriptor)
		{
			return Add((SortColumnDescriptor)descriptor);
		}

		public int Add(SortColumnDescriptor descriptor)
		{
			int i = IndexOf(descriptor.Name);
			if (i != -1)
				list.RemoveAt(i);
			descriptor.collection = this;
			int index = list.Add(descriptor);
			OnChanged();
			return index;
		}

		public void Insert(int index, SortColumnDescriptor descriptor)
		{
			int i = IndexOf(descriptor.Name);
			if (i != -1)
			{
				list.RemoveAt(i);
				if (i < index)
					index--;
			}
			descriptor.collection = this;
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), descriptor);
			OnChanged();
		}

		public void Remove(string name)
		{
			int i = IndexOf(name);
			if (i != -1)
				RemoveAt(i);
		}

		public void Remove(SortColumnDescriptor descriptor)
		{
			int i = list.IndexOf(descriptor);
			if (i != -1)
				RemoveAt(i);
		}

		public void RemoveAt(int index)
		{
			((SortColumnDescriptor)list[index]).collection = null;
			list.RemoveAt(index);
			OnChanged();
		}

		public void Clear()
		{
			if (list.Count == 0)
				return;
			list.Clear();
			OnChanged();
		}

		public SortColumnDescriptorCollection Clone()
		{
			SortColumnDescriptorCollection clone = new SortColumnDescriptorCollection();
			foreach (SortColumnDescriptor scd in list)
			{
				SortColumnDescriptor c = scd.Clone();
				c.collection = clone;
				clone.list.Add(c);
			}
			return clone;
		}

		/// <summary>Replaces the content with copies of another collection's keys (null or Empty clears it).</summary>
		public void InitializeFrom(SortColumnDescriptorCollection other, bool raiseEvents)
		{
			list.Clear();
			if (other != null)
			{
				foreach (SortColumnDescriptor scd in other)
				{
					SortColumnDescriptor c = scd.Clone();
					c.collection = this;
					list.Add(c);
				}
			}
			OnChanged();
		}

		internal void AddSilently(SortColumnDescriptor descriptor)
		{
			descriptor.collection = this;
			list.Add(descriptor);
		}

		internal void OnChanged()
		{
			if (owner != null)
				owner.OnDescriptorChanged(propertyName);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}

namespace Syncfusion.Grouping.Exceptions
{
	/// <summary>Thrown when the engine cannot carry out an operation on its source list (e.g. writing a read-only field).</summary>
	public class GroupingException : Exception
	{
		public GroupingException(string message) : base(message)
		{
		}
	}
}
