/*
 * Renders a grid row button as an image button whose outer table spans the full height, and whose
 * table cell is drawn in the configured border color. The two overrides add attributes that the
 * writer attaches to the next tag it opens, so they must run just before that tag.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;


using Syncfusion.Web.UI.WebControls.Grid;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region RowButtonControl

	[ToolboxItem(false)]
	internal class RowButtonControl : ImgButtonControl
	{
		protected override void OnBeforeRenderOuterTable(HtmlTextWriter writer)
		{		
			writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
			// A percentage width becomes "100%", so 50% renders as 100%, while 80px stays "80px".
			writer.AddAttribute(HtmlTextWriterAttribute.Width, this.Width.Type != UnitType.Percentage? this.Width.ToString(): "100%");
		}


		protected override void OnBeforeRenderOuterTableData(HtmlTextWriter writer)
		{		
			// An empty color writes no border-color at all. ColorTranslator.ToHtml turns Color.Red
			// into "Red".
			if(!this.BorderColor.IsEmpty)
				writer.AddStyleAttribute("border-color", System.Drawing.ColorTranslator.ToHtml(this.BorderColor));
		}
	}


	#endregion

}
