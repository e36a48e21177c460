/*
 * Table cell base that stores its owning grid, its row, its width and height, and an optional
 * template, and sets its control ID when built. Command events from child controls are wrapped
 * with this cell and raised further up.
 */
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
    public class GridCellBase : TableCell
    {
        internal GridGroupingControl grid;
        internal GridRowBase row;
        internal Unit height;
        internal Unit width;
        ITemplate template;

        internal GridCellBase(GridGroupingControl grid, GridRowBase row, ITemplate template, string id)
        {
            this.grid = grid;
            this.row = row;
            this.template = template;

            // With a template and an empty id, the ID is built from the row ID, "Cell" and the
            // row's current child count, so row "R1" holding 3 controls gives "R1Cell3".
            if (template != null && id == string.Empty)
                id = row.ID + "Cell" + row.Controls.Count;

            // A null or still-empty id leaves ID unset.
            if (id != null && id != string.Empty)
                ID = id;
        }

        internal ITemplate Template
        {
            get
            {
                return this.template;
            }
        }

        /// <summary>
        /// Returning true stops the original command; only the wrapped CellCommandEventArgs carry
        /// on upward. Other events return false and bubble unchanged.
        /// </summary>
        protected override bool OnBubbleEvent(object source, EventArgs e)
        {
            if (e is CommandEventArgs)
            {
                CommandEventArgs ce = e as CommandEventArgs;
                CellCommandEventArgs cce = new CellCommandEventArgs(this, ce);
                RaiseBubbleEvent(this, cce);
                return true;
            }
            return false;
        }

        internal void SetHeight(Unit value)
        {
            this.height = value;
        }

        internal void SetWidth(Unit value)
        {
            this.width = value;
        }
    }
}
