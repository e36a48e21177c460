/*
 * Event data that pairs a rendered table row with the grouping element it was bound from, both
 * fixed at construction.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Summary description for RowDataBoundEventArgs.
    /// </summary>
    public class RowDataBoundEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stored as a plain TableRow, so the constructor accepts any row type.
        /// </summary>
        private System.Web.UI.WebControls.TableRow _row;
        private Element _element;

        /// <summary>
        /// Property Row
        /// </summary>
        public GridRow Row
        {
            get
            {
                // The as cast yields null instead of throwing when the stored row is not a
                // GridRow.
                return this._row as GridRow;
            }
        }

        /// <summary>
        /// Property Element
        /// </summary>
        public Element Element
        {
            get { return _element; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tRow"></param>
        /// <param name="elem"></param>
        public RowDataBoundEventArgs(TableRow tRow, Element elem)
        {
            _element = elem;
            _row = tRow;
        }
    }
    public delegate void RowDataBoundEventHandler(object sender, RowDataBoundEventArgs e);
}
