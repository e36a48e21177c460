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

		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			if (model == null)
				return base.GetBaseStyles(thisStyleInfo);
			return new IStyleInfo[] { model.ColStyles[colIndex] };
		}
	}
}
