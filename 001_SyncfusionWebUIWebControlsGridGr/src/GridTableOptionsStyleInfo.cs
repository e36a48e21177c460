/*
 * Table-wide options of a grid table (row header, row heights, sorting and dragging of columns,
 * selection colours, list box selection mode) kept as a style: only the options that were set are
 * stored, the others read their default. Default is one shared instance (the skins start from it);
 * Reset drops it so the next Default is fresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Styles;
using SelectionMode = Syncfusion.Web.UI.WebControls.Shared.SelectionMode;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region GridTableOptionsStyleInfoStore
	/// <summary>
	/// The value store of <see cref="GridTableOptionsStyleInfo"/> and the table of its options.
	/// </summary>
	[Serializable]
	[StaticDataField("sd")]
	public class GridTableOptionsStyleInfoStore : StyleInfoStore
	{
		private static StaticData sd = new StaticData(typeof(GridTableOptionsStyleInfoStore), typeof(GridTableOptionsStyleInfo), false);

		protected override StaticData StaticDataStore
		{
			get { return sd; }
		}

		internal static StaticData StaticData
		{
			get { return sd; }
		}

		public static readonly StyleInfoProperty AllowSortColumnsProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowSortColumns");
		public static readonly StyleInfoProperty AllowDragColumnsProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowDragColumns");
		public static readonly StyleInfoProperty ShowRowHeaderProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowRowHeader");
		public static readonly StyleInfoProperty RowHeaderWidthProperty = sd.CreateStyleInfoProperty(typeof(int), "RowHeaderWidth");
		public static readonly StyleInfoProperty ColumnHeaderRowHeightProperty = sd.CreateStyleInfoProperty(typeof(int), "ColumnHeaderRowHeight");
		public static readonly StyleInfoProperty RecordRowHeightProperty = sd.CreateStyleInfoProperty(typeof(int), "RecordRowHeight");
		public static readonly StyleInfoProperty RecordMouseHoverColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "RecordMouseHoverColor");
		public static readonly StyleInfoProperty SelectionBackColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionBackColor");
		public static readonly StyleInfoProperty SelectionTextColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionTextColor");
		public static readonly StyleInfoProperty SelectionUnfocusedBackColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionUnfocusedBackColor");
		public static readonly StyleInfoProperty SelectionUnfocusedTextColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionUnfocusedTextColor");
		public static readonly StyleInfoProperty ListBoxSelectionModeProperty = sd.CreateStyleInfoProperty(typeof(SelectionMode), "ListBoxSelectionMode");

		public GridTableOptionsStyleInfoStore()
		{
		}

		protected GridTableOptionsStyleInfoStore(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override object Clone()
		{
			StyleInfoStore clone = new GridTableOptionsStyleInfoStore();
			this.CopyTo(clone);
			return clone;
		}
	}
	#endregion

	/// <summary>
	/// Table-wide options of a grid table.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(GridTableOptionsStyleInfoConverter))]
	public class GridTableOptionsStyleInfo : StyleInfoBase
	{
		private static GridTableOptionsStyleInfo defaultOptions;

		public GridTableOptionsStyleInfo()
			: base(new GridTableOptionsStyleInfoStore())
		{
		}

		/// <summary>
		/// The shared default options; changes made to it stay until <see cref="Reset"/>.
		/// </summary>
		public static GridTableOptionsStyleInfo Default
		{
			get
			{
				if (defaultOptions == null)
					defaultOptions = new GridTableOptionsStyleInfo();
				return defaultOptions;
			}
		}

		/// <summary>
		/// Drops the shared default options; the next <see cref="Default"/> is a fresh instance.
		/// </summary>
		public static void Reset()
		{
			defaultOptions = null;
		}

		/// <summary>Whether clicking a column header sorts by it (default true).</summary>
		public bool AllowSortColumns
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.AllowSortColumnsProperty, true); }
			set { SetValue(GridTableOptionsStyleInfoStore.AllowSortColumnsProperty, value); }
		}

		/// <summary>Whether column headers can be dragged (default true).</summary>
		public bool AllowDragColumns
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.AllowDragColumnsProperty, true); }
			set { SetValue(GridTableOptionsStyleInfoStore.AllowDragColumnsProperty, value); }
		}

		/// <summary>Whether rows have a row header cell (default false).</summary>
		public bool ShowRowHeader
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.ShowRowHeaderProperty, false); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowRowHeaderProperty, value); }
		}

		/// <summary>Width of the row header column in pixels (default 20).</summary>
		public int RowHeaderWidth
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.RowHeaderWidthProperty, 20); }
			set { SetValue(GridTableOptionsStyleInfoStore.RowHeaderWidthProperty, value); }
		}

		/// <summary>Height of the column header row in pixels (default 0: as the content needs).</summary>
		public int ColumnHeaderRowHeight
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.ColumnHeaderRowHeightProperty, 0); }
			set { SetValue(GridTableOptionsStyleInfoStore.ColumnHeaderRowHeightProperty, value); }
		}

		/// <summary>Height of a record row in pixels (default 0: as the content needs).</summary>
		public int RecordRowHeight
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.RecordRowHeightProperty, 0); }
			set { SetValue(GridTableOptionsStyleInfoStore.RecordRowHeightProperty, value); }
		}

		/// <summary>Back colour of a record under the mouse (default Color.Empty: no hover colour).</summary>
		public Color RecordMouseHoverColor
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.RecordMouseHoverColorProperty, Color.Empty); }
			set { SetValue(GridTableOptionsStyleInfoStore.RecordMouseHoverColorProperty, value); }
		}

		public Color SelectionBackColor
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.SelectionBackColorProperty, Color.FromArgb(49, 106, 197)); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionBackColorProperty, value); }
		}

		public Color SelectionTextColor
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.SelectionTextColorProperty, Color.White); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionTextColorProperty, value); }
		}

		public Color SelectionUnfocusedBackColor
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedBackColorProperty, Color.FromArgb(212, 208, 200)); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedBackColorProperty, value); }
		}

		public Color SelectionUnfocusedTextColor
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedTextColorProperty, Color.Black); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedTextColorProperty, value); }
		}

		/// <summary>How records can be selected (default None).</summary>
		public SelectionMode ListBoxSelectionMode
		{
			get { return GetValue(GridTableOptionsStyleInfoStore.ListBoxSelectionModeProperty, SelectionMode.None); }
			set { SetValue(GridTableOptionsStyleInfoStore.ListBoxSelectionModeProperty, value); }
		}
	}
}
