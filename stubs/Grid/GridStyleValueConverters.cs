// Stand-in for the style library's value converters (Syncfusion.Windows.Forms.Grid): turn the
// style values GridBorder, GridBordersInfo, GridFontInfo, GridTableMarginsBase and BrushInfo into an
// invariant string and back, so styles can be written to and read from XML.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Syncfusion.Drawing;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>Base of the converters below: string in, string out, with the invariant culture.</summary>
	public abstract class GridStyleValueConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			if (s != null)
				return FromString(s);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null)
				return ToString(value);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		protected abstract string ToString(object value);
		protected abstract object FromString(string s);

		internal static string ColorToString(Color c)
		{
			return c.IsEmpty ? "" : c.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
		}

		internal static Color ColorFromString(string s)
		{
			return s.Length == 0 ? Color.Empty : Color.FromArgb(int.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>"Style,Color,Weight", e.g. "Solid,FF000000,Thin".</summary>
	public class GridBorderConverter : GridStyleValueConverter
	{
		protected override string ToString(object value)
		{
			GridBorder b = (GridBorder)value;
			return b.Style + "," + ColorToString(b.Color) + "," + b.Weight;
		}

		protected override object FromString(string s)
		{
			string[] parts = s.Split(',');
			return new GridBorder((GridBorderStyle)Enum.Parse(typeof(GridBorderStyle), parts[0]),
				ColorFromString(parts[1]), (GridBorderWeight)Enum.Parse(typeof(GridBorderWeight), parts[2]));
		}
	}

	/// <summary>The four sides "Top;Left;Right;Bottom", each a GridBorder string or empty when not set.</summary>
	public class GridBordersInfoConverter : GridStyleValueConverter
	{
		private static readonly GridBorderConverter border = new GridBorderConverter();

		protected override string ToString(object value)
		{
			GridBordersInfo b = (GridBordersInfo)value;
			string[] sides = new string[4];
			for (int side = 0; side < 4; side++)
			{
				GridBorder gb = b.GetSide(side);
				sides[side] = gb != null ? border.ConvertToInvariantString(gb) : "";
			}
			return string.Join(";", sides);
		}

		protected override object FromString(string s)
		{
			GridBordersInfo b = new GridBordersInfo();
			string[] sides = s.Split(';');
			for (int side = 0; side < 4 && side < sides.Length; side++)
				if (sides[side].Length > 0)
					b.SetSide(side, (GridBorder)border.ConvertFromInvariantString(sides[side]));
			return b;
		}
	}

	/// <summary>"Facename,Size,Bold,Italic,Underline,Strikeout,Orientation".</summary>
	public class GridFontInfoConverter : GridStyleValueConverter
	{
		protected override string ToString(object value)
		{
			GridFontInfo f = (GridFontInfo)value;
			return string.Join(",", new string[] { f.Facename, f.Size.ToString(CultureInfo.InvariantCulture),
				f.Bold.ToString(), f.Italic.ToString(), f.Underline.ToString(), f.Strikeout.ToString(),
				f.Orientation.ToString(CultureInfo.InvariantCulture) });
		}

		protected override object FromString(string s)
		{
			string[] p = s.Split(',');
			return new GridFontInfo(p[0], float.Parse(p[1], CultureInfo.InvariantCulture), bool.Parse(p[2]), bool.Parse(p[3]),
				bool.Parse(p[4]), bool.Parse(p[5]), int.Parse(p[6], CultureInfo.InvariantCulture));
		}
	}

	/// <summary>"Left,Top,Right,Bottom".</summary>
	public class GridMarginsConverter : GridStyleValueConverter
	{
		protected override string ToString(object value)
		{
			GridTableMarginsBase m = (GridTableMarginsBase)value;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", m.Left, m.Top, m.Right, m.Bottom);
		}

		protected override object FromString(string s)
		{
			string[] p = s.Split(',');
			return new GridTableMarginsBase(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture),
				int.Parse(p[2], CultureInfo.InvariantCulture), int.Parse(p[3], CultureInfo.InvariantCulture));
		}
	}

	/// <summary>"Solid,Color" or "Gradient,GradientStyle,Color1,Color2".</summary>
	public class BrushInfoConverter : GridStyleValueConverter
	{
		protected override string ToString(object value)
		{
			BrushInfo b = (BrushInfo)value;
			if (b.Style == BrushStyle.Solid)
				return "Solid," + ColorToString(b.BackColor);
			string s = "Gradient," + b.GradientStyle;
			foreach (Color c in b.GradientColors)
				s += "," + ColorToString(c);
			return s;
		}

		protected override object FromString(string s)
		{
			string[] p = s.Split(',');
			if (p[0] == "Solid")
				return new BrushInfo(ColorFromString(p[1]));
			return new BrushInfo((GradientStyle)Enum.Parse(typeof(GradientStyle), p[1]), ColorFromString(p[2]), ColorFromString(p[3]));
		}
	}
}
