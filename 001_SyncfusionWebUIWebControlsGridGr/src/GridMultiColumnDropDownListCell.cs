using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using Syncfusion.Web.UI.WebControls.Shared;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// DropDown cell for grid with MultiColumn grid
    /// </summary>
    public class GridMultiColumnDropDownListCell : GridCell
    {

        private MultiColumnDropDownCombo dropDownCombo;
        /// <summary>
        /// Creates grid cell with multicolumn DropDown List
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
        /// <param name="dropDownList">Multicolumn DropDownList</param>
        public GridMultiColumnDropDownListCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element rowElem, GridColumnDescriptor gcd, GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string id, MultiColumnDropDownCombo dropDownList):base(grid,style,rowElem,gcd,cellRange,gridRow,table,template,id)
        {
            this.dropDownCombo = dropDownList;
            this.SetDDLStyle(grid);
            this.dropDownCombo.DataGrid.Width = Unit.Empty; 
            this.dropDownCombo.PopupHeight = Unit.Pixel(300);
            this.dropDownCombo.SelectedIndexChanged += new MultiColumnDropDownCombo.MultiColumnItemSelectedEventHandler(dropDownCombo_SelectedIndexChanged);
            this.Controls.Add(dropDownCombo);
        }

        // Getter method to get GridDDL
        /// <summary>
        /// Gets the MultiColumn DropDown List
        /// </summary>
        public MultiColumnDropDownCombo GridDDL
        {
            get
            {
                return dropDownCombo;
            }
        }
        /// <summary>
        /// Event raised when the selection in DDL changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void dropDownCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.InternalSetValue();
        }

        /// <summary>
        /// On page load
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InternalSetValue();
        }

        /// <summary>
        /// Sets the selected value
        /// </summary>
        private void InternalSetValue()
        {
            DataGrid dataGrid = this.dropDownCombo.DataGrid;
            int dataKeyFieldIndex = -1;

            // Find the index of the column containing the datafield
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                if (dataGrid.Columns[i].HeaderText == dataGrid.DataKeyField)
                {
                    dataKeyFieldIndex = i;
                    break;
                }
            }

            if ((dataKeyFieldIndex != -1) && (this.dropDownCombo.SelectedIndex != -1))
            {
                SetValue(dataGrid.Items[this.dropDownCombo.SelectedIndex].Cells[dataKeyFieldIndex].Text);
            }

        }
        /// <summary>
        /// Sets autoformat for DDL
        /// </summary>
        /// <param name="grid">Grid Grouping</param>
        /// <remarks>
        /// if the UseAutoFormat of the grid is true and no AutoFormat is set yet, then the AutoFormat of the DropDownCombo is set to "Office2007 Luna Blue".
        /// otherwise the AutoFormat of the DropDownCombo set to "None".
        /// </remarks>
        private void SetDDLStyle(GridGroupingControl grid)
        {
            string gridstyle = grid.AutoFormat == null ? string.Empty : grid.AutoFormat;
            GridTableCellAppearance appearance = grid.Appearance;
            switch (gridstyle)
            {
                case "Office 2007": break;

                case "Office 2003 Blue": this.dropDownCombo.AutoFormat = "Classic Blue"; break;
                case "Office 2003 Olive": this.dropDownCombo.AutoFormat = "Classic Olive"; break;
                case "Office 2003 Silver": this.dropDownCombo.AutoFormat = "Classic Silver"; break;
            }
            if (grid.UseAutoFormat)
            {
                GridAutoFormatSettingBase style = grid.OwnAutoFormatImpl.GetCurrentAutoFormat();
                if (string.IsNullOrEmpty(this.dropDownCombo.AutoFormat) || this.dropDownCombo.AutoFormat == "None")
                {
                    this.dropDownCombo.AutoFormat = "Office2007 Luna Blue";
                }
                this.dropDownCombo.HoverItemStyle.CssClass = style.BaseCssClass + "MouseHover";
                this.dropDownCombo.HeaderStyle.CssClass = appearance.ColumnHeaderCell.CssClass;
                this.dropDownCombo.ItemStyle.CssClass = appearance.AnyRecordFieldCell.CssClass;
                this.dropDownCombo.AlternatingItemStyle.CssClass = appearance.AlternateRecordFieldCell.CssClass;
                this.dropDownCombo.SelectedItemStyle.CssClass = style.BaseCssClass + "SelectedRowCells";
            }
            else
            {
                this.dropDownCombo.AutoFormat = "None";
                this.dropDownCombo.HoverItemStyle.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlLight);
                this.dropDownCombo.SelectedItemStyle.BackColor = System.Drawing.Color.Silver;
                this.dropDownCombo.ItemStyle.BackColor = System.Drawing.Color.White;
                this.dropDownCombo.HeaderStyle.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlDark);
            }
        }
    }
}
