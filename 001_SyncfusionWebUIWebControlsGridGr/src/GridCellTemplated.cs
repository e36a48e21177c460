#region Using Directives
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
#endregion
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Renders a cell with the template. 
    /// </summary>
	public class GridCellTemplated : GridCell, IDataItemContainer, INamingContainer
{
	#region Private Fields

		private GridGroupingControl m_ggcGrid;
		private GridRow m_grGridRow;
		private GridColumnDescriptor m_gcdDescriptor;

		#endregion

		#region Public constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GridCellTemplated"/> class.
        /// </summary>
        /// <param name="grid">The GridGrouping instance.</param>
        /// <param name="style">The GridTableCellStyleInfo instance.</param>
        /// <param name="rowElem">The Element.</param>
        /// <param name="gcd">The descriptor of the column.</param>
        /// <param name="cellRange">The GridRange.</param>
        /// <param name="gridRow">The GridRow of the cell.</param>
        /// <param name="table">The GridTable.</param>
        /// <param name="template">The ITemplate.</param>
        /// <param name="id">The ID.</param>
        public GridCellTemplated (GridGroupingControl grid, 
			GridTableCellStyleInfo style, 
			Element rowElem, 
			GridColumnDescriptor gcd,
			GridRangeInfo cellRange,
			GridRow gridRow,
			GridTable table,
			ITemplate template,
			string id)
			:base(grid, style, rowElem, gcd, cellRange, gridRow, table, template, id)
		{
			m_ggcGrid = grid;
			m_grGridRow = gridRow;
			m_gcdDescriptor = gcd;		
		}

		#endregion

		/// <summary>
		/// Gets the client object id of the grid.
		/// </summary>
		public string ClientObjectId
		{
			get
			{
				return GridControl.GetActualClientObjectIdInternal();
			}
		}

		#region IDataItemContainer Members
		/// <summary>
		/// Gets the associated GridGroupingControl control in which the specified template has been rendered.
		/// </summary>
		public GridGroupingControl GridControl { get { return m_ggcGrid; } }

        /// <summary>
        /// Gets a value indicating whether the row of the cell is the current row.
        /// </summary>
        public bool CurrentRow { get { return object.ReferenceEquals(GridControl.CurrentRow, m_grGridRow); } }

        /// <summary>
        /// Gets a value indicating whether the row holds an add new record.
        /// </summary>
        public bool IsAddNewRecordRow { 
			get 
			{
				bool isAddNew = false;
				if (m_grGridRow.Record != null 
					&& m_grGridRow.Record.Kind == DisplayElementKind.AddNewRecord) {
					isAddNew = true;
				} 

				return isAddNew;
			} 
		}

		/// <summary>
        /// Gets the data item that is bound to the row index that is represented by the ItemTemplate container.
		/// </summary>
        public object DataItem { get { return m_grGridRow.Record; } }

        /// <summary>
        /// Gets the left column index of the cell range.
        /// </summary>
        public int DataItemIndex { get { return CellRange.Left; } }

        /// <summary>
        /// Gets the index (column index).
        /// </summary>
        public int DisplayIndex { get { return CellRange.Left; } }

		#endregion
}
}
