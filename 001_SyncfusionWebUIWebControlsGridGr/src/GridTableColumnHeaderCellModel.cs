/*
 * Cell model for column header cells. It changes only two things from GridHeaderCellModel. The
 * displayed text prefers a Description set on the column's style over the formatted value. The
 * preferred client size is widened by a fixed amount.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// GridTableColumnHeaderCellModel
    /// </summary>
    [Serializable]
    public class GridTableColumnHeaderCellModel : GridHeaderCellModel
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="grid"></param>
        public GridTableColumnHeaderCellModel(GridModel grid)
            : base(grid)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GridTableColumnHeaderCellModel(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// get formatted text
        /// </summary>
        /// <param name="style"></param>
        /// <param name="value"></param>
        /// <param name="textInfo"></param>
        /// <returns></returns>
        public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
        {
            // Uses the column-level style at the column index taken from the cell style's
            // identity; that identity must be a GridStyleInfoIdentity or the cast throws.
            GridStyleInfo columnStyle = Grid.ColStyles[((GridStyleInfoIdentity)style.Identity).ColIndex];
            string desc = columnStyle.Description;
            // Any non-empty description wins whatever the value, e.g. a description of "Total"
            // shows "Total"; an empty one falls through to base formatting.
            if (desc.Length > 0)
                return desc;

            return base.GetFormattedText(style, value, textInfo);
        }

        /// <summary>
        /// on query client size
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="style"></param>
        /// <param name="queryBounds"></param>
        /// <returns></returns>
        protected override System.Drawing.Size OnQueryPrefferedClientSize(System.Drawing.Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
        {
            Size size = base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, queryBounds);
            // Only the width grows, e.g. a base size of 80 by 20 becomes 92 by 20.
            size.Width += 12;
            return size;
        }
    }

}
