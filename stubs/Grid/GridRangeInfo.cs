// Stand-in for the grid library's GridRangeInfo (Syncfusion.Windows.Forms.Grid): a range of cells,
// whole rows, whole columns or the whole table, given by its top/left/bottom/right indexes.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridRangeInfoType
	{
		Empty,
		Cells,
		Rows,
		Cols,
		Table
	}

	[Serializable]
	public sealed class GridRangeInfo
	{
		private static readonly GridRangeInfo empty = new GridRangeInfo(GridRangeInfoType.Empty, 0, 0, -1, -1);

		private readonly GridRangeInfoType rangeType;
		private readonly int top, left, bottom, right;

		private GridRangeInfo(GridRangeInfoType rangeType, int top, int left, int bottom, int right)
		{
			this.rangeType = rangeType;
			this.top = Math.Min(top, bottom);
			this.bottom = Math.Max(top, bottom);
			this.left = Math.Min(left, right);
			this.right = Math.Max(left, right);
			if (rangeType == GridRangeInfoType.Empty)
			{
				this.top = this.left = 0;
				this.bottom = this.right = -1;
			}
		}

		public static GridRangeInfo Empty { get { return empty; } }

		public static GridRangeInfo Cell(int rowIndex, int colIndex)
		{
			return new GridRangeInfo(GridRangeInfoType.Cells, rowIndex, colIndex, rowIndex, colIndex);
		}

		public static GridRangeInfo Cells(int top, int left, int bottom, int right)
		{
			return new GridRangeInfo(GridRangeInfoType.Cells, top, left, bottom, right);
		}

		/// <summary>The cells range starting at (top, left) that is height rows high and width columns wide.</summary>
		public static GridRangeInfo FromTlhw(int top, int left, int height, int width)
		{
			return new GridRangeInfo(GridRangeInfoType.Cells, top, left, top + height - 1, left + width - 1);
		}

		public static GridRangeInfo Rows(int top, int bottom)
		{
			return new GridRangeInfo(GridRangeInfoType.Rows, top, 0, bottom, 0);
		}

		public static GridRangeInfo Cols(int left, int right)
		{
			return new GridRangeInfo(GridRangeInfoType.Cols, 0, left, 0, right);
		}

		public static GridRangeInfo Table()
		{
			return new GridRangeInfo(GridRangeInfoType.Table, 0, 0, 0, 0);
		}

		public GridRangeInfoType RangeType { get { return rangeType; } }
		public bool IsEmpty { get { return rangeType == GridRangeInfoType.Empty; } }
		public int Top { get { return top; } }
		public int Left { get { return left; } }
		public int Bottom { get { return bottom; } }
		public int Right { get { return right; } }
		/// <summary>Number of rows of a cells or rows range.</summary>
		public int Height { get { return bottom - top + 1; } }
		/// <summary>Number of columns of a cells or cols range.</summary>
		public int Width { get { return right - left + 1; } }

		/// <summary>True when the cell (rowIndex, colIndex) lies in the range.</summary>
		public bool Contains(int rowIndex, int colIndex)
		{
			switch (rangeType)
			{
				case GridRangeInfoType.Cells:
					return rowIndex >= top && rowIndex <= bottom && colIndex >= left && colIndex <= right;
				case GridRangeInfoType.Rows:
					return rowIndex >= top && rowIndex <= bottom;
				case GridRangeInfoType.Cols:
					return colIndex >= left && colIndex <= right;
				case GridRangeInfoType.Table:
					return true;
				default:
					return false;
			}
		}

		public override bool Equals(object obj)
		{
			GridRangeInfo r = obj as GridRangeInfo;
			return !ReferenceEquals(r, null) && r.rangeType == rangeType && r.top == top && r.left == left && r.bottom == bottom && r.right == right;
		}

		public static bool operator ==(GridRangeInfo a, GridRangeInfo b)
		{
			if (ReferenceEquals(a, null))
				return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		public static bool operator !=(GridRangeInfo a, GridRangeInfo b)
		{
			return !(a == b);
		}

		public override int GetHashCode()
		{
			return (int)rangeType ^ (top << 3) ^ (left << 11) ^ (bottom << 17) ^ (right << 23);
		}

		public override string ToString()
		{
			switch (rangeType)
			{
				case GridRangeInfoType.Cells: return string.Format("R{0}C{1}:R{2}C{3}", top, left, bottom, right);
				case GridRangeInfoType.Rows: return string.Format("R{0}:R{1}", top, bottom);
				case GridRangeInfoType.Cols: return string.Format("C{0}:C{1}", left, right);
				case GridRangeInfoType.Table: return "Table";
				default: return "Empty";
			}
		}
	}
}
