/*
 * Column sets lay out a record over several rows: a column set has a name (usable as a visible
 * column name) and column spans, each placing one column at a range of rows and columns inside the
 * set. GridTableDescriptor.ColumnSets holds them; RowsPerRecord follows from the spans' ranges.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Places one column inside a column set.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridColumnSpanDescriptor : DescriptorBase
	{
		private string name;
		private GridRangeInfo range;

		public GridColumnSpanDescriptor()
		{
			range = GridRangeInfo.Cell(0, 0);
		}

		public GridColumnSpanDescriptor(string name, GridRangeInfo range)
		{
			this.name = name;
			this.range = range;
		}

		/// <summary>
		/// Name of the column placed by this span.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Rows and columns (relative to the column set) the column covers.
		/// </summary>
		[XmlIgnore]
		public GridRangeInfo Range
		{
			get { return range; }
			set { range = value; }
		}

		/// <summary>
		/// Range as the schema XML holds it: top, left, bottom and right.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public int[] RangeCells
		{
			get { return new int[] { range.Top, range.Left, range.Bottom, range.Right }; }
			set { range = GridRangeInfo.Cells(value[0], value[1], value[2], value[3]); }
		}

		public override string GetName()
		{
			return name;
		}

		public GridColumnSpanDescriptor Clone()
		{
			return new GridColumnSpanDescriptor(name, range);
		}
	}

	/// <summary>
	/// The column spans of a column set.
	/// </summary>
	public class GridColumnSpanDescriptorCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public GridColumnSpanDescriptor this[int index]
		{
			get { return (GridColumnSpanDescriptor)list[index]; }
		}

		public int Add(GridColumnSpanDescriptor span)
		{
			return list.Add(span);
		}

		public void Remove(GridColumnSpanDescriptor span)
		{
			list.Remove(span);
		}

		public void Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// True when a span places the column with the given name (ignoring case).
		/// </summary>
		public bool Contains(string name)
		{
			foreach (GridColumnSpanDescriptor span in list)
			{
				if (string.Compare(span.Name, name, true, CultureInfo.InvariantCulture) == 0)
					return true;
			}
			return false;
		}

		public GridColumnSpanDescriptorCollectionEnumerator GetEnumerator()
		{
			return new GridColumnSpanDescriptorCollectionEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A named group of columns laid out over several rows.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridColumnSetDescriptor : DescriptorBase
	{
		private string name;
		private GridColumnSpanDescriptorCollection columnSpans = new GridColumnSpanDescriptorCollection();

		public GridColumnSetDescriptor()
		{
		}

		public GridColumnSetDescriptor(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name != null ? name : string.Empty; }
			set { name = value; }
		}

		public GridColumnSpanDescriptorCollection ColumnSpans
		{
			get { return columnSpans; }
		}

		/// <summary>
		/// Number of rows the set covers (1 + the last row of its spans).
		/// </summary>
		public int RowCount
		{
			get
			{
				int rows = 1;
				foreach (GridColumnSpanDescriptor span in columnSpans)
				{
					if (span.Range != null && span.Range.Bottom + 1 > rows)
						rows = span.Range.Bottom + 1;
				}
				return rows;
			}
		}

		public override string GetName()
		{
			return Name;
		}

		public GridColumnSetDescriptor Clone()
		{
			GridColumnSetDescriptor clone = new GridColumnSetDescriptor(name);
			foreach (GridColumnSpanDescriptor span in columnSpans)
				clone.columnSpans.Add(span.Clone());
			return clone;
		}
	}

	/// <summary>
	/// The column sets of a <see cref="GridTableDescriptor"/>.
	/// </summary>
	public class GridColumnSetDescriptorCollection : IList
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public GridColumnSetDescriptor this[int index]
		{
			get { return (GridColumnSetDescriptor)list[index]; }
		}

		public int Add(GridColumnSetDescriptor columnSet)
		{
			return list.Add(columnSet);
		}

		public void Remove(GridColumnSetDescriptor columnSet)
		{
			list.Remove(columnSet);
		}

		public void Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// The column set with the given name (ignoring case), or null.
		/// </summary>
		public GridColumnSetDescriptor GetColumnSetDescriptor(string name)
		{
			foreach (GridColumnSetDescriptor cs in list)
			{
				if (string.Compare(cs.Name, name, true, CultureInfo.InvariantCulture) == 0)
					return cs;
			}
			return null;
		}

		/// <summary>
		/// True when one of the column sets places the column with the given name.
		/// </summary>
		public bool ContainsColumn(string name)
		{
			foreach (GridColumnSetDescriptor cs in list)
			{
				if (cs.ColumnSpans.Contains(name))
					return true;
			}
			return false;
		}

		/// <summary>
		/// A copy with copies of the column sets.
		/// </summary>
		public GridColumnSetDescriptorCollection Clone()
		{
			GridColumnSetDescriptorCollection clone = new GridColumnSetDescriptorCollection();
			foreach (GridColumnSetDescriptor cs in list)
				clone.list.Add(cs.Clone());
			return clone;
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#region IList

		object IList.this[int index]
		{
			get { return list[index]; }
			set { list[index] = (GridColumnSetDescriptor)value; }
		}

		int IList.Add(object value)
		{
			return Add((GridColumnSetDescriptor)value);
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
			list.Insert(index, (GridColumnSetDescriptor)value);
		}

		void IList.Remove(object value)
		{
			list.Remove(value);
		}

		void IList.RemoveAt(int index)
		{
			list.RemoveAt(index);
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
