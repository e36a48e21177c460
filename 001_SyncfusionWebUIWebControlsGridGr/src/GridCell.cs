using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Renders the cell with the template.
    /// </summary>
    public class GridCell : GridCellBase
    {
        /// <summary>
        /// Defines the GridTableCellStyle
        /// </summary>
        private GridTableCellStyleInfo style;

        /// <summary>
        /// Defines the display element eg: Record.
        /// </summary>
        private Element rowElem;

        /// <summary>
        /// Defines the column descriptor.
        /// </summary>
        private GridColumnDescriptor gcd;

        /// <summary>
        /// Defines the GridRangeInfo. 
        /// </summary>
        private GridRangeInfo cellRange;

        /// <summary>
        /// Defines the GridRow.
        /// </summary>
        private GridRow gridRow;

        /// <summary>
        /// Defines the GridTable.
        /// </summary>
        private GridTable table;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridCell"/> class.
        /// </summary>
        /// <param name="grid">The GridGroupingControl instance.</param>
        /// <param name="style">The GridTableCellStyleInfo instance.</param>
        /// <param name="rowElem">The Element.</param>
        /// <param name="gcd">The descriptor of the column.</param>
        /// <param name="cellRange">The GridRange.</param>
        /// <param name="gridRow">The GridRow of the cell.</param>
        /// <param name="table">The GridTable.</param>
        /// <param name="template">The ITemplate.</param>
        /// <param name="id">The ID.</param>
        public GridCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element rowElem, 
            GridColumnDescriptor gcd, GridRangeInfo cellRange, GridRow gridRow, GridTable table, 
            ITemplate template,string id)
            :base(grid,gridRow,template,id)
        {
			this.style = style;
			this.rowElem = rowElem;
			this.gcd = gcd;
			this.cellRange = cellRange;
			this.gridRow = gridRow;
			this.table = table;
        }

        /// <summary>
        /// Gets the style of the cell.
        /// </summary>
        public GridTableCellStyleInfo StyleInfo
        {
            get
            {
				return this.style;
			}
        }

        /// <summary>
        /// Gets the row element associated to the cell.
        /// </summary>
        public Element RowElement
        {
            get
            {
				return this.rowElem;
            }
        }

        /// <summary>
        /// Gets the column descriptor of the cell.
        /// </summary>
        public GridColumnDescriptor ColumnDescriptor
        {
            get
            {
                return this.gcd;
            }
        }

        /// <summary>
        /// Gets the range of the cell.
        /// </summary>
        public GridRangeInfo CellRange
        {
            get
            {
                return this.cellRange;
            }
        }

        /// <summary>
        /// Gets the row associated to the cell.
        /// </summary>
        public GridRow Row
        {
            get
            {
                return this.gridRow;
            }
        }

        /// <summary>
        /// Gets the table associated to the cell.
        /// </summary>
        public GridTable Table
        {
            get
            {
                return this.table;
            }
        }

        /// <summary>
        /// Sets the gridrow value to the Modified Text.
        /// </summary>
        /// <param name="modifiedText">The value to be set to the cell.</param>
        /// <seealso cref="T:GridQueryCellInfoEventArgs"/>
        protected virtual void SetValue(string modifiedText)
        {
            string errorMessage = string.Empty;

            GridStyleInfo style = this.StyleInfo;

            //Validate the modified Text with the current cell value.
            bool isValidText = this.grid.ValidateChangedText(style, modifiedText, ref errorMessage, this.ColumnDescriptor);

            if (isValidText)
            {
                //Move the modified Text to Cell
                style.FormattedText = modifiedText;
            }
            else
            {
                Exception ex = new Exception(errorMessage); ((ITableEventsTarget)this.grid).OnExceptionRaised(new ExceptionRaisedEventArgs(this.Table, null, ex));
                this.grid.recordUpdateUnsuccessful = true;
            }

            string cellValue = style.FormattedText;
        }

        /// <summary>
        /// Sets the grid row value to the Modified Text without raising an Exception for in-correct value.
        /// </summary>
        /// <param name="modifiedText">The value to be set to the cell.</param>
        /// <seealso cref="T:GridQueryCellInfoEventArgs"/>
        protected virtual void SetValueWithoutException(string modifiedText)
        {
            string errorMessage = string.Empty;
            GridStyleInfo style = this.StyleInfo;

            //Validate the modified Text with the current cell value.
            bool isValidText = this.grid.ValidateChangedText(style, modifiedText, ref errorMessage, this.ColumnDescriptor);

            if (isValidText)
            {
                //Move the modified Text to Cell
                style.FormattedText = modifiedText;
            }

            string cellValue = style.FormattedText;
        }
    }
}
