// Stand-in for the drawing library's BrushInfo, BrushPaint, BrushStyle and GradientStyle
// (Syncfusion.Drawing): a solid or two-colour gradient brush description and its painter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	public enum BrushStyle
	{
		Solid,
		Gradient
	}

	public enum GradientStyle
	{
		None,
		Horizontal,
		Vertical
	}

	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(Syncfusion.Windows.Forms.Grid.BrushInfoConverter))]
	public sealed class BrushInfo
	{
		private readonly BrushStyle style;
		private readonly GradientStyle gradientStyle;
		private readonly Color[] colors;

		/// <summary>A solid brush.</summary>
		public BrushInfo(Color color)
		{
			style = BrushStyle.Solid;
			gradientStyle = GradientStyle.None;
			colors = new Color[] { color };
		}

		/// <summary>A gradient from color1 to color2.</summary>
		public BrushInfo(GradientStyle gradientStyle, Color color1, Color color2)
		{
			style = BrushStyle.Gradient;
			this.gradientStyle = gradientStyle;
			colors = new Color[] { color1, color2 };
		}

		public BrushStyle Style { get { return style; } }
		public GradientStyle GradientStyle { get { return gradientStyle; } }
		public Color BackColor { get { return colors[0]; } }

		/// <summary>The colours of a gradient, first to last (the one colour of a solid brush).</summary>
		public IEnumerable<Color> GradientColors
		{
			get { return (Color[])colors.Clone(); }
		}

		internal Color LastColor { get { return colors[colors.Length - 1]; } }
	}

	public static class BrushPaint
	{
		/// <summary>
		/// Fills r with the brush: one colour, or a linear gradient. A Vertical gradient is drawn as
		/// vertical bands (colour changes left to right), a Horizontal one as horizontal bands (top to bottom),
		/// as the web grid tiles them (repeat-y / repeat-x).
		/// </summary>
		public static void FillRectangle(Graphics g, Rectangle r, BrushInfo brush)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			if (brush.Style == BrushStyle.Gradient)
			{
				LinearGradientMode mode = brush.GradientStyle == GradientStyle.Vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
				using (LinearGradientBrush b = new LinearGradientBrush(r, brush.BackColor, brush.LastColor, mode))
					g.FillRectangle(b, r);
			}
			else if (!brush.BackColor.IsEmpty)
			{
				using (SolidBrush b = new SolidBrush(brush.BackColor))
					g.FillRectangle(b, r);
			}
		}
	}
}
