using System;
using System.Collections;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Serves as the classical Navigator bar as known from earlier versions of the control and other companies' control suites.
	/// </summary>
	public class NavigatorBar : ButtonBar
	{
		/// <summary>
		/// Adds a default set of navigation buttons to a NavigatorBar object.
		/// The buttons added are MoveFirst, MovePrevPage, MovePrev, ChangePageSize, MoveNext, MoveNextPage, MoveLast, EditRow, DeleteRow, Refresh,
		/// Print, Save and Cancel.
		/// </summary>
		/// <param name="navigatorBar">The <b>NavigatorBar</b> object to add default buttons to.</param>
		public static void AddDefaultNavigatorBarButtons( NavigatorBar navigatorBar )
		{
			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MoveFirst ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MovePrevPage ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MovePrev ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.ChangePageSize ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MoveNext ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MoveNextPage ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.MoveLast ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.EditRow ) );
			
			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.DeleteRow ) );
			
			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.Refresh ) );
			
			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.Print ) );
			
			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.Save ) );

			navigatorBar.BarItems.Add( new ButtonBarItem( ButtonBarItemType.Cancel ) );
		}

		/// <summary>
		/// Returns a string that represents the status of the this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the object.</returns>
		public override string ToString()
		{
			return "Navigator " + (Visible ? "(Visible)": "(Hidden)");
		}	

		/// <summary>
		/// Serves as default constructor posing no special requirements to be fulfilled.
		/// </summary>
		public NavigatorBar()
		{}
	}
}
