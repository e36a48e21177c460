// Stand-in for the grid library's GridFontInfo (Syncfusion.Windows.Forms.Grid): the font of a cell,
// taken from a System.Drawing.Font; an empty one (no face name, size 0) means "not set".
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(GridFontInfoConverter))]
	public sealed class GridFontInfo
	{
		private static readonly GridFontInfo empty = new GridFontInfo();

		private readonly string facename = "";
		private readonly float size;
		private readonly bool bold, italic, underline, strikeout;
		private readonly int orientation;

		public GridFontInfo()
		{
		}

		public GridFontInfo(Font font)
		{
			facename = font.OriginalFontName != null && font.OriginalFontName.Length > 0 ? font.OriginalFontName : font.Name;
			size = font.SizeInPoints;
			bold = font.Bold;
			italic = font.Italic;
			underline = font.Underline;
			strikeout = font.Strikeout;
		}

		/// <summary>A font described by its parts (e.g. read back from XML).</summary>
		public GridFontInfo(string facename, float size, bool bold, bool italic, bool underline, bool strikeout, int orientation)
		{
			this.facename = facename != null ? facename : "";
			this.size = size;
			this.bold = bold;
			this.italic = italic;
			this.underline = underline;
			this.strikeout = strikeout;
			this.orientation = orientation;
		}

		public static GridFontInfo Empty
		{
			get { return empty; }
		}

		public string Facename { get { return facename; } }
		/// <summary>Size in points (0 when not set).</summary>
		public float Size { get { return size; } }
		public bool Bold { get { return bold; } }
		public bool Italic { get { return italic; } }
		public bool Underline { get { return underline; } }
		public bool Strikeout { get { return strikeout; } }
		/// <summary>Text rotation in degrees (0 = horizontal).</summary>
		public int Orientation { get { return orientation; } }

		/// <summary>A System.Drawing.Font for this font info; fallback supplies what is not set.</summary>
		public Font GdipFont(Font fallback)
		{
			FontStyle fs = FontStyle.Regular;
			if (bold) fs |= FontStyle.Bold;
			if (italic) fs |= FontStyle.Italic;
			if (underline) fs |= FontStyle.Underline;
			if (strikeout) fs |= FontStyle.Strikeout;
			string name = facename.Length > 0 ? facename : fallback.Name;
			float points = size > 0 ? size : fallback.SizeInPoints;
			return new Font(name, points, fs, GraphicsUnit.Point);
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}pt{2}{3}", facename, size, bold ? ", Bold" : "", italic ? ", Italic" : "");
		}
	}
}
