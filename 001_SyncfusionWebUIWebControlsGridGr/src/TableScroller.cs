/*
 * The scrolling frame the grid puts around its top-level table when the grid has a Width or Height
 * (GridGroupingControl.CreateWebTable). It renders
 *   <div id="<ClientID>" style="width;height;overflow:auto">       the scroll area
 *     <div id="<ClientID>~ch"> <table .../> </div>                  the content (the grid's callback
 *                                                                   loading indicator covers it)
 *     <input type="hidden" id="<ClientID>~sp" />                    "scrollTop,scrollLeft"
 *   </div>
 * and a start-up script that freezes the first FrozenRows rows and FrozenCols cells of each row
 * (CSS position: sticky at their own offsets), puts back the scroll position posted with the last
 * request (ShouldRestoreScrollPosition) and scrolls the row asked for by ScrollToRow into view.
 * A MaxHeight attribute (set by the grid when it clears Height for a short last page) becomes the
 * CSS max-height. At design time only the frame and the table are rendered.
 */
using System;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A scrollable frame around a table, with frozen rows and columns.
	/// </summary>
	public class TableScroller : WebControl
	{
		private const string ContentSuffix = "~ch";
		private const string ScrollFieldSuffix = "~sp";

		private readonly System.Web.UI.WebControls.Table dataTable;
		private readonly bool designTime;
		private int frozenRows;
		private int frozenCols;
		private bool shouldRestoreScrollPosition = true;
		private string scrollToRowId;

		/// <summary>
		/// Initializes a frame around <paramref name="dataTable"/>. With <paramref name="designTime"/>
		/// no script or scroll-position field is rendered.
		/// </summary>
		public TableScroller(System.Web.UI.WebControls.Table dataTable, bool designTime)
		{
			this.dataTable = dataTable;
			this.designTime = designTime;
		}

		/// <summary>Number of rows at the top of the table that stay in view when scrolling down.</summary>
		public int FrozenRows
		{
			get { return frozenRows; }
			set { frozenRows = Math.Max(0, value); }
		}

		/// <summary>Number of cells at the left of each row that stay in view when scrolling right.</summary>
		public int FrozenCols
		{
			get { return frozenCols; }
			set { frozenCols = Math.Max(0, value); }
		}

		/// <summary>Whether the scroll position posted with the request is put back.</summary>
		public bool ShouldRestoreScrollPosition
		{
			get { return shouldRestoreScrollPosition; }
			set { shouldRestoreScrollPosition = value; }
		}

		/// <summary>
		/// Scrolls the row whose element id is <paramref name="key"/> into view when the page shows.
		/// </summary>
		public void ScrollToRow(string key)
		{
			scrollToRowId = key;
		}

		/// <summary>Creates the frame's content (the table) if that has not been done.</summary>
		public new void EnsureChildControls()
		{
			base.EnsureChildControls();
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void CreateChildControls()
		{
			Controls.Clear();
			if (dataTable != null)
				Controls.Add(dataTable);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");

			int maxHeight;
			string maxHeightText = Attributes["MaxHeight"];
			if (maxHeightText != null && int.TryParse(maxHeightText, NumberStyles.Integer, CultureInfo.InvariantCulture, out maxHeight) && maxHeight > 0)
				writer.AddStyleAttribute("max-height", maxHeight.ToString(CultureInfo.InvariantCulture) + "px");

			if (!designTime)
			{
				writer.AddAttribute("onscroll", "var f=document.getElementById(" + JsString(ClientID + ScrollFieldSuffix)
					+ ");if(f)f.value=this.scrollTop+','+this.scrollLeft;");
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + ContentSuffix);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			base.RenderContents(writer);
			writer.RenderEndTag();

			if (!designTime)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + ScrollFieldSuffix);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, ClientID + ScrollFieldSuffix);
				writer.AddAttribute(HtmlTextWriterAttribute.Value, GetPostedScrollPosition());
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			base.Render(writer);

			if (designTime)
				return;

			// The grid builds its controls, and so sets the scroller up, while it renders; the
			// script is therefore registered here. Inside an UpdatePanel it goes through the
			// ScriptManager, so it runs again after an asynchronous postback; without a page it
			// is written after the frame.
			string script = BuildScript();
			string key = "TableScroller:" + ClientID;
			if (Page == null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
				writer.RenderBeginTag(HtmlTextWriterTag.Script);
				writer.Write(script);
				writer.RenderEndTag();
			}
			else if (ScriptManager.GetCurrent(Page) != null)
				ScriptManager.RegisterStartupScript(this, typeof(TableScroller), key, script, true);
			else
				Page.ClientScript.RegisterStartupScript(typeof(TableScroller), key, script, true);
		}

		/// <summary>
		/// The "scrollTop,scrollLeft" posted back in the scroll-position field, when it is to be
		/// restored and is well formed; otherwise empty.
		/// </summary>
		private string GetPostedScrollPosition()
		{
			if (!shouldRestoreScrollPosition || Page == null || !Page.IsPostBack)
				return string.Empty;

			string posted = Page.Request.Form[ClientID + ScrollFieldSuffix];
			if (string.IsNullOrEmpty(posted))
				return string.Empty;

			string[] parts = posted.Split(',');
			int top, left;
			if (parts.Length != 2
				|| !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out top)
				|| !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out left))
				return string.Empty;
			return top.ToString(CultureInfo.InvariantCulture) + "," + left.ToString(CultureInfo.InvariantCulture);
		}

		private string BuildScript()
		{
			StringBuilder js = new StringBuilder();
			js.Append("(function(){");
			js.Append("var d=document.getElementById(").Append(JsString(ClientID)).Append(");if(!d)return;");
			js.Append("var fr=").Append(frozenRows.ToString(CultureInfo.InvariantCulture));
			js.Append(",fc=").Append(frozenCols.ToString(CultureInfo.InvariantCulture)).Append(",fh=0;");

			// Frozen rows and cells: offsets are read from the unscrolled layout, then the cells
			// stick at those offsets; a frozen cell without a background gets one so scrolled
			// content does not show through.
			js.Append("var t=d.getElementsByTagName('table')[0];");
			js.Append("if(t&&(fr>0||fc>0)){");
			js.Append("var i,j,row,c,s,b,pos=[];");
			js.Append("for(i=0;i<t.rows.length&&(i<fr||fc>0);i++){row=t.rows[i];pos[i]=[row.offsetTop,[]];");
			js.Append("for(j=0;j<row.cells.length&&j<fc;j++)pos[i][1][j]=row.cells[j].offsetLeft;");
			js.Append("if(i<fr)fh=row.offsetTop+row.offsetHeight;}");
			js.Append("for(i=0;i<pos.length;i++){row=t.rows[i];");
			js.Append("for(j=0;j<row.cells.length&&(i<fr||j<fc);j++){c=row.cells[j];s=c.style;s.position='sticky';");
			js.Append("if(i<fr)s.top=pos[i][0]+'px';if(j<fc)s.left=pos[i][1][j]+'px';");
			js.Append("s.zIndex=(i<fr&&j<fc)?3:(i<fr?2:1);");
			js.Append("b=window.getComputedStyle?window.getComputedStyle(c,null).backgroundColor:'';");
			js.Append("if(!b||b=='transparent'||b=='rgba(0, 0, 0, 0)')s.backgroundColor='#fff';}}}");

			// Scroll position posted with the request.
			js.Append("var f=document.getElementById(").Append(JsString(ClientID + ScrollFieldSuffix)).Append(");");
			js.Append("if(f&&f.value){var p=f.value.split(',');d.scrollTop=parseInt(p[0],10)||0;d.scrollLeft=parseInt(p[1],10)||0;}");

			// Row to bring into view, below the frozen rows.
			if (!string.IsNullOrEmpty(scrollToRowId))
			{
				js.Append("var r=document.getElementById(").Append(JsString(scrollToRowId)).Append(");");
				js.Append("if(r){var rt=r.getBoundingClientRect(),dt=d.getBoundingClientRect();");
				js.Append("if(rt.top<dt.top+fh||rt.bottom>dt.bottom)d.scrollTop+=rt.top-dt.top-fh;}");
			}

			js.Append("})();");
			return js.ToString();
		}

		/// <summary>A JavaScript string literal holding <paramref name="text"/>.</summary>
		private static string JsString(string text)
		{
			StringBuilder sb = new StringBuilder("'");
			foreach (char ch in text)
			{
				switch (ch)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\x3C"); break;
					case '>': sb.Append("\\x3E"); break;
					case '&': sb.Append("\\x26"); break;
					default: sb.Append(ch); break;
				}
			}
			return sb.Append('\'').ToString();
		}
	}
}
