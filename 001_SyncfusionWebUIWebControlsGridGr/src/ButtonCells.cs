/*
 * Defines three cell types that GridGroupingControl renders: a templated button-bar cell, a
 * page-index button cell and a plain text cell. The first two extend GridButtonBarItemCell and the
 * last extends GridCellBase. Every constructor is internal, so only code in this assembly creates
 * these cells. The public read-only properties expose inherited fields such as grid, height,
 * width, row and barButtonType, and the values this file stores itself. Callers can read these
 * values but cannot change them through these properties.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Security.Permissions; 

using Syncfusion.Grouping;
using Syncfusion.Grouping.Summaries;
using Syncfusion.Collections;

using Syncfusion.Grouping.Exceptions;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping 
{
	/// <summary>
	/// INamingContainer gives this cell its own ID scope, so the IDs of controls created from its
	/// template are made unique under it.
	/// </summary>
	public class GridButtonBarItemCellTemplated:GridButtonBarItemCell,INamingContainer
	{
		/// <summary>
		/// Passes every argument to the base constructor unchanged and adds no state of its own.
		/// </summary>
		internal GridButtonBarItemCellTemplated(GridGroupingControl owner,
			ButtonBarRow barRow,ButtonBarItemType barButtonType, string imgSource,
			string text, Unit width,Unit height,ITemplate template,string id):
			base(owner,barRow,barButtonType,imgSource,text,width,height,template,id)
		{
		}
	}

	/// <summary>
	/// A button-bar cell that stands for one page link, with the page index kept as a string.
	/// </summary>
	public class GridPageIndexBtnCell:GridButtonBarItemCell
	{
		private string index;

		[Description("Returns the GridGroupingControl control in which the ButtonBarItem is rendered.")]
		public GridGroupingControl Owner
		{
			get 
			{
				return grid;
			}
		}

		[Description("Returns the height of the grid cell in which the ButtonBarItem should be rendered.")]
		public Unit Height
		{
			get 
			{
				return height;
			}
		}

		[Description("Returns the width of the grid cell in which the ButtonBarItem should be rendered.")]
		public Unit Width
		{
			get 
			{
				return width;
			}
		}

		[Description("Returns the index of the page.")]
		public string PageIndex
		{
			get 
			{
				return index;
			}
		}

		[Description("Returns the type of the ButtonBarItem.")]
		public ButtonBarItemType ButtonBarItemType
		{
			get 
			{
				return barButtonType;
			}
		}

		/// <summary>
		/// Always passes ButtonBarItemType.PageIndexes to the base, with an empty image source and
		/// empty text. The index string is stored as given and is not parsed or range-checked.
		/// </summary>
		internal GridPageIndexBtnCell(GridGroupingControl owner,ButtonBarRow row,
			string index, Unit width, Unit height,
			ITemplate template, string id):
			base(owner, row, ButtonBarItemType.PageIndexes, "", "", 
			width, height, template, id)
		{
			this.index = index;
		}
	}

	public class GridTextCell: GridCellBase
	{
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected string cellText;

		[Description("Returns the GridGroupingControl control in which this cell will be rendered.")]
		public GridGroupingControl Owner
		{
			get 
			{
				return grid;
			}
		}

		[Description("Gets the table row in which the text box cell will be rendered.")]
		public GridRow Row
		{
			get 
			{
				// The "as" cast returns null when the inherited row is a GridRowBase that is not a
				// GridRow.
				return row as GridRow;
			}
		}

		[Description("Gets the height of table row in which the textbox cell will be rendered.")]
		public Unit Height
		{
			get 
			{
				return height;
			}
		}

		[Description("Gets the width of table row in which the textbox cell will be rendered.")]
		public Unit Width
		{
			get 
			{
				return width;
			}
		}

		[Description("Gets the text which is displayed in the textbox cell.")]
		public string Text
		{
			get 
			{
				return cellText;
			}
		}

		internal GridTextCell(GridGroupingControl owner, GridRowBase row,
			string text, Unit width, Unit height,ITemplate template,
			string id):
			base(owner,row,template,id)
		{
			// Width and height are set through SetWidth and SetHeight after the base constructor
			// runs, because the base constructor takes no sizes.
			this.SetWidth(width);
			this.SetHeight(height);
			this.cellText = text;
		}
	}
}
