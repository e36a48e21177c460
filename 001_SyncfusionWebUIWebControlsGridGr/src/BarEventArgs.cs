/*
 * Event data that hands a ButtonBarRow to handlers; the row is fixed at construction and exposed
 * read-only.
 */
using System;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Summary description for BarEventArgs.
	/// </summary>
	public sealed class BarEventArgs : System.EventArgs
	{
        private ButtonBarRow bar;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bar">the bar row object</param>
        public BarEventArgs(ButtonBarRow bar)
        {
            this.bar = bar;
        }

        /// <summary>
        /// Property BarRow
        /// </summary>
        public ButtonBarRow BarRow
        {
            get { return bar; }
        }
	}
	public delegate void BarEventHandler(object sender, BarEventArgs e);
}
