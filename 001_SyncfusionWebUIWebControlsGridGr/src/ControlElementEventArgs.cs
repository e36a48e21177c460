/*
 * Event data for grid control elements. ControlElementEventArgs carries a Handled flag, false by
 * default, for handlers to set. ButtonBarItemClickEventArgs extends it with the clicked button-bar
 * item and an optional new value. PageSizeEventArgs derives from CancelEventArgs, so beside the
 * requested page size a handler can set Cancel.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Summary description for ControlElementEventArgs.
	/// </summary>
	public class ControlElementEventArgs : System.EventArgs
	{
        /// <summary>
        /// Starts false and is changed only by handlers through the setter.
        /// </summary>
        bool handled = false;

        /// <summary>
        /// Property Handled
        /// </summary>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

        public ControlElementEventArgs()
        {
        }
	}

    /// <summary>
    /// Summary description for ButtonBarItemClickEventArgs.
    /// </summary>
    public class ButtonBarItemClickEventArgs : ControlElementEventArgs
    {
        private ButtonBarItem buttonBarItem;
        /// <summary>
        /// Null when the one-argument constructor is used, since it chains here with null.
        /// </summary>
        private object newValue;
        /// <summary>
        /// Property ButtonBarItem
        /// </summary>
        public ButtonBarItem ButtonBarItem
        {
            get
            {
                return buttonBarItem;
            }
        }

        /// <summary>
        /// Property NewValue
        /// </summary>
        public object NewValue
        {
            get
            {
                return newValue;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="buttonBarItem">the button bar item object</param>
        public ButtonBarItemClickEventArgs(ButtonBarItem buttonBarItem) : this(buttonBarItem, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="buttonBarItem">the button bar item oject</param>
        public ButtonBarItemClickEventArgs(ButtonBarItem buttonBarItem, object newValue)
        {
            this.buttonBarItem = buttonBarItem;
            this.newValue = newValue;
        }
    }
    public delegate void BarButtonItemClickEventHandler(object sender, ButtonBarItemClickEventArgs e);

    /// <summary>
	/// Summary description for PageSizeEventArgs.
	/// </summary>
	public class PageSizeEventArgs : System.ComponentModel.CancelEventArgs
	{
        /// <summary>
        /// Fixed at construction; a handler can refuse the size only through the inherited Cancel
        /// flag.
        /// </summary>
        private int pageSize;

	    /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pageSize">the page size</param>
        public PageSizeEventArgs(int pageSize)
        {
            this.pageSize = pageSize;
        }

        /// <summary>
        /// Property PageSize
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
        }
	}
	public delegate void PageSizeEventHandler(object sender, PageSizeEventArgs e);

}
