// Stand-in for the style library's GridTableMarginsBase (Syncfusion.Styles): four margins (left, top,
// right, bottom) in pixels, as a style keeps them for text and border margins.
using System;

namespace Syncfusion.Styles
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(Syncfusion.Windows.Forms.Grid.GridMarginsConverter))]
	public class GridTableMarginsBase
	{
		private readonly int left, top, right, bottom;

		public GridTableMarginsBase(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left { get { return left; } }
		public int Top { get { return top; } }
		public int Right { get { return right; } }
		public int Bottom { get { return bottom; } }

		public override bool Equals(object obj)
		{
			GridTableMarginsBase m = obj as GridTableMarginsBase;
			return m != null && m.left == left && m.top == top && m.right == right && m.bottom == bottom;
		}

		public override int GetHashCode()
		{
			return left ^ (top << 8) ^ (right << 16) ^ (bottom << 24);
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, {3}", left, top, right, bottom);
		}
	}
}
