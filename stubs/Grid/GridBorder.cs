// Stand-in for the grid library's GridBorder, GridBorderStyle and GridBorderWeight
// (Syncfusion.Windows.Forms.Grid): one cell border side (line style, colour, weight).
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridBorderStyle
	{
		NotSet,
		None,
		Standard,
		Solid,
		Dashed,
		Dotted,
		DashDot,
		DashDotDot
	}

	/// <summary>Line weight; the number is the width in pixels.</summary>
	public enum GridBorderWeight
	{
		Thin = 1,
		Medium = 2
	}

	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(GridBorderConverter))]
	public sealed class GridBorder
	{
		private static readonly GridBorder empty = new GridBorder(GridBorderStyle.NotSet, Color.Empty, GridBorderWeight.Thin);

		private readonly GridBorderStyle style;
		private readonly Color color;
		private readonly GridBorderWeight weight;

		public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight)
		{
			this.style = style;
			this.color = color;
			this.weight = weight;
		}

		/// <summary>The border of a side nobody set: style NotSet.</summary>
		public static GridBorder Empty
		{
			get { return empty; }
		}

		public GridBorderStyle Style
		{
			get { return style; }
		}

		public Color Color
		{
			get { return color; }
		}

		public GridBorderWeight Weight
		{
			get { return weight; }
		}

		/// <summary>Line width in pixels (0 for NotSet and None).</summary>
		public int Width
		{
			get { return style == GridBorderStyle.NotSet || style == GridBorderStyle.None ? 0 : (int)weight; }
		}

		public bool IsEmpty
		{
			get { return style == GridBorderStyle.NotSet; }
		}

		public override bool Equals(object obj)
		{
			GridBorder b = obj as GridBorder;
			return !ReferenceEquals(b, null) && b.style == style && b.weight == weight
				&& b.color.IsEmpty == color.IsEmpty && b.color.ToArgb() == color.ToArgb();
		}

		public override int GetHashCode()
		{
			return ((int)style << 4) ^ (int)weight ^ color.ToArgb();
		}

		public static bool operator ==(GridBorder a, GridBorder b)
		{
			if (ReferenceEquals(a, null))
				return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		public static bool operator !=(GridBorder a, GridBorder b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return string.Format("{0} {1} {2}", style, color.Name, weight);
		}
	}
}
