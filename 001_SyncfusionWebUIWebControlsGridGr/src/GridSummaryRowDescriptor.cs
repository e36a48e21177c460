/*
 * Summary rows of the grid: a summary row descriptor (name, title, title template, appearance)
 * holds summary column descriptors (name, summary type, data member, format, the column it is shown
 * in, display template, style). The engine computes the summaries; GridTable shows each summary
 * column in the visible column named by DisplayColumn (else the column of its DataMember).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A summary shown in a summary row.
	/// </summary>
	[TypeConverter(typeof(GridSummaryColumnDescriptorTypeConverter))]
	public class GridSummaryColumnDescriptor : SummaryColumnDescriptor, IGridTableCellAppearanceSource
	{
		private string displayColumn;
		private ITemplate displayTemplate;
		private GridTableCellStyleInfo style;
		private GridTableCellAppearance appearance;

		public GridSummaryColumnDescriptor()
		{
		}

		public GridSummaryColumnDescriptor(string name, SummaryType summaryType, string dataMember, string format)
			: base(name, summaryType, dataMember, format)
		{
		}

		/// <summary>
		/// Text with placeholders of the summary's values, offered in the property grid.
		/// </summary>
		[TypeConverter(typeof(GridSummaryColumnDescriptorFormatConverter))]
		public override string Format
		{
			get { return base.Format; }
			set { base.Format = value; }
		}

		/// <summary>
		/// The field the summary is computed over; the property grid offers the table's item properties.
		/// </summary>
		[TypeConverter(typeof(GridSummaryColumnDescriptorDataMemberConverter))]
		public override string DataMember
		{
			get { return base.DataMember; }
			set { base.DataMember = value; }
		}

		/// <summary>
		/// Name of the column the summary is shown in; the column of DataMember when empty.
		/// </summary>
		[DefaultValue("")]
		public string DisplayColumn
		{
			get { return displayColumn != null ? displayColumn : string.Empty; }
			set { displayColumn = value; }
		}

		public bool ShouldSerializeDisplayColumn()
		{
			return displayColumn != null && displayColumn.Length > 0;
		}

		[Browsable(false), XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate DisplayTemplate
		{
			get { return displayTemplate; }
			set { displayTemplate = value; }
		}

		/// <summary>
		/// Style settings of the summary cell; they take precedence over the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), XmlIgnore]
		public GridTableCellStyleInfo Style
		{
			get
			{
				if (style == null)
					style = new GridTableCellStyleInfo();
				return style;
			}
		}

		internal GridTableCellStyleInfo GetStyleIfCreated()
		{
			return style;
		}

		public bool ShouldSerializeStyle()
		{
			return style != null && !style.IsEmpty;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), XmlIgnore]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
		}

		internal GridTableCellAppearance GetAppearanceIfCreated()
		{
			return appearance;
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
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
	/// A summary row: a title and the summaries shown in it.
	/// </summary>
	[TypeConverter(typeof(GridSummaryRowDescriptorTypeConverter)), XmlInclude(typeof(GridSummaryColumnDescriptor))]
	public class GridSummaryRowDescriptor : SummaryRowDescriptor, IGridTableCellAppearanceSource
	{
		private ITemplate titleTemplate;
		private GridTableCellAppearance appearance;

		public GridSummaryRowDescriptor()
		{
		}

		public GridSummaryRowDescriptor(string name, GridSummaryColumnDescriptor[] summaryColumns)
			: this(name, null, summaryColumns)
		{
		}

		public GridSummaryRowDescriptor(string name, string title, GridSummaryColumnDescriptor[] summaryColumns)
			: base(name, title)
		{
			if (summaryColumns != null)
			{
				foreach (GridSummaryColumnDescriptor scd in summaryColumns)
					SummaryColumns.Add(scd);
			}
		}

		public bool ShouldSerializeTitle()
		{
			return Title != null && Title.Length > 0;
		}

		[Browsable(false), XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate TitleTemplate
		{
			get { return titleTemplate; }
			set { titleTemplate = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), XmlIgnore]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
		}

		internal GridTableCellAppearance GetAppearanceIfCreated()
		{
			return appearance;
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
		}

		/// <summary>
		/// The summary column shown in the given grid column, or null.
		/// </summary>
		internal GridSummaryColumnDescriptor GetSummaryColumnFor(GridColumnDescriptor column)
		{
			if (column == null)
				return null;
			foreach (SummaryColumnDescriptor sc in SummaryColumns)
			{
				GridSummaryColumnDescriptor scd = sc as GridSummaryColumnDescriptor;
				if (scd == null)
					continue;
				string target = scd.DisplayColumn.Length > 0 ? scd.DisplayColumn : scd.DataMember;
				if (target != null && (string.Compare(target, column.Name, true) == 0 || string.Compare(target, column.MappingName, true) == 0))
					return scd;
			}
			return null;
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
	/// The summary rows of a <see cref="GridTableDescriptor"/>.
	/// </summary>
	public class GridSummaryRowDescriptorCollection : SummaryRowDescriptorCollection
	{
		public new GridSummaryRowDescriptor this[int index]
		{
			get { return (GridSummaryRowDescriptor)base[index]; }
		}

		public new GridSummaryRowDescriptorCollectionEnumerator GetEnumerator()
		{
			return new GridSummaryRowDescriptorCollectionEnumerator(this);
		}
	}

	/// <summary>
	/// A summary row shown in a group.
	/// </summary>
	public class GridSummaryRow : SummaryRow
	{
		public GridSummaryRow(SummarySection parent, SummaryRowDescriptor summaryRowDescriptor)
			: base(parent, summaryRowDescriptor)
		{
		}

		public new GridSummaryRowDescriptor SummaryRowDescriptor
		{
			get { return base.SummaryRowDescriptor as GridSummaryRowDescriptor; }
		}
	}

	/// <summary>
	/// A list of summary rows.
	/// </summary>
	public class GridSummaryRowCollection : ArrayList
	{
	}
}
