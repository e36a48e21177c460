// Stand-in for the grid library's cell models and their factory (Syncfusion.Windows.Forms.Grid):
// GridCellModelBase (formats a cell value for display, measures it), GridHeaderCellModel,
// GridDropDownGridListControlCellModel, GridCellModelFactory and GridFactoryProvider, GridQueryBounds.
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>Which bounds a size query may change.</summary>
	public enum GridQueryBounds
	{
		Width,
		Height
	}

	[Serializable]
	public class GridCellModelBase
	{
		[NonSerialized]
		private GridModel grid;

		public GridCellModelBase(GridModel grid)
		{
			this.grid = grid;
		}

		protected GridCellModelBase(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>The grid model the cell model serves (null for cells outside a grid model).</summary>
		public GridModel Grid
		{
			get { return grid; }
		}

		/// <summary>The display text of value: formatted with the style's Format and culture.</summary>
		public virtual string GetFormattedText(GridStyleInfo style, object value, int textInfo)
		{
			return GridStyleInfo.FormatCellValue(value, style.Format, style.GetCulture(true));
		}

		/// <summary>The size the cell's formatted text needs, drawn with the style's font.</summary>
		protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			string text = GetFormattedText(style, style.CellValue, 0);
			using (Font font = style.Font.GdipFont(SystemFonts.DefaultFont))
			{
				SizeF size = g.MeasureString(text, font);
				return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
			}
		}
	}

	[Serializable]
	public class GridHeaderCellModel : GridCellModelBase
	{
		public GridHeaderCellModel(GridModel grid)
			: base(grid)
		{
		}

		protected GridHeaderCellModel(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	[Serializable]
	public class GridDropDownGridListControlCellModel : GridCellModelBase
	{
		public GridDropDownGridListControlCellModel(GridModel grid)
			: base(grid)
		{
		}

		protected GridDropDownGridListControlCellModel(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>Makes the cell model for a cell type name.</summary>
	public class GridCellModelFactory
	{
		public virtual GridCellModelBase CreateCellModel(GridModel grid, string cellType)
		{
			switch (cellType)
			{
				case "Header":
				case "ColumnHeaderCell":
				case "RowHeaderCell":
					return new GridHeaderCellModel(grid);
				case "ComboBox":
					return new GridDropDownGridListControlCellModel(grid);
				default:
					return new GridCellModelBase(grid);
			}
		}
	}

	/// <summary>Holds the cell model factory in use (Init replaces it).</summary>
	public static class GridFactoryProvider
	{
		private static GridCellModelFactory factory = new GridCellModelFactory();

		public static void Init(GridCellModelFactory cellModelFactory)
		{
			factory = cellModelFactory != null ? cellModelFactory : new GridCellModelFactory();
		}

		public static GridCellModelBase CreateCellModel(GridModel grid, string cellType)
		{
			return factory.CreateCellModel(grid, cellType);
		}
	}
}
