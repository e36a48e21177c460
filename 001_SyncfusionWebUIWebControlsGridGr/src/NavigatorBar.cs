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
			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MoveFirst ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MovePrevPage ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MovePrev ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.ChangePageSize ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MoveNext ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MoveNextPage ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.MoveLast ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.EditRow ) );
			
			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.DeleteRow ) );
			
			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.Refresh ) );
			
			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.Print ) );
			
			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.Save ) );

			((ArrayList)navigatorBar.BarItems).Add( new ButtonBarItem( ButtonBarItemType.Cancel ) );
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
