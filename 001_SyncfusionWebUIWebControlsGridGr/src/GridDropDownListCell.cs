using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// DropDown cell for grid.
    /// </summary>
	public class GridDropDownListCell : GridCell
	{
		private DropDownList dropDownList;

        /// <summary>
        /// Creates grid cell with DropDown List
        /// </summary>
        /// <param name="grid">Grid grouping control</param>
        /// <param name="style">GridStyleInfo</param>
        /// <param name="rowElem"><seealso cref="Syncfusion.Grouping.RecordRow"/></param>
        /// <param name="gcd"><seealso cref="GridColumnDescriptor"/></param>
        /// <param name="cellRange">Cell Range</param>
        /// <param name="gridRow">Grid Row</param>
        /// <param name="table">Grid Table</param>
        /// <param name="template">ITemplate</param>
        /// <param name="id">ID of the cell</param>
        public GridDropDownListCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template,string id,DropDownList dropDownList):base(grid,style,rowElem,gcd,cellRange,gridRow,table,template,id)
		{
			this.dropDownList = dropDownList;

			this.Controls.Add(this.dropDownList);
			this.dropDownList.SelectedIndexChanged+=new EventHandler(dropDownList_SelectedIndexChanged);
		}

        /// <summary>
        /// Gets the DropDown list of the cell.
        /// </summary>
        public DropDownList DropDownList
        {
            get
            {
				return this.dropDownList;
            }
        }

        void dropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetValue(dropDownList.SelectedItem.Value);
        }
    }
}
