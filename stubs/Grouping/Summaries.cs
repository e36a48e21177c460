// Stand-in for the grouping engine's summaries (Syncfusion.Grouping, Syncfusion.Grouping.Summaries): SummaryDescriptor,
// SummaryRowDescriptor, SummaryColumnDescriptor and their collections, VectorSummary and the computed
// StatisticSummary (Count, Sum, Average, Minimum, Maximum over the filtered records of a group).
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Syncfusion.Collections.BinaryTree;
using Syncfusion.Grouping.Summaries;

namespace Syncfusion.Grouping
{
	/// <summary>Asks for one statistic of one field over the records of each group.</summary>
	public class SummaryDescriptor : DescriptorBase
	{
		private string name;
		private string dataMember;
		private SummaryType summaryType;

		public SummaryDescriptor()
		{
		}

		public SummaryDescriptor(string name, string dataMember, SummaryType summaryType)
		{
			this.name = name;
			this.dataMember = dataMember;
			this.summaryType = summaryType;
		}

		public string Name { get { return name; } set { name = value; } }
		public string DataMember { get { return dataMember; } set { dataMember = value; } }
		public SummaryType SummaryType { get { return summaryType; } set { summaryType = value; } }

		public override string GetName()
		{
			return name;
		}

		/// <summary>
		/// Computes the summary over the filtered records below the element's group (the element's own group, or the
		/// group of its record). A null element gives an empty summary (its properties tell the available values).
		/// </summary>
		public ITreeTableSummary CreateSummary(Element element)
		{
			Group group = element as Group;
			if (group == null && element != null)
				group = element.ParentGroup;
			ArrayList values = new ArrayList();
			if (group != null)
			{
				foreach (Record r in group.FilteredRecords)
					values.Add(r.GetValue(dataMember));
			}
			if (summaryType == SummaryType.Vector)
				return new VectorSummary(values);
			return new StatisticSummary(values);
		}

		/// <summary>The value of this descriptor's SummaryType in a computed summary.</summary>
		public object GetSummaryValue(ITreeTableSummary summary)
		{
			StatisticSummary s = summary as StatisticSummary;
			if (s == null)
				return summary is VectorSummary ? (object)((VectorSummary)summary).Values.Length : null;
			switch (summaryType)
			{
				case SummaryType.Count: return s.Count;
				case SummaryType.Sum: return s.Sum;
				case SummaryType.Average: return s.Average;
				case SummaryType.Minimum: return s.Minimum;
				case SummaryType.Maximum: return s.Maximum;
			}
			return null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>The summaries of a table descriptor: the ones added directly plus those of the summary rows' columns.</summary>
	public class SummaryDescriptorCollection : IEnumerable
	{
		private ArrayList own = new ArrayList();
		private ArrayList list = new ArrayList();
		private TableDescriptor owner;

		internal SummaryDescriptorCollection(TableDescriptor owner)
		{
			this.owner = owner;
		}

		public int Count { get { return list.Count; } }
		public SummaryDescriptor this[int index] { get { return (SummaryDescriptor)list[index]; } }

		public SummaryDescriptor this[string name]
		{
			get
			{
				foreach (SummaryDescriptor sd in list)
					if (sd.Name == name)
						return sd;
				return null;
			}
		}

		public int IndexOf(SummaryDescriptor summaryDescriptor)
		{
			return list.IndexOf(summaryDescriptor);
		}

		public void Add(SummaryDescriptor sd)
		{
			own.Add(sd);
			owner.OnDescriptorChanged("Summaries");
		}

		public void Remove(SummaryDescriptor sd)
		{
			own.Remove(sd);
			owner.OnDescriptorChanged("Summaries");
		}

		public void Clear()
		{
			own.Clear();
			list.Clear();
		}

		internal void Sync()
		{
			list.Clear();
			list.AddRange(own);
			foreach (SummaryRowDescriptor row in owner.SummaryRows)
				foreach (SummaryColumnDescriptor col in row.SummaryColumns)
				{
					SummaryDescriptor sd = col.SummaryDescriptor;
					if (sd != null && !list.Contains(sd))
						list.Add(sd);
				}
		}

		public IEnumerator GetEnumerator()
		{
			Sync();
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// One summary cell: a statistic (SummaryType) of a field (DataMember), shown with Format ("{Sum:N2}"). Tells the
	/// item properties of the table whose summary row holds it (none while it belongs to none).
	/// </summary>
	public class SummaryColumnDescriptor : DescriptorBase, IItemPropertiesSource
	{
		internal SummaryColumnDescriptorCollection collection;
		private string name;
		private string dataMember;
		private SummaryType summaryType;
		private string format;
		private SummaryDescriptor summaryDescriptor;

		public SummaryColumnDescriptor()
		{
		}

		public SummaryColumnDescriptor(string name, SummaryType summaryType, string dataMember, string format)
		{
			this.name = name;
			this.summaryType = summaryType;
			this.dataMember = dataMember;
			this.format = format;
		}

		public string Name { get { return name; } set { name = value; summaryDescriptor = null; } }
		public virtual string DataMember { get { return dataMember; } set { dataMember = value; summaryDescriptor = null; } }
		public SummaryType SummaryType { get { return summaryType; } set { summaryType = value; summaryDescriptor = null; } }

		/// <summary>Text with placeholders such as "{Sum}" or "{Average:#.00}", filled from the computed summary.</summary>
		public virtual string Format { get { return format; } set { format = value; } }

		/// <summary>The summary the engine computes for this column.</summary>
		public SummaryDescriptor SummaryDescriptor
		{
			get
			{
				if (summaryDescriptor == null && dataMember != null && dataMember.Length > 0)
					summaryDescriptor = new SummaryDescriptor(name, dataMember, summaryType);
				return summaryDescriptor;
			}
		}

		/// <summary>Fills Format's placeholders from a computed summary; without Format, the SummaryType's value.</summary>
		public string GetDisplayText(ITreeTableSummary summary)
		{
			if (summary == null)
				return string.Empty;
			if (format == null || format.Length == 0)
				return Convert.ToString(SummaryDescriptor.GetSummaryValue(summary), CultureInfo.CurrentCulture);
			return StatisticSummary.FormatSummary(format, summary);
		}

		public PropertyDescriptorCollection GetItemProperties()
		{
			SummaryRowDescriptor row = collection != null ? collection.owner : null;
			TableDescriptor td = row != null && row.collection != null ? row.collection.owner : null;
			return td != null && td.itemProperties != null ? td.itemProperties : PropertyDescriptorCollection.Empty;
		}

		public override string GetName()
		{
			return name;
		}
	}

	/// <summary>The columns of a summary row (an ICollection, so the XML schema reads its items by their type).</summary>
	public class SummaryColumnDescriptorCollection : ICollection
	{
		private ArrayList list = new ArrayList();
		internal SummaryRowDescriptor owner;

		public int Count { get { return list.Count; } }
		public SummaryColumnDescriptor this[int index] { get { return (SummaryColumnDescriptor)list[index]; } }

		public SummaryColumnDescriptor this[string name]
		{
			get
			{
				foreach (SummaryColumnDescriptor c in list)
					if (c.Name == name)
						return c;
				return null;
			}
		}

		public int Add(SummaryColumnDescriptor column)
		{
			column.collection = this;
			return list.Add(column);
		}

		public void Remove(SummaryColumnDescriptor column)
		{
			column.collection = null;
			list.Remove(column);
		}

		public void Clear()
		{
			foreach (SummaryColumnDescriptor column in list)
				column.collection = null;
			list.Clear();
		}

		public int IndexOf(SummaryColumnDescriptor column)
		{
			return list.IndexOf(column);
		}

		public void CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}

		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>A summary row shown at the end of every group (and of the table).</summary>
	public class SummaryRowDescriptor : DescriptorBase
	{
		internal SummaryRowDescriptorCollection collection;
		private string name;
		private string title;
		private bool visible = true;
		private SummaryColumnDescriptorCollection summaryColumns;

		public SummaryRowDescriptor()
		{
		}

		public SummaryRowDescriptor(string name, string title)
		{
			this.name = name;
			this.title = title;
		}

		public string Name { get { return name; } set { name = value; } }
		public string Title { get { return title; } set { title = value; } }
		public bool Visible { get { return visible; } set { visible = value; } }

		public SummaryColumnDescriptorCollection SummaryColumns
		{
			get
			{
				if (summaryColumns == null)
				{
					summaryColumns = CreateSummaryColumnDescriptorCollection();
					summaryColumns.owner = this;
				}
				return summaryColumns;
			}
		}

		protected virtual SummaryColumnDescriptorCollection CreateSummaryColumnDescriptorCollection()
		{
			return new SummaryColumnDescriptorCollection();
		}

		public override string GetName()
		{
			return name;
		}
	}

	/// <summary>The summary rows of a table descriptor (an ICollection, so the XML schema reads its items by their type).</summary>
	public class SummaryRowDescriptorCollection : ICollection
	{
		private ArrayList list = new ArrayList();
		internal TableDescriptor owner;

		public int Count { get { return list.Count; } }
		public SummaryRowDescriptor this[int index] { get { return (SummaryRowDescriptor)list[index]; } }

		public int Add(SummaryRowDescriptor row)
		{
			row.collection = this;
			int i = list.Add(row);
			Changed();
			return i;
		}

		public void Remove(SummaryRowDescriptor row)
		{
			row.collection = null;
			list.Remove(row);
			Changed();
		}

		public void Clear()
		{
			foreach (SummaryRowDescriptor row in list)
				row.collection = null;
			list.Clear();
			Changed();
		}

		public int IndexOf(object row)
		{
			return list.IndexOf(row);
		}

		private void Changed()
		{
			if (owner != null)
				owner.OnDescriptorChanged("SummaryRows");
		}

		void ICollection.CopyTo(Array array, int index) { list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>A summary that keeps all values of a field (Values, in record order).</summary>
	public class VectorSummary : ITreeTableSummary
	{
		private object[] values;

		public VectorSummary(ICollection values)
		{
			this.values = new object[values.Count];
			values.CopyTo(this.values, 0);
		}

		public object[] Values { get { return values; } }
	}
}

namespace Syncfusion.Grouping.Summaries
{
	/// <summary>Count, Sum, Average, Minimum and Maximum of a list of field values (null/DBNull values are skipped).</summary>
	public class StatisticSummary : ITreeTableSummary
	{
		private int count;
		private double sum;
		private object minimum;
		private object maximum;
		private bool numeric = true;

		public StatisticSummary(ICollection values)
		{
			foreach (object v in values)
			{
				if (v == null || v is DBNull)
					continue;
				count++;
				if (numeric && IsNumeric(v))
					sum += Convert.ToDouble(v, CultureInfo.InvariantCulture);
				else
					numeric = false;
				if (v is IComparable)
				{
					if (minimum == null || ((IComparable)v).CompareTo(minimum) < 0)
						minimum = v;
					if (maximum == null || ((IComparable)v).CompareTo(maximum) > 0)
						maximum = v;
				}
			}
		}

		private static bool IsNumeric(object v)
		{
			switch (Type.GetTypeCode(v.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}

		[Browsable(true)]
		public int Count { get { return count; } }

		[Browsable(true)]
		public double Sum { get { return numeric ? sum : 0; } }

		[Browsable(true)]
		public double Average { get { return numeric && count > 0 ? sum / count : 0; } }

		[Browsable(true)]
		public object Minimum { get { return minimum; } }

		[Browsable(true)]
		public object Maximum { get { return maximum; } }

		/// <summary>Replaces "{Property}" or "{Property:format}" placeholders with the summary's property values.</summary>
		public static string FormatSummary(string format, ITreeTableSummary summary)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i = 0;
			while (i < format.Length)
			{
				int open = format.IndexOf('{', i);
				int close = open == -1 ? -1 : format.IndexOf('}', open);
				if (open == -1 || close == -1)
				{
					sb.Append(format.Substring(i));
					break;
				}
				sb.Append(format.Substring(i, open - i));
				string inner = format.Substring(open + 1, close - open - 1);
				string prop = inner, fmt = null;
				int colon = inner.IndexOf(':');
				if (colon != -1)
				{
					prop = inner.Substring(0, colon);
					fmt = inner.Substring(colon + 1);
				}
				PropertyDescriptor pd = TypeDescriptor.GetProperties(summary).Find(prop.Trim(), true);
				if (pd == null)
					sb.Append(format.Substring(open, close - open + 1));
				else
				{
					object v = pd.GetValue(summary);
					IFormattable f = v as IFormattable;
					sb.Append(f != null ? f.ToString(fmt, CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture));
				}
				i = close + 1;
			}
			return sb.ToString();
		}
	}
}
