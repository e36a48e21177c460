/*
 * The cell model factory the grouping grid registers with GridFactoryProvider: the grid's own
 * cell types get the grid's own models (column headers, filter bar, indent cells, foreign-key
 * drop-downs); every other cell type gets the standard model.
 */
using System;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Creates the cell models of a grouping grid.
	/// </summary>
	public class GridGroupingCellObjectFactory : GridCellModelFactory
	{
		public override GridCellModelBase CreateCellModel(GridModel grid, string cellType)
		{
			switch (cellType)
			{
				case "ColumnHeaderCell":
					return new GridTableColumnHeaderCellModel(grid);
				case "FilterBarCell":
					return new GridTableFilterBarCellModel(grid);
				case "IndentCell":
					return new GridTableIndentCellModel(grid);
				case "ForeignKeyCell":
					return new GridTableDropDownListCellModel(grid);
				default:
					return base.CreateCellModel(grid, cellType);
			}
		}
	}
}
