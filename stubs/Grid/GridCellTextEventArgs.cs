// Stand-in for the grid library's GridCellTextEventArgs and GridCellTextEventHandler
// (Syncfusion.Windows.Forms.Grid): lets a handler supply (Handled + Text) the text of a cell.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public delegate void GridCellTextEventHandler(object sender, GridCellTextEventArgs e);

	public class GridCellTextEventArgs : EventArgs
	{
		private string text;
		private readonly GridStyleInfo style;
		private readonly object value;
		private readonly int textInfo;
		private bool handled;

		public GridCellTextEventArgs(string text, GridStyleInfo style, object value, int textInfo)
		{
			this.text = text;
			this.style = style;
			this.value = value;
			this.textInfo = textInfo;
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public GridStyleInfo Style { get { return style; } }
		public object Value { get { return value; } }
		public int TextInfo { get { return textInfo; } }

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
	}
}
