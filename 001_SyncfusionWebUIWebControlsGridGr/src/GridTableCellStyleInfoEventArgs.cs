/*
 * Event data of QueryCellStyleInfo: the style of the cell being built, which the handler may
 * change, and Handled, which the handler sets when it took care of the cell.
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Handles QueryCellStyleInfo.
	/// </summary>
	public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);

	/// <summary>
	/// Provides the style of a table cell to QueryCellStyleInfo handlers.
	/// </summary>
	public class GridTableCellStyleInfoEventArgs : EventArgs
	{
		private readonly GridTableCellStyleInfo style;
		private bool handled;

		public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style)
		{
			this.style = style;
		}

		/// <summary>
		/// The style of the cell; changes to it are what the grid renders.
		/// </summary>
		public GridTableCellStyleInfo Style
		{
			get { return style; }
		}

		/// <summary>
		/// The identity of the cell (same as Style.TableCellIdentity).
		/// </summary>
		public GridTableCellStyleInfoIdentity TableCellIdentity
		{
			get { return style.TableCellIdentity; }
		}

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
	}
}
