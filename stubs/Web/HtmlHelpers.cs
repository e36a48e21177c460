// Stand-in for small pieces of the shared web-controls library (Syncfusion.Web.UI.WebControls.Shared,
// .Shared.Common, .Shared.Common.Controls): CSSManager (CSS property names), HtmlStyleElement (a
// <style> element), HtmlTableEx (an HtmlTable), TagInserter (opens a tag, lets attributes be added,
// writes the start tag when children follow and closes it when disposed), ImgButtonControl (an image
// button laid out in a one-cell table), and the names the grid only refers to: Alignment,
// VerticalAlignment, GridToolTipInfo, SelectionMode.
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Shared
{
	public enum Alignment
	{
		Left,
		Center,
		Right
	}

	public enum VerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}

	/// <summary>A tool tip of a grid element.</summary>
	public class GridToolTipInfo
	{
		public string Text { get; set; }
	}

	/// <summary>How rows of a list can be selected.</summary>
	public enum SelectionMode
	{
		None,
		One,
		MultiSimple,
		MultiExtended
	}

	/// <summary>
	/// A button showing an image (and text) inside a one-cell table; a click posts back and raises
	/// Click. Subclasses add attributes to the table and its cell before they are written.
	/// </summary>
	public class ImgButtonControl : WebControl, IPostBackEventHandler
	{
		private static readonly object EventClick = new object();

		public ImgButtonControl() : base(HtmlTextWriterTag.Table)
		{
		}

		public string ImageUrl
		{
			get { return (string)ViewState["ImageUrl"] ?? string.Empty; }
			set { ViewState["ImageUrl"] = value; }
		}

		public string Text
		{
			get { return (string)ViewState["Text"] ?? string.Empty; }
			set { ViewState["Text"] = value; }
		}

		public event EventHandler Click
		{
			add { Events.AddHandler(EventClick, value); }
			remove { Events.RemoveHandler(EventClick, value); }
		}

		/// <summary>Called just before the outer &lt;table&gt; is opened.</summary>
		protected virtual void OnBeforeRenderOuterTable(HtmlTextWriter writer)
		{
		}

		/// <summary>Called just before the table's &lt;td&gt; is opened.</summary>
		protected virtual void OnBeforeRenderOuterTableData(HtmlTextWriter writer)
		{
		}

		protected override void Render(HtmlTextWriter writer)
		{
			OnBeforeRenderOuterTable(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			if (CssClass.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			OnBeforeRenderOuterTableData(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			else if (Page != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, string.Empty));
			if (ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.Button);
			if (ImageUrl.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ImageUrl));
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, Text);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			if (Text.Length > 0)
				writer.WriteEncodedText(Text);
			writer.RenderEndTag(); // button

			writer.RenderEndTag(); // td
			writer.RenderEndTag(); // tr
			writer.RenderEndTag(); // table
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			EventHandler handler = (EventHandler)Events[EventClick];
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	/// <summary>Names of CSS properties.</summary>
	public static class CSSManager
	{
		public static class CSSStyle
		{
			public const string Position = "position";
			public const string Height = "height";
			public const string Width = "width";
			public const string Top = "top";
			public const string Left = "left";
			public const string ZIndex = "z-index";
		}
	}

	/// <summary>A &lt;style type="text/css"&gt; element; InnerHtml holds the rules.</summary>
	public class HtmlStyleElement : HtmlGenericControl
	{
		public HtmlStyleElement() : base("style")
		{
			Attributes["type"] = "text/css";
		}
	}

	/// <summary>The HtmlTable the shared controls build their layouts with.</summary>
	public class HtmlTableEx : HtmlTable
	{
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared.Common.Controls
{
	/// <summary>
	/// Writes one tag: attributes added to the writer after construction go on it; AddingChildTags
	/// writes the start tag (before content or child tags); Dispose writes it if still pending and
	/// closes it. A child inserter opens its parent's start tag first.
	/// </summary>
	public class TagInserter : IDisposable
	{
		private readonly HtmlTextWriterTag tag;
		private readonly HtmlTextWriter writer;
		private bool started;
		private bool closed;

		public TagInserter(HtmlTextWriterTag tag, HtmlTextWriter writer, TagInserter parent)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (parent != null)
				parent.AddingChildTags();
			this.tag = tag;
			this.writer = writer;
		}

		/// <summary>Writes the start tag with the attributes added so far (once).</summary>
		public void AddingChildTags()
		{
			if (started)
				return;
			started = true;
			writer.RenderBeginTag(tag);
		}

		public void Dispose()
		{
			if (closed)
				return;
			AddingChildTags();
			closed = true;
			writer.RenderEndTag();
		}
	}
}
