namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing.Design;

	using Syncfusion.Grouping;
	using Syncfusion.Styles;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Grid;
	using System.Web.UI;
	using Syncfusion.Web.UI.WebControls.Shared.Common.Controls;
	using GridEventArgs = Syncfusion.Windows.Forms.Grid.GridEventArgs;
	using GridEventHandler = Syncfusion.Windows.Forms.Grid.GridEventHandler;
	using GridSelectionRegion = Syncfusion.Windows.Forms.Grid.GridSelectionRegion;
	using GridTableCellBorders = Syncfusion.Windows.Forms.Grid.GridTableCellBorders;
	using GridTableCellBorder = Syncfusion.Windows.Forms.Grid.GridTableCellBorder;
	using GridTableMarginsBase = Syncfusion.Styles.GridTableMarginsBase;
	using GridCellInfo = Syncfusion.Windows.Forms.Grid.GridCellInfo;
	/// <summary>
	/// Represents a span of columns covered by a stacked header.
	/// </summary>
	public class GridStackedHeaderSpan
	{
		internal int firstCol;
		internal int lastCol;
		internal GridStackedHeaderDescriptor header;
		internal GridStackedHeaderRowDescriptor parentRow;
		internal int index;

		//gets the first column of the spanned Header Columns
		public int FirstCol
		{
			get{return firstCol;}
		}

		//gets the last column of the spanned Header Columns
		public int LastCol
		{
			get{return lastCol;}
		}

		//gets the stacked header to which the span belongs
		public GridStackedHeaderDescriptor Header
		{
			get{return header;}
		}

		//gets the row of stacked header to which the span belongs.
		public GridStackedHeaderRowDescriptor ParentRow
		{
			get{return parentRow;}
		}

		//gets the index of the span in its parent row
		public int Index
		{
			get{return index;}
		}

		//gets the visible columns encompassed in this span
		public ArrayList VisibleColumns
		{
			get{return visibleColumns;}
		}

		internal ArrayList visibleColumns = new ArrayList();


	}
}
