/*
 * The contract between a GridPager and the control whose rows it pages (GridGroupingControl): the
 * pager sets the window of rows to show, and the container reports the total row count back
 * through TotalRowCountAvailable. With paging on demand the container asks its page for the rows
 * of the window and for the total count through the two OnDemand events.
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Implemented by controls that a <see cref="GridPager"/> can page.
	/// </summary>
	public interface IPagingContainer
	{
		/// <summary>Index of the first row shown.</summary>
		int StartRowIndex { get; }

		/// <summary>Number of rows shown at most.</summary>
		int MaximumRows { get; }

		/// <summary>Whether the container loads only the rows of the window (paging on demand).</summary>
		bool IsPagingOnDemand { get; set; }

		/// <summary>
		/// Sets the window of rows to show; <paramref name="databind"/> says whether to bind again now.
		/// </summary>
		void SetPagingParameters(int startRowIndex, int maximumRows, bool databind);

		/// <summary>Raised when the container knows the total number of rows.</summary>
		event EventHandler<GridPagerEventArgs> TotalRowCountAvailable;

		/// <summary>Raised with paging on demand to get the rows of the window.</summary>
		event EventHandler<GridPagerOnDemandDataSourceLoadArgs> OnDemandDataSourceLoad;

		/// <summary>Raised with paging on demand to get the total row count.</summary>
		event EventHandler<GridPagerOnDemandTotalRowCountArgs> OnDemandTotalRowCount;
	}
}
