/*
 * Holds event-argument classes for a grid pager. Two classes wrap a CommandEventArgs raised by a
 * pager item or item container, keeping the sender alongside it. One class carries a fixed paging
 * window: start row, page size and total rows. The two on-demand classes have settable properties,
 * TotalRowCount and PagedDataSource, that an event handler can fill in.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	using System;
	using System.Web.UI.WebControls;

	#region GridPagerItemEventArgs
	/// <summary>
	/// Wraps the events of a <see cref="GridPagerItem"/>.
	/// </summary>
	public class GridPagerItemEventArgs : CommandEventArgs
	{

		public object			CommandSource  { get { return _commandSource; } }
		public	GridPagerItem	PagerItem	   { get { return _item;		  } }

		/// <summary>
		/// Passing originalArgs to the CommandEventArgs copy constructor carries over its
		/// CommandName and CommandArgument. The sender is kept separately in CommandSource.
		/// </summary>
		public GridPagerItemEventArgs(GridPagerItem item, object commandSource, CommandEventArgs originalArgs) : base(originalArgs)
		{
			_item		  = item;
			_commandSource  = commandSource;
		}

		private object				_commandSource;
		private GridPagerItem	_item;
	}
	#endregion GridPagerItemEventArgs

	#region GridPagerCommandEventArgs
	/// <summary>
	/// Wraps the events of a <see cref="GridPagerItemContainer"/>.
	/// </summary>
	public class GridPagerCommandEventArgs : CommandEventArgs
	{
		public object						CommandSource	{ get { return commandSource;	}		}
		public GridPagerItemContainer	Item			{ get { return item;			}		}

		/// <summary>
		/// Works like the pager item wrapper above, but the stored sender is a
		/// GridPagerItemContainer instead of a single GridPagerItem.
		/// </summary>
		public GridPagerCommandEventArgs(GridPagerItemContainer item, object commandSource, CommandEventArgs originalArgs) : base( originalArgs )
		{
			this.item			 = item;
			this.commandSource = commandSource;
		}

		private object					commandSource;
		private GridPagerItemContainer item;
	}
	#endregion GridPagerCommandEventArgs

	#region GridPagerEventArgs
	/// <summary>
	/// Provides information about a pager event (pre- and post-change).
	/// </summary>
	public class GridPagerEventArgs : EventArgs
	{
		public int MaximumRows	{ get { return _maximumRows;  }	}
		public int StartRowIndex  { get { return _startRowIndex;} }
		public int TotalRowCount  { get { return _totalRowCount;} }

		/// <summary>
		/// Values are stored exactly as passed, with no range checks. A start index beyond the
		/// total, or a zero page size, reaches handlers unchanged.
		/// </summary>
		public GridPagerEventArgs(int startRowIndex, int maximumRows, int totalRowCount)
		{
			_startRowIndex = startRowIndex;
			_maximumRows   = maximumRows;
			_totalRowCount = totalRowCount;
		}

		private int _maximumRows;
		private int _startRowIndex;
		private int _totalRowCount;
	}
	#endregion GridPagerEventArgs

	#region GridPagerOnDemandTotalRowCountArgs
	/// <summary>
	/// Wraps the <see cref="IPagingContainer.OnDemandTotalRowCount"/> event.
	/// </summary>
	public class GridPagerOnDemandTotalRowCountArgs : EventArgs
	{
		/// <summary>
		/// Starts at 0 and stays 0 unless a handler assigns it. It is the only member of this
		/// class.
		/// </summary>
		public int TotalRowCount { get { return _totalRowCount; } set { _totalRowCount = value; } }
		private int _totalRowCount;
	}
	#endregion GridPagerOnDemandTotalRowCountArgs

	#region GridPagerOnDemandDataSourceLoadArgs
	/// <summary>
	/// Wraps the <see cref="IPagingContainer.OnDemandDataSourceLoad"/> event .
	/// </summary>
	public class GridPagerOnDemandDataSourceLoadArgs : EventArgs
	{
		public int	  PagedRows			 { get { return _pagedRows;			  } }
		public int	  MaximumRows		 { get { return _maximumRows;		  } }
		/// <summary>
		/// This is the only writable member. It stays null until a handler assigns a data source,
		/// and its type is not checked.
		/// </summary>
		public object PagedDataSource	 { get { return _pagedDataSource; } set { _pagedDataSource = value; } }

		/// <summary>
		/// PagedRows and MaximumRows are fixed here and are read-only afterward.
		/// </summary>
		public GridPagerOnDemandDataSourceLoadArgs(int pagedRows, int maximumRows)
		{
			_pagedRows	  = pagedRows;
			_maximumRows       = maximumRows;
		}

		private int _pagedRows;
		private int _maximumRows;
		private object _pagedDataSource;
	}
	#endregion GridPagerOnDemandDataSourceLoadArgs
}
