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
    /// DropDownCalendarControl List cell for grid.
    /// </summary>
	public class GridDDCalControlCell : GridCell
	{
		private DropDownCalendarControl dropDownCalendarControl;

        /// <summary>
        /// Creates grid cell with DropDownCalendarControl List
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
		public GridDDCalControlCell(GridGroupingControl grid,GridTableCellStyleInfo style,Element rowElem,GridColumnDescriptor gcd,GridRangeInfo cellRange,GridRow gridRow,GridTable table,ITemplate template,string id,DropDownCalendarControl dropDownCalendarControl):base(grid,style,rowElem,gcd,cellRange,gridRow,table,template,id)
		{
			this.dropDownCalendarControl  = dropDownCalendarControl;

			this.Controls.Add(this.dropDownCalendarControl);
			this.dropDownCalendarControl.TextChanged+=new EventHandler(dropDownCalendarControl_TextChanged);
		}

        /// <summary>
        /// Gets the DropDown Calendar control.
        /// </summary>
        public DropDownCalendarControl DropDownCalendarControl
        {
            get
            {
				return this.dropDownCalendarControl;
            }
        }

        private void dropDownCalendarControl_TextChanged(object sender, EventArgs e)
		{
			if (dropDownCalendarControl.IsNullDate)
				SetValue(string.Empty);
			else
				SetValue(dropDownCalendarControl.Text);
        }

        /// <summary>
        /// OnLoad calls the set value without Exception.
        /// </summary>
        /// <param name="e">OnLoad the EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetValueWithoutException(this.DropDownCalendarControl.Text);
        }
	}
}
