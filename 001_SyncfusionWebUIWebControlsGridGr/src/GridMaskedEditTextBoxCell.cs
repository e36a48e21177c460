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
    /// MaskedEditTextBox cell for grid.
    /// </summary>
	public class GridMaskedEditTextBoxCell : GridCell
	{
		private Syncfusion.Web.UI.WebControls.Shared.MaskedEditTextBox textBox;

        /// <summary>
        /// Creates grid cell with MaskedTextBox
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
		public GridMaskedEditTextBoxCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template, string id, Syncfusion.Web.UI.WebControls.Shared.MaskedEditTextBox textBox)
            : base(grid, style, rowElem, gcd, cellRange, gridRow, table, template, id)
		{

			this.textBox = textBox;
			
			this.Controls.Add(this.textBox);
			this.textBox.TextChanged+=new EventHandler(textBox_TextChanged);
		}

        /// <summary>
        /// Gets the MaskedTextBox.
        /// </summary>
        public Syncfusion.Web.UI.WebControls.Shared.MaskedEditTextBox MaskedEditTextBox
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
            this.SetValueWithoutException(this.MaskedEditTextBox.Text);
        }
	}
}
