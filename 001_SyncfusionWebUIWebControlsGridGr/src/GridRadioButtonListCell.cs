using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Radio button list cell for boolean grid columns in grid.
    /// </summary>
	public class GridRadioButtonListCell : GridCell
	{
		private RadioButtonList radioButtonList;

        /// <summary>
        /// Creates grid cell with RadioButton List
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
        public GridRadioButtonListCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element rowElem, GridColumnDescriptor gcd, GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string id, RadioButtonList radioButtonList)
            : base(grid, style, rowElem, gcd, cellRange, gridRow, table, template, id)
		{
			this.radioButtonList = radioButtonList;

			this.Controls.Add(this.radioButtonList);
			this.radioButtonList.SelectedIndexChanged+=new EventHandler(radioButtonList_SelectedIndexChanged);
		}

        /// <summary>
        /// Gets the RadioButton list.
        /// </summary>
        public RadioButtonList RadioButtonList
        {
            get
            {
				return this.radioButtonList;
            }
        }

        private void radioButtonList_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetValue(this.radioButtonList.SelectedItem.Text);
		}

        /// <summary>
        /// OnLoad calls the set value without Exception.
        /// </summary>
        /// <param name="e">OnLoad the EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (radioButtonList.SelectedItem != null)
            {
                SetValueWithoutException(radioButtonList.SelectedItem.Text);
            }
        }
	}
}
