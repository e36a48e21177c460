using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Contains all the UI controls that are prepared from GirdPagerItem.
    /// </summary>
    public class GridPagerItemContainer : Control, INamingContainer
    {
        private GridPagerItem _gridPagerItem;
        private GridPager _gridPager;

        /// <summary>
        /// Initializes new instance of <see cref="GridPagerItemContainer"/>.
        /// </summary>
        /// <param name="gridPagerItem">Specified GridPagerItem.</param>
        /// <param name="gridPager">Specified GridPager.</param>
        public GridPagerItemContainer(GridPagerItem gridPagerItem, GridPager gridPager)
        {
            this._gridPagerItem = gridPagerItem;
            this._gridPager = gridPager;
        }


        /// <summary>
        /// Gets the GridPagerItem which specifies the PagerItem.
        /// </summary>
        public GridPagerItem PagerItem
        {
            get { return this._gridPagerItem; }
        }

        /// <summary>
        /// Gets the GridPager which specifies the GridPager.
        /// </summary>
        public GridPager Pager
        {
            get { return this._gridPager; }
        }

        public override void DataBind()
        {
            base.DataBind();
            this.EnsureChildControls();
        }
        
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {           
            if (args is CommandEventArgs)
            {
                GridPagerCommandEventArgs commandArgs = new GridPagerCommandEventArgs(this, source, (CommandEventArgs)args);
                this.RaiseBubbleEvent(this, commandArgs);
                return true;
            }
            return false;
        }
    }
}
