/*
 * Sets a CSS style, the horizontal alignment or the CSS class on a server control, whether it is an
 * HTML control (HtmlTable, HtmlTableCell, HtmlAnchor ...) or a web control (Button ...), so callers
 * need not tell the two kinds apart.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Style, alignment and class helpers for <see cref="HtmlControl"/>s and <see cref="WebControl"/>s.
	/// </summary>
	internal static class HtmlGenericControlEx
	{
		/// <summary>
		/// Sets the CSS property <paramref name="name"/> (e.g. "z-index") of <paramref name="control"/>
		/// to <paramref name="value"/>; a null or empty value removes it.
		/// </summary>
		public static void SetStyle(Control control, string name, string value)
		{
			CssStyleCollection style = GetStyle(control);
			if (string.IsNullOrEmpty(value))
				style.Remove(name);
			else
				style[name] = value;
		}

		/// <summary>
		/// Aligns the content of <paramref name="control"/>: a table cell gets its align attribute
		/// (or HorizontalAlign), other controls the CSS text-align. NotSet removes the alignment.
		/// </summary>
		public static void SetAlign(Control control, HorizontalAlign align)
		{
			string value = align == HorizontalAlign.NotSet ? null : align.ToString().ToLowerInvariant();

			HtmlTableCell htmlCell = control as HtmlTableCell;
			if (htmlCell != null)
			{
				htmlCell.Align = value;
				return;
			}
			TableCell cell = control as TableCell;
			if (cell != null)
			{
				cell.HorizontalAlign = align;
				return;
			}
			SetStyle(control, "text-align", value);
		}

		/// <summary>
		/// Sets the CSS class of <paramref name="control"/>; a null or empty name removes it.
		/// </summary>
		public static void SetClassName(Control control, string className)
		{
			WebControl webControl = control as WebControl;
			if (webControl != null)
			{
				webControl.CssClass = className;
				return;
			}
			HtmlControl htmlControl = control as HtmlControl;
			if (htmlControl == null)
				throw new ArgumentException("The control has no class attribute: " + control.GetType().Name, "control");
			if (string.IsNullOrEmpty(className))
				htmlControl.Attributes.Remove("class");
			else
				htmlControl.Attributes["class"] = className;
		}

		private static CssStyleCollection GetStyle(Control control)
		{
			WebControl webControl = control as WebControl;
			if (webControl != null)
				return webControl.Style;
			HtmlControl htmlControl = control as HtmlControl;
			if (htmlControl != null)
				return htmlControl.Style;
			throw new ArgumentException("The control has no style attribute: " + control.GetType().Name, "control");
		}
	}
}
