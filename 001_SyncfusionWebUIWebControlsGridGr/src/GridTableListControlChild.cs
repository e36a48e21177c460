/*
 * Lets a list control child report the grouping table found by its table model.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Grouping;


    [Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class GridTableListControlChild : GridListControlChild, ITableProvider
    {
        /// <summary>
        /// Initializes a new class instance for GridListControlChild.
        /// </summary>
        /// <param name="listControl">listcontrol</param>
        public GridTableListControlChild(GridListControl listControl)
            : base(listControl, new GridTableListControlModel())
        {
        }

        public Table GetTable()
        {
            // The cast holds because the constructor always passes a GridTableListControlModel.
            return ((GridTableListControlModel)Model).GetTable();
        }
    }
}
