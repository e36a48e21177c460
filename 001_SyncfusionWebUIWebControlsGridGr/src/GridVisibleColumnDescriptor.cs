/*
 * The columns a grid table shows, by name, in display order. Until the user changes the list it
 * follows the table descriptor's columns (all of them, in their order); the first change (Add,
 * Remove, Move, ...) takes a copy of that list and from then on the list is kept as given (a list
 * declared in page markup or read from the schema XML starts empty). Removing a column from the
 * table descriptor removes it here too.
 */
using System;
using System.Collections;
using System.Globalization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A visible column: the name of a column (or of a column set) shown in the table.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridVisibleColumnDescriptor : DescriptorBase
	{
		private string name;

		public GridVisibleColumnDescriptor()
		{
		}

		public GridVisibleColumnDescriptor(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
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

	/// <summary>
	/// The visible columns of a <see cref="GridTableDescriptor"/>.
	/// </summary>
	public class GridVisibleColumnDescriptorCollection : IList
	{
		private ArrayList list = new ArrayList();
		private GridTableDescriptor tableDescriptor;
		private bool modified;

		public GridVisibleColumnDescriptorCollection()
		{
		}

		internal GridVisibleColumnDescriptorCollection(GridTableDescriptor tableDescriptor)
		{
			this.tableDescriptor = tableDescriptor;
		}

		/// <summary>
		/// True once the list was changed by the user (it no longer follows the columns).
		/// </summary>
		public bool IsModified
		{
			get { return modified; }
		}

		private ArrayList Items
		{
			get
			{
				if (!modified)
				{
					list.Clear();
					if (tableDescriptor != null)
					{
						foreach (GridColumnDescriptor cd in tableDescriptor.Columns)
							list.Add(new GridVisibleColumnDescriptor(cd.Name));
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Starts keeping the list as given (from the current content).
		/// </summary>
		private void BeginModify()
		{
			if (!modified)
			{
				ArrayList current = Items;
				list = new ArrayList(current);
				modified = true;
			}
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public GridVisibleColumnDescriptor this[int index]
		{
			get { return (GridVisibleColumnDescriptor)Items[index]; }
		}

		public GridVisibleColumnDescriptor this[string name]
		{
			get
			{
				int i = Find(name);
				return i == -1 ? null : (GridVisibleColumnDescriptor)Items[i];
			}
		}

		/// <summary>
		/// Index of the visible column with the given name (ignoring case), or -1.
		/// </summary>
		public int Find(string name)
		{
			if (name == null)
				return -1;
			ArrayList items = Items;
			for (int i = 0; i < items.Count; i++)
			{
				if (string.Compare(((GridVisibleColumnDescriptor)items[i]).Name, name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			}
			return -1;
		}

		public int IndexOf(string name)
		{
			return Find(name);
		}

		public bool Contains(string name)
		{
			return Find(name) != -1;
		}

		/// <summary>
		/// Shows the column with the given name at the end (nothing happens when it is shown already).
		/// </summary>
		public int Add(string name)
		{
			BeginModify();
			return Add(new GridVisibleColumnDescriptor(name));
		}

		/// <summary>
		/// Used by the page parser, the designer and the XML reader (view state, ApplyXmlSchema), which declare
		/// the whole list: the first item added this way starts an empty list rather than a copy of the columns.
		/// </summary>
		public int Add(GridVisibleColumnDescriptor column)
		{
			if (!modified)
			{
				list.Clear();
				modified = true;
			}
			int i = Find(column.Name);
			if (i != -1)
				return i;
			i = list.Add(column);
			OnChanged();
			return i;
		}

		public void Insert(int index, string name)
		{
			BeginModify();
			if (Find(name) != -1)
				return;
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), new GridVisibleColumnDescriptor(name));
			OnChanged();
		}

		public void Remove(string name)
		{
			BeginModify();
			int i = Find(name);
			if (i != -1)
			{
				list.RemoveAt(i);
				OnChanged();
			}
		}

		public void RemoveAt(int index)
		{
			BeginModify();
			list.RemoveAt(index);
			OnChanged();
		}

		public void Clear()
		{
			BeginModify();
			list.Clear();
			OnChanged();
		}

		/// <summary>
		/// Moves the visible column at index from to index to.
		/// </summary>
		public void Move(int from, int to)
		{
			BeginModify();
			if (from < 0 || from >= list.Count || from == to)
				return;
			object item = list[from];
			list.RemoveAt(from);
			list.Insert(Math.Max(0, Math.Min(to, list.Count)), item);
			OnChanged();
		}

		/// <summary>
		/// Called when a column is removed from the table descriptor.
		/// </summary>
		internal void OnColumnRemoved(string name)
		{
			if (!modified)
				return;
			int i = Find(name);
			if (i != -1)
				list.RemoveAt(i);
		}

		private void OnChanged()
		{
			if (tableDescriptor != null)
				tableDescriptor.OnVisibleColumnsChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		#region IList

		object IList.this[int index]
		{
			get { return Items[index]; }
			set
			{
				BeginModify();
				list[index] = (GridVisibleColumnDescriptor)value;
				OnChanged();
			}
		}

		int IList.Add(object value)
		{
			return Add((GridVisibleColumnDescriptor)value);
		}

		bool IList.Contains(object value)
		{
			return value is GridVisibleColumnDescriptor && Contains(((GridVisibleColumnDescriptor)value).Name);
		}

		int IList.IndexOf(object value)
		{
			return value is GridVisibleColumnDescriptor ? Find(((GridVisibleColumnDescriptor)value).Name) : -1;
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, ((GridVisibleColumnDescriptor)value).Name);
		}

		void IList.Remove(object value)
		{
			if (value is GridVisibleColumnDescriptor)
				Remove(((GridVisibleColumnDescriptor)value).Name);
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
			Items.CopyTo(array, index);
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
