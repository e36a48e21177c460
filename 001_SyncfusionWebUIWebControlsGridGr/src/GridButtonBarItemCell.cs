using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents a table cell in which a ButtonBarItem is rendered.
    /// </summary>
    public class GridButtonBarItemCell:GridButtonCell
    {
        /// <summary>
        /// Defines the button bar type.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
        protected ButtonBarItemType barButtonType;

        /// <summary>
        /// Defines the button bar text.
        /// </summary>
        private string text;

        /// <summary>
        /// Gets the <see cref="GridGroupingControl"/> control in which the <see cref="ButtonBarItem"/> is rendered.
        /// </summary>
		[Description("Returns the GridGroupingControl control in which the ButtonBarItem is rendered.")]
		public GridGroupingControl Owner
		{
			get
			{
				return grid;
			}
		}

        /// <summary>
        /// Gets a grid row containing the cell in which the <see cref="ButtonBarItem"/> should be rendered.
        /// </summary>
		[Description("Returns a grid row containing the cell in which the ButtonBarItem should be rendered.")]
		public ButtonBarRow Bar
		{
			get
			{
				return row as ButtonBarRow;
			}
		}

        /// <summary>
        /// Returns the height of the grid cell in which the <see cref="ButtonBarItem"/> should be rendered.
        /// </summary>
		[Description("Returns the height of the grid cell in which the ButtonBarItem should be rendered.")]
		public Unit Height
		{
			get
			{
				return height;
			}
		}

        /// <summary>
        /// Returns the width of the grid cell in which the <see cref="ButtonBarItem"/> should be rendered.
        /// </summary>
		[Description("Returns the width of the grid cell in which the ButtonBarItem should be rendered.")]
		public Unit Width
		{
			get
			{
				return width;
			}
		}

        /// <summary>
        /// Returns the file name of the image displayed in the <see cref="ButtonBarItem"/>.
        /// </summary>
		[Description("Returns the file name of the image displayed in the ButtonBarItem.")]
		public string ImgSrc
		{
			get
			{
				return imgSource;
			}
		}

        /// <summary>
        /// Gets the text of the <see cref="ButtonBarItem"/>.
        /// </summary>
		[Description("Gets the text of the ButtonBarItem.")]
		public string Text
		{
			get
			{
				return text;
			}
        }

        /// <summary>
        /// Returns the type of the ButtonBarItem instantiated in the cell.
        /// </summary>
		[Description("Returns the type of the ButtonBarItem instantiated in the cell.")]
		public ButtonBarItemType ButtonBarItemType
        {
            get
            {
                return barButtonType;
            }
        }

        internal GridButtonBarItemCell(GridGroupingControl owner, ButtonBarRow barRow, ButtonBarItemType barButtonType, string imgSource, string text, Unit width, Unit height, ITemplate template, string id)
            :base(owner, barRow, imgSource,width,height,template,id)
        {
            this.barButtonType = barButtonType;
            this.text = text;

        }
	}
}
