using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// CheckBox cell for the grid.
    /// </summary>
	public class GridCheckBoxCell : GridCell
	{

		private CheckBox checkBox;
        /// <summary>
        /// Creates grid cell with CheckBox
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
		public GridCheckBoxCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template,string id,CheckBox checkBox)
            : base(grid, style, rowElem, gcd, cellRange, gridRow, table, template, id)
		{

			this.checkBox = checkBox;
			
			this.Controls.Add(this.checkBox);
			this.checkBox.CheckedChanged+=new EventHandler(checkBox_CheckedChanged);
		}

        /// <summary>
        /// Gets the CheckBox.
        /// </summary>
        public CheckBox CheckBox
        {
            get
            {
				return this.checkBox;
            }
        }
		
		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			SetValue(checkBox.Checked.ToString());
		}

        /// <summary>
        /// OnLoad calls the set value without Exception.
        /// </summary>
        /// <param name="e">OnLoad the EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetValueWithoutException(this.CheckBox.Checked.ToString());
        }
	}
}
