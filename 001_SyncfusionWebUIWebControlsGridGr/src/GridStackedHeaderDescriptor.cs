/*
 * Stacked headers: rows of headers above the column headers, each header spanning a set of visible
 * columns. A stacked header row descriptor holds stacked header descriptors; a stacked header
 * descriptor names the visible columns it spans.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A visible column spanned by a stacked header.
	/// </summary>
	[TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridStackedHeaderVisibleColumnDescriptor : DescriptorBase
	{
		private string name;

		public GridStackedHeaderVisibleColumnDescriptor()
		{
		}

		public GridStackedHeaderVisibleColumnDescriptor(string name)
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
	}

	/// <summary>
	/// The visible columns of a stacked header.
	/// </summary>
	public class GridStackedHeaderVisibleColumnDescriptorCollection : ICollection
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public GridStackedHeaderVisibleColumnDescriptor this[int index]
		{
			get { return (GridStackedHeaderVisibleColumnDescriptor)list[index]; }
		}

		public int Add(GridStackedHeaderVisibleColumnDescriptor column)
		{
			return list.Add(column);
		}

		public int Add(string name)
		{
			return Add(new GridStackedHeaderVisibleColumnDescriptor(name));
		}

		public bool Contains(string name)
		{
			foreach (GridStackedHeaderVisibleColumnDescriptor vc in list)
			{
				if (string.Compare(vc.Name, name, true, CultureInfo.InvariantCulture) == 0)
					return true;
			}
			return false;
		}

		public void CopyTo(GridStackedHeaderVisibleColumnDescriptor[] array, int index)
		{
			list.CopyTo(array, index);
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
			get { return list.SyncRoot; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// A header spanning several visible columns.
	/// </summary>
	[TypeConverter(typeof(GridStackedHeaderDescriptorTypeConverter))]
	public class GridStackedHeaderDescriptor : DescriptorBase, IGridTableCellAppearanceSource
	{
		private string name;
		private string headerText;
		private GridStackedHeaderVisibleColumnDescriptorCollection visibleColumns = new GridStackedHeaderVisibleColumnDescriptorCollection();
		private GridTableCellAppearance appearance;

		public GridStackedHeaderDescriptor()
		{
		}

		public GridStackedHeaderDescriptor(string name)
		{
			this.name = name;
		}

		public GridStackedHeaderDescriptor(string name, string headerText)
		{
			this.name = name;
			this.headerText = headerText;
		}

		public GridStackedHeaderDescriptor(string name, GridStackedHeaderVisibleColumnDescriptor[] visibleColumns)
			: this(name, null, visibleColumns)
		{
		}

		public GridStackedHeaderDescriptor(string name, string headerText, GridStackedHeaderVisibleColumnDescriptor[] visibleColumns)
		{
			this.name = name;
			this.headerText = headerText;
			if (visibleColumns != null)
			{
				foreach (GridStackedHeaderVisibleColumnDescriptor vc in visibleColumns)
					this.visibleColumns.Add(vc);
			}
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The text of the header; its name when no text was given.
		/// </summary>
		public string HeaderText
		{
			get { return headerText != null ? headerText : name; }
			set { headerText = value; }
		}

		public bool ShouldSerializeHeaderText()
		{
			return headerText != null && headerText != name;
		}

		public GridStackedHeaderVisibleColumnDescriptorCollection VisibleColumns
		{
			get { return visibleColumns; }
		}

		[XmlIgnore]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
		}

		public override string GetName()
		{
			return name;
		}

		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{
			return Appearance;
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
		}
	}

	/// <summary>
	/// A row of stacked headers.
	/// </summary>
	[TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridStackedHeaderRowDescriptor : DescriptorBase
	{
		private string name;
		private ArrayList headers = new ArrayList();

		public GridStackedHeaderRowDescriptor()
		{
		}

		public GridStackedHeaderRowDescriptor(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The stacked headers of the row (GridStackedHeaderDescriptor items).
		/// </summary>
		[XmlArrayItem(typeof(GridStackedHeaderDescriptor))]
		public IList Headers
		{
			get { return headers; }
		}

		public override string GetName()
		{
			return name;
		}
	}

	/// <summary>
	/// The stacked header rows of a table descriptor, shown top down above the column headers.
	/// </summary>
	public class GridStackedHeaderRowDescriptorCollection : CollectionBase
	{
		private GridTableDescriptor owner;

		internal GridStackedHeaderRowDescriptorCollection(GridTableDescriptor owner)
		{
			this.owner = owner;
		}

		public GridStackedHeaderRowDescriptor this[int index]
		{
			get { return (GridStackedHeaderRowDescriptor)List[index]; }
		}

		public int Add(GridStackedHeaderRowDescriptor row)
		{
			return List.Add(row);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			owner.OnStackedHeaderRowsChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			owner.OnStackedHeaderRowsChanged();
		}

		protected override void OnClearComplete()
		{
			owner.OnStackedHeaderRowsChanged();
		}
	}

	/// <summary>
	/// A row of stacked headers shown above the column headers, in the column header section.
	/// </summary>
	public class GridStackedHeaderRow : GridColumnHeaderRow
	{
		private GridStackedHeaderRowDescriptor stackedHeaderRowDescriptor;

		public GridStackedHeaderRow(ColumnHeaderSection parent, GridStackedHeaderRowDescriptor stackedHeaderRowDescriptor)
			: base(parent)
		{
			this.stackedHeaderRowDescriptor = stackedHeaderRowDescriptor;
		}

		public override DisplayElementKind Kind
		{
			get { return DisplayElementKind.Header; }
		}

		public GridStackedHeaderRowDescriptor StackedHeaderRowDescriptor
		{
			get { return stackedHeaderRowDescriptor; }
		}
	}

	/// <summary>
	/// A list of stacked header rows.
	/// </summary>
	public class GridStackedHeaderRowCollection : ArrayList
	{
	}
}
