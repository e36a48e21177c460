// Stand-in for the shared web-controls library's drop-downs (Syncfusion.Web.UI.WebControls.Shared,
// .Shared.Common): GenericDropDown (a box with a popup panel, the PopupControlContainer, which
// GetService hands out) and MultiColumnDropDownCombo (a drop-down whose popup is a DataGrid: clicking
// a row selects it; the selected row index is posted back under the control's UniqueID and raises
// SelectedIndexChanged; the box shows DataTextFormatField with "{Column}" replaced by the row's cells).
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Shared.Common;

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	/// <summary>The popup panel of a drop-down: a hidden, absolutely placed &lt;div&gt;.</summary>
	public class PopupControlContainer : WebControl
	{
		public PopupControlContainer() : base(HtmlTextWriterTag.Div)
		{
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("display", "none");
			writer.AddStyleAttribute("z-index", "10000");
			writer.AddStyleAttribute("overflow", "auto");
			if (BackColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "white");
		}
	}

	/// <summary>A box that opens a popup panel; GetService(typeof(PopupControlContainer)) returns the panel.</summary>
	public class GenericDropDown : WebControl, IServiceProvider, INamingContainer
	{
		private readonly PopupControlContainer popup = new PopupControlContainer();

		public GenericDropDown() : base(HtmlTextWriterTag.Span)
		{
			popup.ID = "popup";
			Controls.Add(popup);
		}

		protected PopupControlContainer Popup
		{
			get { return popup; }
		}

		public Unit PopupHeight
		{
			get { return popup.Height; }
			set { popup.Height = value; }
		}

		public object GetService(Type serviceType)
		{
			if (serviceType != null && serviceType.IsInstanceOfType(popup))
				return popup;
			return null;
		}

		/// <summary>Script that shows or hides the popup under the box.</summary>
		protected string GetTogglePopupScript()
		{
			return "var p=document.getElementById('" + popup.ClientID + "');" +
				"p.style.display=p.style.display=='block'?'none':'block';";
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared
{
	/// <summary>A drop-down whose popup lists the rows of a DataGrid in several columns.</summary>
	public class MultiColumnDropDownCombo : GenericDropDown, IPostBackDataHandler
	{
		public delegate void MultiColumnItemSelectedEventHandler(object sender, EventArgs e);

		private static readonly object EventSelectedIndexChanged = new object();
		private readonly DataGrid dataGrid = new DataGrid();
		private readonly TableItemStyle hoverItemStyle = new TableItemStyle();

		public MultiColumnDropDownCombo()
		{
			dataGrid.ID = "grid";
			dataGrid.CellPadding = 2;
			Popup.Controls.Add(dataGrid);
		}

		public DataGrid DataGrid
		{
			get { return dataGrid; }
		}

		public DataGridColumnCollection Columns
		{
			get { return dataGrid.Columns; }
		}

		public DataGridItemCollection Items
		{
			get { return dataGrid.Items; }
		}

		public bool AutoGenerateColumns
		{
			get { return dataGrid.AutoGenerateColumns; }
			set { dataGrid.AutoGenerateColumns = value; }
		}

		public object DataSource
		{
			get { return dataGrid.DataSource; }
			set { dataGrid.DataSource = value; }
		}

		public TableItemStyle HeaderStyle
		{
			get { return dataGrid.HeaderStyle; }
		}

		public TableItemStyle ItemStyle
		{
			get { return dataGrid.ItemStyle; }
		}

		public TableItemStyle AlternatingItemStyle
		{
			get { return dataGrid.AlternatingItemStyle; }
		}

		public TableItemStyle SelectedItemStyle
		{
			get { return dataGrid.SelectedItemStyle; }
		}

		/// <summary>Style of the row under the mouse.</summary>
		public TableItemStyle HoverItemStyle
		{
			get { return hoverItemStyle; }
		}

		public string AutoFormat
		{
			get { return (string)ViewState["AutoFormat"] ?? string.Empty; }
			set { ViewState["AutoFormat"] = value; }
		}

		/// <summary>Text shown for the selected row: "{Column}" parts are replaced by the row's cells.</summary>
		public string DataTextFormatField
		{
			get { return (string)ViewState["DataTextFormatField"] ?? string.Empty; }
			set { ViewState["DataTextFormatField"] = value; }
		}

		public int SelectedIndex
		{
			get { object o = ViewState["SelectedIndex"]; return o == null ? -1 : (int)o; }
			set { ViewState["SelectedIndex"] = value; }
		}

		public event MultiColumnItemSelectedEventHandler SelectedIndexChanged
		{
			add { Events.AddHandler(EventSelectedIndexChanged, value); }
			remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Page != null)
				Page.RegisterRequiresPostBack(this);
		}

		/// <summary>The text of a row by DataTextFormatField (or its first visible cell).</summary>
		public string GetItemText(int index)
		{
			if (index < 0 || index >= dataGrid.Items.Count)
				return string.Empty;
			DataGridItem item = dataGrid.Items[index];
			string format = DataTextFormatField;
			if (format.Length == 0)
			{
				for (int i = 0; i < item.Cells.Count && i < dataGrid.Columns.Count; i++)
					if (dataGrid.Columns[i].Visible)
						return Decode(item.Cells[i].Text);
				return item.Cells.Count > 0 ? Decode(item.Cells[0].Text) : string.Empty;
			}
			for (int i = 0; i < dataGrid.Columns.Count && i < item.Cells.Count; i++)
			{
				BoundColumn bc = dataGrid.Columns[i] as BoundColumn;
				if (bc != null)
					format = format.Replace("{" + bc.DataField + "}", Decode(item.Cells[i].Text));
			}
			return format;
		}

		private static string Decode(string html)
		{
			return System.Web.HttpUtility.HtmlDecode(html ?? string.Empty).Replace('\u00a0', ' ').Trim();
		}

		/// <summary>Marks the selected row and makes the rows clickable (at render, which a callback's answer runs too).</summary>
		private void PrepareItems()
		{
			dataGrid.SelectedIndex = SelectedIndex < dataGrid.Items.Count ? SelectedIndex : -1;
			string hover = hoverItemStyle.BackColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(hoverItemStyle.BackColor);
			for (int i = 0; i < dataGrid.Items.Count; i++)
			{
				DataGridItem item = dataGrid.Items[i];
				if (item.ItemType != ListItemType.Item && item.ItemType != ListItemType.AlternatingItem && item.ItemType != ListItemType.SelectedItem)
					continue;
				item.Attributes["onclick"] =
					"document.getElementById('" + ClientID + "_value').value='" + i + "';" +
					"document.getElementById('" + ClientID + "_text').value='" + JsString(GetItemText(i)) + "';" +
					"document.getElementById('" + Popup.ClientID + "').style.display='none';";
				item.Style["cursor"] = "pointer";
				string over = string.Empty, outScript = string.Empty;
				if (hover.Length > 0)
				{
					over += "this.__bg=this.style.backgroundColor;this.style.backgroundColor='" + hover + "';";
					outScript += "this.style.backgroundColor=this.__bg||'';";
				}
				if (!string.IsNullOrEmpty(hoverItemStyle.CssClass))
				{
					string cls = JsString(hoverItemStyle.CssClass);
					over += "this.__cls=this.className;this.className+=' " + cls + "';";
					outScript += "this.className=this.__cls||'';";
				}
				if (over.Length > 0)
				{
					item.Attributes["onmouseover"] = over;
					item.Attributes["onmouseout"] = outScript;
				}
			}
		}

		private static string JsString(string s)
		{
			return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", " ").Replace("\n", " ");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			PrepareItems();
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_value");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_text");
			writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, GetItemText(SelectedIndex));
			if (Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, GetTogglePopupScript());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			base.RenderContents(writer);
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			int index;
			string posted = postCollection[postDataKey];
			if (posted == null || !int.TryParse(posted, out index) || index == SelectedIndex)
				return false;
			SelectedIndex = index;
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			MultiColumnItemSelectedEventHandler handler = (MultiColumnItemSelectedEventHandler)Events[EventSelectedIndexChanged];
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
