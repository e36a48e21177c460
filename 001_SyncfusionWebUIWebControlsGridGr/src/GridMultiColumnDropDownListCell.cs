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

        private MultiColumnDropDownCombo mcddc;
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
            this.mcddc = dropDownList;
            this.SetDDLStyle(grid);
            this.mcddc.DataGrid.Width = Unit.Empty; 
            this.mcddc.PopupHeight = Unit.Pixel(300);
            this.mcddc.SelectedIndexChanged += new MultiColumnDropDownCombo.MultiColumnItemSelectedEventHandler(ddl_SelectedIndexChanged);
            this.Controls.Add(mcddc);
        }

        // Getter method to get GridDDL
        /// <summary>
        /// Gets the MultiColumn DropDown List
        /// </summary>
        public MultiColumnDropDownCombo GridDDL
        {
            get
            {
                return mcddc;
            }
        }
        /// <summary>
        /// Event raised when the selection in DDL changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ddl_SelectedIndexChanged(object sender, EventArgs e)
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
            DataGrid dg = this.mcddc.DataGrid;
            int dataKeyFieldIndex = -1;

            // Find the index of the column containing the datafield
            for (int i = 0; i < dg.Columns.Count; i++)
            {
                if (dg.Columns[i].HeaderText == dg.DataKeyField)
                {
                    dataKeyFieldIndex = i;
                    break;
                }
            }

            if ((dataKeyFieldIndex != -1) && (this.mcddc.SelectedIndex != -1))
            {
                SetValue(dg.Items[this.mcddc.SelectedIndex].Cells[dataKeyFieldIndex].Text);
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
            GridTableCellAppearance gcte = grid.Appearance;
            switch (gridstyle)
            {
                case "Office 2007": break;

                case "Office 2003 Blue": this.mcddc.AutoFormat = "Classic Blue"; break;
                case "Office 2003 Olive": this.mcddc.AutoFormat = "Classic Olive"; break;
                case "Office 2003 Silver": this.mcddc.AutoFormat = "Classic Silver"; break;
            }
            if (grid.UseAutoFormat)
            {
                GridAutoFormatSettingBase style = grid.OwnAutoFormatImpl.GetCurrentAutoFormat();
                if (string.IsNullOrEmpty(this.mcddc.AutoFormat) || this.mcddc.AutoFormat == "None")
                {
                    this.mcddc.AutoFormat = "Office2007 Luna Blue";
                }
                this.mcddc.HoverItemStyle.CssClass = style.BaseCssClass + "MouseHover";
                this.mcddc.HeaderStyle.CssClass = gcte.ColumnHeaderCell.CssClass;
                this.mcddc.ItemStyle.CssClass = gcte.AnyRecordFieldCell.CssClass;
                this.mcddc.AlternatingItemStyle.CssClass = gcte.AlternateRecordFieldCell.CssClass;
                this.mcddc.SelectedItemStyle.CssClass = style.BaseCssClass + "SelectedRowCells";
            }
            else
            {
                this.mcddc.AutoFormat = "None";
                this.mcddc.HoverItemStyle.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlLight);
                this.mcddc.SelectedItemStyle.BackColor = System.Drawing.Color.Silver;
                this.mcddc.ItemStyle.BackColor = System.Drawing.Color.White;
                this.mcddc.HeaderStyle.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlDark);
            }
        }
    }
}
