using System;
using System.Collections;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Serves as the Pager of older versions of the control or other companies' suites.
	/// </summary>
	public class PagerBar:ButtonBar
	{
		/// <summary>
		/// Adds a default set of the page navigation buttons (Previous Page, Next Page, Page Index List, Go to Page
		/// edit box and Page Select) as ButtonBarItem objects to the BarItems of
		/// the PagerBar object supplied to this method.
		/// </summary>
		/// <param name="pagerBar">The <see cref="PagerBar"/> typed object, for which to add default buttons.</param>
		public static void AddDefaultPagerBarButtons(PagerBar pagerBar)
		{
			pagerBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MovePrevPage ) );

			pagerBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MoveNextPage ) );

			pagerBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.PageIndexes ) );

			pagerBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.GoToPage ) );

			pagerBar.BarItems.Add(new ButtonBarItem (ButtonBarItemType.SelectPage ) );
		}

		/// <summary>
		/// Returns a string that represents the status of the this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the object.</returns>
		public override string ToString()
		{
			return "Pager " + (Visible ? "(Visible)": "(Hidden)");
		}	

		/// <summary>
		/// Serves as default constructor posing no special requirements to be met.
		/// </summary>
		public PagerBar()
		{
		}
	}
}
