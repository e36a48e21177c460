// Stand-in for the grid library's GridModel (Syncfusion.Windows.Forms.Grid): row and column counts,
// row heights and column widths, header switches, the styles and values of the cells and of whole
// columns, and the QueryCellFormattedText event. Row 0 holds the column headers, column 0 the row headers.
using System;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridModel
	{
		private int rowCount;
		private int colCount;
		private readonly GridModelRowColSizes rowHeights = new GridModelRowColSizes(20);
		private readonly GridModelRowColSizes colWidths = new GridModelRowColSizes(65);
		private readonly GridModelProperties properties = new GridModelProperties();
		private readonly GridModelColStyles colStyles;
		private readonly Dictionary<long, GridStyleInfo> cells = new Dictionary<long, GridStyleInfo>();

		public event GridCellTextEventHandler QueryCellFormattedText;

		public GridModel()
		{
			colStyles = new GridModelColStyles();
			colWidths[0] = 35;
		}

		/// <summary>Number of rows below the header row.</summary>
		public int RowCount
		{
			get { return rowCount; }
			set { rowCount = Math.Max(0, value); }
		}

		/// <summary>Number of columns right of the header column.</summary>
		public int ColCount
		{
			get { return colCount; }
			set { colCount = Math.Max(0, value); }
		}

		public GridModelRowColSizes RowHeights
		{
			get { return rowHeights; }
		}

		public GridModelRowColSizes ColWidths
		{
			get { return colWidths; }
		}

		public GridModelProperties Properties
		{
			get { return properties; }
		}

		/// <summary>Styles of whole columns; a cell falls back to its column's style.</summary>
		public GridModelColStyles ColStyles
		{
			get { return colStyles; }
		}

		/// <summary>The style (and value) of a cell; created empty on first use.</summary>
		public GridStyleInfo this[int rowIndex, int colIndex]
		{
			get
			{
				long key = ((long)rowIndex << 32) | (uint)colIndex;
				GridStyleInfo style;
				if (!cells.TryGetValue(key, out style))
				{
					style = new GridStyleInfo(new GridStyleInfoIdentity(this, rowIndex, colIndex));
					cells[key] = style;
				}
				return style;
			}
		}

		public void RaiseQueryCellFormattedText(GridCellTextEventArgs e)
		{
			if (QueryCellFormattedText != null)
				QueryCellFormattedText(this, e);
		}

		/// <summary>The text a cell shows: a QueryCellFormattedText handler's text, else the formatted value.</summary>
		internal string GetCellText(int rowIndex, int colIndex)
		{
			GridStyleInfo style = this[rowIndex, colIndex];
			GridCellTextEventArgs e = new GridCellTextEventArgs(style.FormattedText, style, style.CellValue, 0);
			RaiseQueryCellFormattedText(e);
			return e.Text;
		}
	}

	/// <summary>Header switches of a GridModel.</summary>
	public class GridModelProperties
	{
		private bool rowHeaders = true;
		private bool colHeaders = true;

		public bool RowHeaders
		{
			get { return rowHeaders; }
			set { rowHeaders = value; }
		}

		public bool ColHeaders
		{
			get { return colHeaders; }
			set { colHeaders = value; }
		}
	}

	/// <summary>Row heights or column widths in pixels, a default size for the ones not set.</summary>
	public class GridModelRowColSizes
	{
		private int defaultSize;
		private readonly Dictionary<int, int> sizes = new Dictionary<int, int>();

		public GridModelRowColSizes(int defaultSize)
		{
			this.defaultSize = defaultSize;
		}

		public int DefaultSize
		{
			get { return defaultSize; }
			set { defaultSize = value; }
		}

		public int this[int index]
		{
			get
			{
				int size;
				return sizes.TryGetValue(index, out size) ? size : defaultSize;
			}
			set { sizes[index] = value; }
		}

		/// <summary>Sum of the sizes from index from to index to, both included.</summary>
		public int GetTotal(int from, int to)
		{
			int total = 0;
			for (int i = from; i <= to; i++)
				total += this[i];
			return total;
		}
	}

	/// <summary>The styles of whole columns of a GridModel, created empty on first use.</summary>
	public class GridModelColStyles
	{
		private readonly Dictionary<int, GridStyleInfo> styles = new Dictionary<int, GridStyleInfo>();

		internal GridModelColStyles()
		{
		}

		public GridStyleInfo this[int colIndex]
		{
			get
			{
				GridStyleInfo style;
				if (!styles.TryGetValue(colIndex, out style))
				{
					style = new GridStyleInfo();
					styles[colIndex] = style;
				}
				return style;
			}
		}
	}
}
