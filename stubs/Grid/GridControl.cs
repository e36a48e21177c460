// Stand-in for the grid library's GridControl (Syncfusion.Windows.Forms.Grid): holds a GridModel and
// draws its cells plainly with System.Drawing (background, borders, text of every header and cell),
// then raises Paint so page code can draw on top. It is not a full grid renderer.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridControl : IDisposable
	{
		private readonly GridModel model = new GridModel();
		private PaintEventHandler paint;

		public event PaintEventHandler Paint
		{
			add { paint += value; }
			remove { paint -= value; }
		}

		public GridModel Model
		{
			get { return model; }
		}

		public int RowCount
		{
			get { return model.RowCount; }
			set { model.RowCount = value; }
		}

		public int ColCount
		{
			get { return model.ColCount; }
			set { model.ColCount = value; }
		}

		/// <summary>
		/// Draws the grid from rect's top-left corner, clipped to rect: row 0 / column 0 are the headers
		/// (when shown). With transparent false the whole rect is first filled white.
		/// </summary>
		public void DrawGrid(Graphics g, Rectangle rect, bool transparent)
		{
			GraphicsState state = g.Save();
			g.SetClip(rect);
			if (!transparent)
				g.FillRectangle(Brushes.White, rect);

			int firstRow = model.Properties.ColHeaders ? 0 : 1;
			int firstCol = model.Properties.RowHeaders ? 0 : 1;
			int y = rect.Y;
			for (int row = firstRow; row <= model.RowCount && y < rect.Bottom; row++)
			{
				int height = model.RowHeights[row];
				int x = rect.X;
				for (int col = firstCol; col <= model.ColCount && x < rect.Right; col++)
				{
					int width = model.ColWidths[col];
					DrawCell(g, new Rectangle(x, y, width, height), row, col);
					x += width;
				}
				y += height;
			}

			g.Restore(state);
			if (paint != null)
				paint(this, new PaintEventArgs(g, rect));
		}

		private void DrawCell(Graphics g, Rectangle r, int row, int col)
		{
			GridStyleInfo style = model[row, col];
			bool header = row == 0 || col == 0;

			Color back = style.BackColor;
			if (back.IsEmpty)
				back = header ? SystemColors.Control : Color.White;
			BrushInfo interior = style.Interior;
			if (interior.Style == BrushStyle.Gradient)
				BrushPaint.FillRectangle(g, r, interior);
			else
				BrushPaint.FillRectangle(g, r, new BrushInfo(back));

			string text = header ? GetHeaderText(style, row, col) : model.GetCellText(row, col);
			if (text.Length > 0)
			{
				Color color = style.TextColor.IsEmpty ? Color.Black : style.TextColor;
				using (Font font = style.Font.GdipFont(SystemFonts.DefaultFont))
				using (SolidBrush brush = new SolidBrush(color))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = header ? StringAlignment.Center : ToStringAlignment(style.HorizontalAlignment);
					format.LineAlignment = header ? StringAlignment.Center : ToStringAlignment(style.VerticalAlignment);
					if (!style.WrapText)
						format.FormatFlags |= StringFormatFlags.NoWrap;
					format.Trimming = StringTrimming.Character;
					Rectangle textRect = Rectangle.Inflate(r, -2, -1);
					g.DrawString(text, font, brush, textRect, format);
				}
			}

			Color line = header ? SystemColors.ControlDark : Color.LightGray;
			DrawBorder(g, style.Borders.Right, line, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			DrawBorder(g, style.Borders.Bottom, line, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			DrawBorder(g, style.Borders.Top, Color.Empty, r.Left, r.Top, r.Right - 1, r.Top);
			DrawBorder(g, style.Borders.Left, Color.Empty, r.Left, r.Top, r.Left, r.Bottom - 1);
		}

		/// <summary>A header cell shows its value, else the column letter(s) (A, B, ... AA) or the row number.</summary>
		private static string GetHeaderText(GridStyleInfo style, int row, int col)
		{
			if (style.CellValue != null && !(style.CellValue is DBNull))
				return style.FormattedText;
			if (row == 0 && col > 0)
			{
				string name = "";
				for (int n = col; n > 0; n = (n - 1) / 26)
					name = (char)('A' + (n - 1) % 26) + name;
				return name;
			}
			if (col == 0 && row > 0)
				return row.ToString();
			return "";
		}

		/// <summary>Draws a set border side; an unset side is drawn as a 1px line of gridLine (none when gridLine is empty).</summary>
		private static void DrawBorder(Graphics g, GridBorder border, Color gridLine, int x1, int y1, int x2, int y2)
		{
			Color color;
			int width;
			DashStyle dash = DashStyle.Solid;
			if (border.IsEmpty)
			{
				if (gridLine.IsEmpty)
					return;
				color = gridLine;
				width = 1;
			}
			else
			{
				if (border.Style == GridBorderStyle.None)
					return;
				color = border.Color.IsEmpty ? Color.Black : border.Color;
				width = border.Width;
				switch (border.Style)
				{
					case GridBorderStyle.Dashed: dash = DashStyle.Dash; break;
					case GridBorderStyle.Dotted: dash = DashStyle.Dot; break;
					case GridBorderStyle.DashDot: dash = DashStyle.DashDot; break;
					case GridBorderStyle.DashDotDot: dash = DashStyle.DashDotDot; break;
				}
			}
			using (Pen pen = new Pen(color, width))
			{
				pen.DashStyle = dash;
				g.DrawLine(pen, x1, y1, x2, y2);
			}
		}

		private static StringAlignment ToStringAlignment(GridHorizontalAlignment a)
		{
			return a == GridHorizontalAlignment.Center ? StringAlignment.Center
				: a == GridHorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
		}

		private static StringAlignment ToStringAlignment(GridVerticalAlignment a)
		{
			return a == GridVerticalAlignment.Middle ? StringAlignment.Center
				: a == GridVerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Near;
		}

		/// <summary>Lets go of the Paint handlers.</summary>
		public void Dispose()
		{
			paint = null;
		}
	}
}
