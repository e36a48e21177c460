/*
 * The style of one cell of a grid table. It is a GridStyleInfo whose identity is a
 * GridTableCellStyleInfoIdentity (table, cell kind, column, display element, row and column
 * index). GridTable builds it, fills in the appearance styles with ApplyAppearance and hands it to
 * QueryCellStyleInfo handlers before the grid renders it.
 */
using System;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Style of a cell in a <see cref="GridTable"/>.
	/// </summary>
	[Serializable]
	public class GridTableCellStyleInfo : GridStyleInfo
	{
		#region Static Metadata
		// The properties only table cells have; kept in the same GridStyleInfoStore as the others.
		private static StaticData sd = new StaticData(typeof(GridStyleInfoStore), typeof(GridTableCellStyleInfo), false);

		internal static StaticData TableCellStaticData
		{
			get { return sd; }
		}

		public static readonly StyleInfoProperty ImageSizeModeProperty = sd.CreateStyleInfoProperty(typeof(GridImageSizeMode), "ImageSizeMode");
		#endregion

		private bool isHandled;

		/// <summary>
		/// A style without identity, e.g. one of the named styles of a <see cref="GridTableCellAppearance"/>.
		/// </summary>
		public GridTableCellStyleInfo()
			: base()
		{
		}

		/// <summary>
		/// The style of the table cell the identity names.
		/// </summary>
		public GridTableCellStyleInfo(GridTableCellStyleInfoIdentity identity)
			: base(identity)
		{
		}

		/// <summary>
		/// A style that uses the given store, e.g. one restored from view state.
		/// </summary>
		public GridTableCellStyleInfo(GridStyleInfoStore store)
			: base(store)
		{
		}

		/// <summary>
		/// The identity of the cell: table, cell kind, column, display element, row and column index.
		/// </summary>
		public GridTableCellStyleInfoIdentity TableCellIdentity
		{
			get { return Identity as GridTableCellStyleInfoIdentity; }
		}

		/// <summary>
		/// The table cell identity of a style, or null when it is not a table cell's style.
		/// </summary>
		public static GridTableCellStyleInfoIdentity GetTableCellIdentity(GridStyleInfo style)
		{
			return style != null ? style.Identity as GridTableCellStyleInfoIdentity : null;
		}

		/// <summary>
		/// How an image cell sizes its image.
		/// </summary>
		public GridImageSizeMode ImageSizeMode
		{
			get { return GetValue(ImageSizeModeProperty, GridImageSizeMode.Normal); }
			set { SetValue(ImageSizeModeProperty, value); }
		}

		/// <summary>
		/// True when a QueryCellStyleInfo handler marked the cell as handled; the grid then applies
		/// the style even when the cell has a CSS class.
		/// </summary>
		public bool IsHandled
		{
			get { return isHandled; }
			set { isHandled = value; }
		}

		/// <summary>
		/// Fills in, from an appearance, the values this style does not have yet: first the
		/// appearance's style for this cell's kind, then its more general styles. Apply the most
		/// specific appearance first. A null appearance or a style without table cell identity is left as is.
		/// </summary>
		public void ApplyAppearance(GridTableCellAppearance appearance)
		{
			GridTableCellStyleInfoIdentity id = TableCellIdentity;
			if (appearance == null || id == null)
				return;
			GridTableCellType type = id.TableCellType;
			if (appearance.IsModifiedStyle(type))
				ModifyStyle(appearance.GetStyle(type), StyleModifyType.ApplyNew);
			foreach (GridTableCellStyleInfo style in appearance.GetBaseStyles(type))
			{
				if (!style.IsEmpty)
					ModifyStyle(style, StyleModifyType.ApplyNew);
			}
		}
	}
}
