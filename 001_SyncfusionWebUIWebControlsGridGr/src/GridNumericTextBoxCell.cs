using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls.Shared;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// NumericTextBox cell for grid.
    /// </summary>
	public class GridNumericTextBoxCell : GridCell
	{
		private Syncfusion.Web.UI.WebControls.Shared.NumericTextBox textBox;

        /// <summary>
        /// Creates grid cell with NumericTextBox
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
		public GridNumericTextBoxCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template,string id,Syncfusion.Web.UI.WebControls.Shared.NumericTextBox textBox)
            : base(grid, style, rowElem, gcd, cellRange, gridRow, table, template, id)
		{

			this.textBox = textBox;
			
			this.Controls.Add(this.textBox);
			this.textBox.TextChanged+=new EventHandler(textBox_TextChanged);
		}

        /// <summary>
        /// Gets the NumericTextBox.
        /// </summary>
        public Syncfusion.Web.UI.WebControls.Shared.NumericTextBox NumericTextBox
        {
            get
            {
				return this.textBox;
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            SetValue(textBox.Text);
        }

        /// <summary>
        /// OnLoad calls the set value without Exception.
        /// </summary>
        /// <param name="e">OnLoad the EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetValueWithoutException(this.NumericTextBox.Text);
        }
	}
}
