// Stand-in for the grid library's GridStyleInfoIdentity (Syncfusion.Windows.Forms.Grid): says which
// cell (row, column) a style belongs to; a cell of a GridModel falls back to its column's style.
using System;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridStyleInfoIdentity : StyleInfoIdentityBase
	{
		private readonly GridModel model;
		private readonly int rowIndex;
		private readonly int colIndex;

		protected GridStyleInfoIdentity(int rowIndex, int colIndex)
			: this(null, rowIndex, colIndex)
		{
		}

		public GridStyleInfoIdentity(GridModel model, int rowIndex, int colIndex)
		{
			this.model = model;
			this.rowIndex = rowIndex;
			this.colIndex = colIndex;
		}

		public int RowIndex
		{
			get { return rowIndex; }
		}

		public int ColIndex
		{
			get { return colIndex; }
		}

		public GridModel Model
		{
			get { return model; }
		}

		/// <summary>The text the style shows (its Text, or its FormattedText when formatted); the owner of the cell may replace it.</summary>
		public virtual string QueryText(GridStyleInfo style, string text, bool formatted)
		{
			return text;
		}

		/// <summary>Offers a formatted text set on the style to the owner of the cell; true when it took it (the cell value then stays).</summary>
		public virtual bool SaveFormattedText(GridStyleInfo style, string text)
		{
			return false;
		}

		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			if (model == null)
				return base.GetBaseStyles(thisStyleInfo);
			return new IStyleInfo[] { model.ColStyles[colIndex] };
		}
	}
}
