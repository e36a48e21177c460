using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents a single cell in a button bar.
    /// </summary>
    public class GridButtonCell:GridCellBase
    {
        /// <summary>
        /// Defines the image source.
        /// </summary>
        protected string imgSource;

        /// <summary>
        /// Initilizes a new instance of the <see cref="GridButtonCell"/> class.
        /// </summary>
        /// <param name="owner">The grouping grid.</param>
        /// <param name="row">An <see cref="ButtonBarRow"/>  that contains the cell.</param>
        /// <param name="imgSource">The source of the image used in the button bar cell.</param>
        /// <param name="width">The width of the cell.</param>
        /// <param name="height">The height of the cell.</param>
        /// <param name="template">A specific template to use when rendering the button bar cell.</param>
        /// <param name="id">The unique identifier.</param>
        internal GridButtonCell(GridGroupingControl owner, ButtonBarRow row, string imgSource, Unit width, Unit height, ITemplate template, string id)
            :base(owner,row,template,id)
        {
            SetWidth(width);
            SetHeight(height);
            this.imgSource = imgSource;
        }

        
    }
}
