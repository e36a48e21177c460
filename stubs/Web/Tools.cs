// Stand-in for the shared web tools library (Syncfusion.Web.UI.WebControls.Tools, .Tools.Common) and
// the dialog Window (Syncfusion.Web.UI.WebControls.Shared.Design): Menu/MenuItem (a menu of text items;
// clicking an item runs ClientSideOnItemSelect with `this` = the item element; a context menu is
// hidden until its client object window["_sf" + ClientID].Show(x, y) places it) and Window (a hidden
// dialog box with a title bar and an <iframe> showing Source).
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools.Common;

namespace Syncfusion.Web.UI.WebControls.Tools.Common
{
	/// <summary>Whether a menu is always shown (None) or is a popup placed on the page body by script (Body).</summary>
	public enum ContextMenuType
	{
		None,
		Body
	}

	public enum MenuPanelLayout
	{
		Horizontal,
		Vertical
	}
}

namespace Syncfusion.Web.UI.WebControls.Tools
{
	public class MenuItem
	{
		public MenuItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
	}

	public class Menu : WebControl
	{
		private readonly List<MenuItem> items = new List<MenuItem>();

		public Menu() : base(HtmlTextWriterTag.Div)
		{
		}

		public List<MenuItem> Items
		{
			get { return items; }
		}

		public string AutoFormat { get; set; }

		/// <summary>Client code run when an item is clicked (`this` is the item element).</summary>
		public string ClientSideOnItemSelect { get; set; }

		public ContextMenuType ContextMenu { get; set; }

		public MenuPanelLayout Layout { get; set; }

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Page == null || ContextMenu == ContextMenuType.None)
				return;
			string id = ClientID;
			string script =
				"window['_sf" + id + "'] = {\n" +
				" Show: function (x, y) { var m = document.getElementById('" + id + "'); if (!m) return;\n" +
				"  var d = document.documentElement, b = document.body;\n" +
				"  m.style.left = (x + (d.scrollLeft || b.scrollLeft)) + 'px'; m.style.top = (y + (d.scrollTop || b.scrollTop)) + 'px';\n" +
				"  m.style.visibility = 'visible'; m.style.display = 'block'; },\n" +
				" Hide: function () { var m = document.getElementById('" + id + "'); if (m) m.style.display = 'none'; }\n" +
				"};\n" +
				"if (!window['_sf" + id + "_closer']) { window['_sf" + id + "_closer'] = true;\n" +
				" document.addEventListener('mousedown', function (e) { var m = document.getElementById('" + id + "');\n" +
				"  if (m && m.style.display == 'block' && !m.contains(e.target)) m.style.display = 'none'; }, true); }\n";
			Syncfusion.Web.UI.WebControls.Shared.Common.ScriptRegistrar.RegisterStartupScript(this, typeof(Menu), "SFMenu_" + id, script);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (ContextMenu != ContextMenuType.None)
			{
				writer.AddStyleAttribute("position", "absolute");
				writer.AddStyleAttribute("display", "none");
				writer.AddStyleAttribute("z-index", "10001");
				writer.AddStyleAttribute("border", "1px solid #808080");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "white");
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string hide = ContextMenu != ContextMenuType.None
				? "document.getElementById('" + ClientID + "').style.display='none';" : string.Empty;
			foreach (MenuItem item in items)
			{
				writer.AddStyleAttribute("cursor", "pointer");
				writer.AddStyleAttribute("padding", "2px 8px");
				if (Layout == MenuPanelLayout.Horizontal)
					writer.AddStyleAttribute("display", "inline-block");
				string onSelect = ClientSideOnItemSelect ?? string.Empty;
				if (onSelect.Length > 0 && !onSelect.TrimEnd().EndsWith(";"))
					onSelect += ";";
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onSelect + hide);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.WriteEncodedText(item.Text ?? string.Empty);
				writer.RenderEndTag();
			}
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared.Design
{
	/// <summary>A dialog box (hidden until shown by script) with a title bar and an iframe showing Source.</summary>
	public class Window : WebControl
	{
		public Window() : base(HtmlTextWriterTag.Div)
		{
		}

		public string Source { get; set; }
		public string Title { get; set; }
		public string AutoFormat { get; set; }
		/// <summary>Keep the window open across partial (async) postbacks.</summary>
		public bool PersistDuringAsyncPostBack { get; set; }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("display", "none");
			writer.AddStyleAttribute("z-index", "10002");
			writer.AddStyleAttribute("border", "1px solid #808080");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "white");
			if (PersistDuringAsyncPostBack)
				writer.AddAttribute("data-persist", "true");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddStyleAttribute("padding", "2px 4px");
			writer.AddStyleAttribute("font-weight", "bold");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "this.parentNode.parentNode.style.display='none';");
			writer.AddStyleAttribute("float", "right");
			writer.AddStyleAttribute("cursor", "pointer");
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write("&#215;");
			writer.RenderEndTag();
			writer.WriteEncodedText(Title ?? string.Empty);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Src, Source ?? "about:blank");
			writer.AddAttribute("frameborder", "0");
			writer.AddStyleAttribute("width", "100%");
			writer.AddStyleAttribute("height", "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
			writer.RenderEndTag();
			base.RenderContents(writer);
		}
	}
}
