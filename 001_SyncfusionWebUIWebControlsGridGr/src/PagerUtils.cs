/*
 * Finds the control a GridPager pages (its PagingControlID) from the pager's place in the page.
 */
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Helpers for <see cref="GridPager"/>.
	/// </summary>
	internal static class PagerUtils
	{
		/// <summary>
		/// Looks for the control with <paramref name="id"/> in the naming container of
		/// <paramref name="control"/>, then in each naming container further out, up to the page,
		/// and returns it as <typeparamref name="T"/>. Returns null when no such control is found
		/// or the one found is not a <typeparamref name="T"/>.
		/// </summary>
		public static T FindControl<T>(string id, Control control) where T : class
		{
			if (string.IsNullOrEmpty(id) || control == null)
				return null;

			Control container = control.NamingContainer;
			while (container != null)
			{
				Control found = container.FindControl(id);
				if (found != null)
					return found as T;
				container = container.NamingContainer;
			}

			if (control.Page != null)
				return control.Page.FindControl(id) as T;
			return null;
		}
	}
}
