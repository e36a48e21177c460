using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Renders the textbox cell in grid.
    /// </summary>
	public class GridTextBoxCell : GridCell
	{

		private TextBox textBox;

        /// <summary>
        /// Initializes the new instance of the <see cref="GridTextBoxCell"/>.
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
        /// <param name="textBox">The WebControl.</param>
		public GridTextBoxCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template,string id,TextBox textBox) : 
			base(grid,style,rowElem,gcd,cellRange,gridRow,table,template,id)
		{

			this.textBox = textBox;
			
			this.Controls.Add(this.textBox);
			this.textBox.TextChanged+=new EventHandler(this.textBox_TextChanged);
		}

        /// <summary>
        /// Gets the TextBox of the cell.
        /// </summary>
        public TextBox TextBox
        {
            get
            {
				return this.textBox;
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
		{
			SetValue(this.textBox.Text);
        }

        /// <summary>
        /// OnLoad the value of the property is set.
        /// </summary>
        /// <param name="e">OnLoad the EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetValueWithoutException(this.TextBox.Text);
        }
	}
}
