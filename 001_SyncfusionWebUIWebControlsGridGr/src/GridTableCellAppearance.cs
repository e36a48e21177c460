/*
 * The appearance of the cells of a grid table: one named GridTableCellStyleInfo per group of
 * cells (AnyCell, AnyRecordFieldCell, RecordFieldCell, ColumnHeaderCell, RowHeaderCell, ...). For a
 * cell kind, GetStyle gives the most specific of these styles and GetBaseStyles the more general
 * ones, e.g. a record field cell reads RecordFieldCell, then AnyRecordFieldCell, then AnyCell.
 * Default holds the grid's defaults, among them the CellType each kind of cell renders as.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Named cell styles for the kinds of cells of a grid table.
	/// </summary>
	[TypeConverter(typeof(GridTableCellAppearanceTypeConverter))]
	public class GridTableCellAppearance : IDisposable, IXmlSerializable
	{
		#region Names
		private const string AnyCellName = "AnyCell";
		private const string AnyRecordFieldCellName = "AnyRecordFieldCell";
		private const string RecordFieldCellName = "RecordFieldCell";
		private const string AlternateRecordFieldCellName = "AlternateRecordFieldCell";
		private const string AddNewRecordFieldCellName = "AddNewRecordFieldCell";
		private const string AnyHeaderCellName = "AnyHeaderCell";
		private const string ColumnHeaderCellName = "ColumnHeaderCell";
		private const string RowHeaderCellName = "RowHeaderCell";
		private const string TopLeftHeaderCellName = "TopLeftHeaderCell";
		private const string GroupHeaderRowHeaderCellName = "GroupHeaderRowHeaderCell";
		private const string RecordPlusMinusCellName = "RecordPlusMinusCell";
		private const string RecordPreviewCellName = "RecordPreviewCell";
		private const string GroupCaptionCellName = "GroupCaptionCell";
		private const string GroupCaptionPlusMinusCellName = "GroupCaptionPlusMinusCell";
		private const string GroupIndentCellName = "GroupIndentCell";
		private const string FilterBarCellName = "FilterBarCell";
		private const string AnySummaryCellName = "AnySummaryCell";
		private const string SummaryTitleCellName = "SummaryTitleCell";
		private const string SummaryFieldCellName = "SummaryFieldCell";
		private const string SummaryFillRowCellName = "SummaryFillRowCell";
		private const string NestedTableCellName = "NestedTableCell";
		private const string EmptyCellName = "EmptyCell";

		/// <summary>
		/// For each cell kind, the names of the styles that apply, most specific first.
		/// </summary>
		private static string[] GetStyleNames(GridTableCellType tableCellType)
		{
			switch (tableCellType)
			{
				case GridTableCellType.EmptyCell:
					return new string[] { EmptyCellName, AnyCellName };
				case GridTableCellType.DataCell:
					return new string[] { RecordFieldCellName, AnyRecordFieldCellName, AnyCellName };
				case GridTableCellType.AnyRecordFieldCell:
					return new string[] { AnyRecordFieldCellName, AnyCellName };
				case GridTableCellType.AddNewRecordFieldCell:
					return new string[] { AddNewRecordFieldCellName, AnyRecordFieldCellName, AnyCellName };
				case GridTableCellType.RecordRowHeaderCell:
				case GridTableCellType.AlternateRecordRowHeaderCell:
				case GridTableCellType.AddNewRecordRowHeaderCell:
					return new string[] { RowHeaderCellName, AnyHeaderCellName, AnyCellName };
				case GridTableCellType.TopLeftHeaderCell:
					return new string[] { TopLeftHeaderCellName, RowHeaderCellName, AnyHeaderCellName, AnyCellName };
				case GridTableCellType.GroupHeaderRowHeaderCell:
					return new string[] { GroupHeaderRowHeaderCellName, RowHeaderCellName, AnyHeaderCellName, AnyCellName };
				case GridTableCellType.CaptionCellsInCaptionRow:
					return new string[] { ColumnHeaderCellName, AnyHeaderCellName, AnyCellName };
				case GridTableCellType.RecordPlusMinusCell:
					return new string[] { RecordPlusMinusCellName, AnyCellName };
				case GridTableCellType.RecordPreviewCell:
					return new string[] { RecordPreviewCellName, AnyCellName };
				case GridTableCellType.GroupCaptionCell:
					return new string[] { GroupCaptionCellName, AnyCellName };
				case GridTableCellType.GroupCaptionPlusMinusCell:
					return new string[] { GroupCaptionPlusMinusCellName, AnyCellName };
				case GridTableCellType.GroupIndentCell:
					return new string[] { GroupIndentCellName, AnyCellName };
				case GridTableCellType.FilterBarCell:
					return new string[] { FilterBarCellName, AnyCellName };
				case GridTableCellType.SummaryTitleCell:
					return new string[] { SummaryTitleCellName, AnySummaryCellName, AnyCellName };
				case GridTableCellType.SummaryFieldCell:
					return new string[] { SummaryFieldCellName, AnySummaryCellName, AnyCellName };
				case GridTableCellType.SummaryFillRowCell:
					return new string[] { SummaryFillRowCellName, AnySummaryCellName, AnyCellName };
				case GridTableCellType.NestedTableCell:
					return new string[] { NestedTableCellName, AnyCellName };
				default:
					return new string[] { AnyCellName };
			}
		}
		#endregion

		#region Default
		private static GridTableCellAppearance defaultAppearance;

		/// <summary>
		/// The grid's default appearance: the CellType each kind of cell renders as, and the
		/// alignment of summary values. It is applied last, after all other appearances.
		/// </summary>
		public static GridTableCellAppearance Default
		{
			get
			{
				if (defaultAppearance == null)
				{
					GridTableCellAppearance appearance = new GridTableCellAppearance();
					appearance.GetNamedStyle(AnyCellName).CellType = "Static";
					appearance.GetNamedStyle(AnyRecordFieldCellName).CellType = "TextBox";
					appearance.GetNamedStyle(ColumnHeaderCellName).CellType = "ColumnHeaderCell";
					appearance.GetNamedStyle(RowHeaderCellName).CellType = "RowHeaderCell";
					appearance.GetNamedStyle(RecordPlusMinusCellName).CellType = "PushButton";
					appearance.GetNamedStyle(GroupCaptionPlusMinusCellName).CellType = "PushButton";
					appearance.GetNamedStyle(GroupIndentCellName).CellType = "IndentCell";
					appearance.GetNamedStyle(FilterBarCellName).CellType = "FilterBarCell";
					appearance.GetNamedStyle(SummaryFieldCellName).HorizontalAlignment = GridHorizontalAlignment.Right;
					defaultAppearance = appearance;
				}
				return defaultAppearance;
			}
		}
		#endregion

		private readonly IGridTableCellAppearanceSource source;
		private readonly Dictionary<string, GridTableCellStyleInfo> styles = new Dictionary<string, GridTableCellStyleInfo>();
		private string[] propertyFilter;
		private GridTableCellStyleInfoChangedEventHandler changed;

		/// <summary>
		/// Occurs when a property of one of the styles changed.
		/// </summary>
		public event GridTableCellStyleInfoChangedEventHandler Changed
		{
			add { changed += value; }
			remove { changed -= value; }
		}

		public GridTableCellAppearance()
		{
		}

		/// <summary>
		/// An appearance owned by source, which is told about every change.
		/// </summary>
		public GridTableCellAppearance(IGridTableCellAppearanceSource source)
		{
			this.source = source;
		}

		#region Named styles
		internal GridTableCellStyleInfo GetNamedStyle(string name)
		{
			GridTableCellStyleInfo style;
			if (!styles.TryGetValue(name, out style))
			{
				style = new GridTableCellStyleInfo();
				style.Changed += delegate(object sender, StyleChangedEventArgs e)
				{
					OnChanged(new GridTableCellStyleInfoChangedEventArgs(name, e.Property));
				};
				styles[name] = style;
			}
			return style;
		}

		private void OnChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
			if (changed != null)
				changed(this, e);
			if (source != null)
				source.RaiseAppearanceChanged(e);
		}

		/// <summary>
		/// The names and styles that have a value set.
		/// </summary>
		internal List<KeyValuePair<string, GridTableCellStyleInfo>> GetModifiedStyles()
		{
			List<KeyValuePair<string, GridTableCellStyleInfo>> list = new List<KeyValuePair<string, GridTableCellStyleInfo>>();
			foreach (KeyValuePair<string, GridTableCellStyleInfo> pair in styles)
				if (!pair.Value.IsEmpty)
					list.Add(pair);
			return list;
		}

		/// <summary>Every cell of the table.</summary>
		public GridTableCellStyleInfo AnyCell { get { return GetNamedStyle(AnyCellName); } }
		/// <summary>Every field cell of a record (normal, alternate and add-new rows).</summary>
		public GridTableCellStyleInfo AnyRecordFieldCell { get { return GetNamedStyle(AnyRecordFieldCellName); } }
		/// <summary>The field cells of records.</summary>
		public GridTableCellStyleInfo RecordFieldCell { get { return GetNamedStyle(RecordFieldCellName); } }
		/// <summary>The field cells of alternate records (every second record).</summary>
		public GridTableCellStyleInfo AlternateRecordFieldCell { get { return GetNamedStyle(AlternateRecordFieldCellName); } }
		/// <summary>The column header cells.</summary>
		public GridTableCellStyleInfo ColumnHeaderCell { get { return GetNamedStyle(ColumnHeaderCellName); } }
		/// <summary>Every row header cell.</summary>
		public GridTableCellStyleInfo RowHeaderCell { get { return GetNamedStyle(RowHeaderCellName); } }
		/// <summary>The row header cells of header, caption and filter bar rows.</summary>
		public GridTableCellStyleInfo TopLeftHeaderCell { get { return GetNamedStyle(TopLeftHeaderCellName); } }
		/// <summary>The row header cells of group header rows.</summary>
		public GridTableCellStyleInfo GroupHeaderRowHeaderCell { get { return GetNamedStyle(GroupHeaderRowHeaderCellName); } }
		/// <summary>The preview cells below records.</summary>
		public GridTableCellStyleInfo RecordPreviewCell { get { return GetNamedStyle(RecordPreviewCellName); } }
		/// <summary>The caption cells of groups.</summary>
		public GridTableCellStyleInfo GroupCaptionCell { get { return GetNamedStyle(GroupCaptionCellName); } }
		/// <summary>The expand/collapse buttons of group captions.</summary>
		public GridTableCellStyleInfo GroupCaptionPlusMinusCell { get { return GetNamedStyle(GroupCaptionPlusMinusCellName); } }
		/// <summary>The indent cells of groups.</summary>
		public GridTableCellStyleInfo GroupIndentCell { get { return GetNamedStyle(GroupIndentCellName); } }
		/// <summary>The filter bar cells.</summary>
		public GridTableCellStyleInfo FilterBarCell { get { return GetNamedStyle(FilterBarCellName); } }
		/// <summary>Every summary cell.</summary>
		public GridTableCellStyleInfo AnySummaryCell { get { return GetNamedStyle(AnySummaryCellName); } }

		/// <summary>
		/// The most specific style for a kind of cell.
		/// </summary>
		public GridTableCellStyleInfo GetStyle(GridTableCellType tableCellType)
		{
			return GetNamedStyle(GetStyleNames(tableCellType)[0]);
		}

		/// <summary>
		/// The more general styles for a kind of cell, most specific first.
		/// </summary>
		public GridTableCellStyleInfo[] GetBaseStyles(GridTableCellType tableCellType)
		{
			string[] names = GetStyleNames(tableCellType);
			GridTableCellStyleInfo[] bases = new GridTableCellStyleInfo[names.Length - 1];
			for (int i = 1; i < names.Length; i++)
				bases[i - 1] = GetNamedStyle(names[i]);
			return bases;
		}

		/// <summary>
		/// True when the most specific style for the kind of cell has a value set.
		/// </summary>
		public bool IsModifiedStyle(GridTableCellType tableCellType)
		{
			GridTableCellStyleInfo style;
			return styles.TryGetValue(GetStyleNames(tableCellType)[0], out style) && !style.IsEmpty;
		}

		/// <summary>
		/// True when any style has a value set.
		/// </summary>
		public bool IsModified
		{
			get
			{
				foreach (GridTableCellStyleInfo style in styles.Values)
					if (!style.IsEmpty)
						return true;
				return false;
			}
		}
		#endregion

		/// <summary>
		/// The property names a property grid shows, in this order (null: all).
		/// </summary>
		[Browsable(false)]
		public string[] PropertyFilter
		{
			get { return propertyFilter; }
			set { propertyFilter = value; }
		}

		/// <summary>
		/// Makes every style a copy of the same style of appearance.
		/// </summary>
		public void InitializeFrom(GridTableCellAppearance appearance)
		{
			Reset();
			ModifyAppearance(appearance, StyleModifyType.Override);
		}

		/// <summary>
		/// Merges every style of appearance into the same style here (see StyleModifyType).
		/// </summary>
		public void ModifyAppearance(GridTableCellAppearance appearance, StyleModifyType modifyType)
		{
			if (appearance == null || appearance == this)
				return;
			foreach (KeyValuePair<string, GridTableCellStyleInfo> pair in appearance.styles)
			{
				if (!pair.Value.IsEmpty)
					GetNamedStyle(pair.Key).ModifyStyle(pair.Value, modifyType);
			}
		}

		/// <summary>
		/// Clears every style.
		/// </summary>
		public void Reset()
		{
			foreach (GridTableCellStyleInfo style in styles.Values)
				if (!style.IsEmpty)
					style.CopyFrom(new GridTableCellStyleInfo());
		}

		#region Xml
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		// The schema XML (view state, WriteXmlSchema) writes and reads an appearance as the look and feel does.
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			GridGroupingLookAndFeel.WriteAppearance(writer, this);
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			GridGroupingLookAndFeel.ReadAppearance((XmlElement)new XmlDocument().ReadNode(reader), this);
		}
		#endregion

		public void Dispose()
		{
			changed = null;
			styles.Clear();
		}

		public override string ToString()
		{
			List<string> names = new List<string>();
			foreach (KeyValuePair<string, GridTableCellStyleInfo> pair in styles)
				if (!pair.Value.IsEmpty)
					names.Add(pair.Key);
			return names.Count == 0 ? "(Default)" : string.Join(", ", names.ToArray());
		}
	}
}
