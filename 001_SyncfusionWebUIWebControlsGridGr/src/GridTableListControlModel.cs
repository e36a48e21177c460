/*
 * Gives a list control's grid model access to the grouping table behind its data source.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Grouping;

    /// <summary>
    /// Represents the class that implements the logical GridModel for the grid designer DesignerDataGrid control.
    /// </summary>
    [Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class GridTableListControlModel : GridListControlModel, ITableProvider
    {
        public Table GetTable()
        {
			GridGroupTypedListRecordsCollection collection = ListControl.DataSource as GridGroupTypedListRecordsCollection;
			// Returns null unless the data source is a typed record collection that has a table
			// descriptor.
			if (collection != null && collection.TableDescriptor != null)
			{
				return collection.Table;
			}
            return null;
        }
    }
}
