/*
 * The columns of a grid table descriptor, in display order. Columns are found by name (ignoring
 * case) or by mapping name. Adding, removing and moving columns tells the owning table descriptor,
 * which keeps its visible columns in step.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A collection of <see cref="GridColumnDescriptor"/> objects.
	/// </summary>
	public class GridColumnDescriptorCollection : IList
	{
		private ArrayList list = new ArrayList();
		private GridTableDescriptor tableDescriptor;

		public GridColumnDescriptorCollection()
		{
		}

		internal GridColumnDescriptorCollection(GridTableDescriptor tableDescriptor)
		{
			this.tableDescriptor = tableDescriptor;
		}

		/// <summary>
		/// The table descriptor that owns the collection (null for a detached copy).
		/// </summary>
		public GridTableDescriptor TableDescriptor
		{
			get { return tableDescriptor; }
		}

		internal void SetTableDescriptor(GridTableDescriptor td)
		{
			tableDescriptor = td;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public GridColumnDescriptor this[int index]
		{
			get { return (GridColumnDescriptor)list[index]; }
		}

		/// <summary>
		/// The column with the given name, or null.
		/// </summary>
		public GridColumnDescriptor this[string name]
		{
			get
			{
				int i = Find(name);
				return i == -1 ? null : (GridColumnDescriptor)list[i];
			}
		}

		/// <summary>
		/// Index of the column with the given name (ignoring case), or -1.
		/// </summary>
		public int Find(string name)
		{
			if (name == null)
				return -1;
			for (int i = 0; i < list.Count; i++)
			{
				if (string.Compare(((GridColumnDescriptor)list[i]).Name, name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			}
			return -1;
		}

		public int IndexOf(string name)
		{
			return Find(name);
		}

		public int IndexOf(GridColumnDescriptor column)
		{
			return list.IndexOf(column);
		}

		public bool Contains(string name)
		{
			return Find(name) != -1;
		}

		public bool Contains(GridColumnDescriptor column)
		{
			return list.Contains(column);
		}

		/// <summary>
		/// The column that shows the field with the given mapping name (ignoring case), or null.
		/// </summary>
		public GridColumnDescriptor FindByMappingName(string mappingName)
		{
			if (mappingName == null)
				return null;
			foreach (GridColumnDescriptor cd in list)
			{
				if (string.Compare(cd.MappingName, mappingName, true, CultureInfo.InvariantCulture) == 0)
					return cd;
			}
			return null;
		}

		public int Add(GridColumnDescriptor column)
		{
			column.SetCollection(this);
			int index = list.Add(column);
			OnChanged(true);
			return index;
		}

		public void Insert(int index, GridColumnDescriptor column)
		{
			column.SetCollection(this);
			list.Insert(index, column);
			OnChanged(true);
		}

		public void Remove(GridColumnDescriptor column)
		{
			int i = list.IndexOf(column);
			if (i != -1)
				RemoveAt(i);
		}

		public void Remove(string name)
		{
			int i = Find(name);
			if (i != -1)
				RemoveAt(i);
		}

		public void RemoveAt(int index)
		{
			GridColumnDescriptor cd = (GridColumnDescriptor)list[index];
			list.RemoveAt(index);
			if (cd.Collection == this)
				cd.SetCollection(null);
			if (tableDescriptor != null)
				tableDescriptor.OnColumnRemoved(cd);
			OnChanged(true);
		}

		public void Clear()
		{
			ArrayList removed = new ArrayList(list);
			list.Clear();
			foreach (GridColumnDescriptor cd in removed)
			{
				if (cd.Collection == this)
					cd.SetCollection(null);
				if (tableDescriptor != null)
					tableDescriptor.OnColumnRemoved(cd);
			}
			OnChanged(true);
		}

		/// <summary>
		/// Moves the column at index from to index to.
		/// </summary>
		public void Move(int from, int to)
		{
			if (from < 0 || from >= list.Count || from == to)
				return;
			object item = list[from];
			list.RemoveAt(from);
			list.Insert(Math.Max(0, Math.Min(to, list.Count)), item);
			OnChanged(true);
		}

		/// <summary>
		/// A detached copy with copies of the columns.
		/// </summary>
		public GridColumnDescriptorCollection Clone()
		{
			GridColumnDescriptorCollection clone = new GridColumnDescriptorCollection();
			foreach (GridColumnDescriptor cd in list)
			{
				GridColumnDescriptor copy = cd.Clone();
				copy.SetCollection(clone);
				clone.list.Add(copy);
			}
			return clone;
		}

		/// <summary>
		/// Replaces the columns without counting it as a change made by the user (columns created from the fields).
		/// </summary>
		internal void InitializeSilently(ICollection columns)
		{
			list.Clear();
			foreach (GridColumnDescriptor cd in columns)
			{
				cd.SetCollection(this);
				list.Add(cd);
			}
			OnChanged(false);
		}

		private void OnChanged(bool byUser)
		{
			if (tableDescriptor != null)
				tableDescriptor.OnColumnsChanged(byUser);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#region IList

		object IList.this[int index]
		{
			get { return list[index]; }
			set
			{
				GridColumnDescriptor cd = (GridColumnDescriptor)value;
				cd.SetCollection(this);
				list[index] = cd;
				OnChanged(true);
			}
		}

		int IList.Add(object value)
		{
			return Add((GridColumnDescriptor)value);
		}

		bool IList.Contains(object value)
		{
			return list.Contains(value);
		}

		int IList.IndexOf(object value)
		{
			return list.IndexOf(value);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (GridColumnDescriptor)value);
		}

		void IList.Remove(object value)
		{
			Remove((GridColumnDescriptor)value);
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		#endregion
	}
}
