/*
 * Event data that wraps an ASP.NET CommandEventArgs together with the grid cell it came from.
 * TemplateCommandEventArgs also carries the row and reads the command name and argument from the
 * wrapped args. CellCommandEventArgs instead passes the wrapped args on whole.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class TemplateCommandEventArgs : System.EventArgs
    {
        private GridRow gridRow;
        private GridCellBase gridCell;
        private CommandEventArgs orgEventArgs;

        public TemplateCommandEventArgs(GridRow gridRow, GridCellBase gridCell, CommandEventArgs orgEventArgs)
        {
            this.gridRow = gridRow;
            this.gridCell = gridCell;
            this.orgEventArgs = orgEventArgs;
        }

        public GridRow GridRow
        {
            get
            {
                return gridRow;
            }
        }

        public GridCellBase GridCell
        {
            get
            {
                return gridCell;
            }
        }

        /// <summary>
        /// Read from the wrapped args on each access, so a null orgEventArgs passed to the
        /// constructor only throws here, not when the object is built.
        /// </summary>
        public string CommandName
        {
            get { return orgEventArgs.CommandName; }
        }

        public object CommandArgument
        {
            get { return orgEventArgs.CommandArgument; }
        }

    }
    public delegate void TemplateCommandEventHandler(object sender, TemplateCommandEventArgs e);

    /// <summary>
    /// Holds the same cell and command pair, but gives access to the full CommandEventArgs rather
    /// than its parts.
    /// </summary>
    internal class CellCommandEventArgs : System.EventArgs
    {
        private GridCellBase gridCell;
        private CommandEventArgs cmdArgs;

        public CellCommandEventArgs(GridCellBase gridCell, CommandEventArgs cmdArgs)
        {
            this.gridCell = gridCell;
            this.cmdArgs = cmdArgs;
        }

        public GridCellBase GridCell
        {
            get
            {
                return gridCell;
            }
        }

        public CommandEventArgs OriginalEventArgs
        {
            get
            {
                return cmdArgs;
            }
        }

    }
}
