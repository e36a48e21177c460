/*
 * The kinds of button a ButtonBarItem can be. The names are written into element ids and client
 * button names (ButtonBarRow), so they are part of the page's client contract.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies what a <see cref="ButtonBarItem"/> does.
	/// </summary>
	public enum ButtonBarItemType
	{
		/// <summary>Moves to the first row.</summary>
		MoveFirst,
		/// <summary>Moves to the previous page.</summary>
		MovePrevPage,
		/// <summary>Moves to the previous row.</summary>
		MovePrev,
		/// <summary>Edits the page size.</summary>
		ChangePageSize,
		/// <summary>Moves to the next row.</summary>
		MoveNext,
		/// <summary>Moves to the next page.</summary>
		MoveNextPage,
		/// <summary>Moves to the last row.</summary>
		MoveLast,
		/// <summary>Starts editing the current row.</summary>
		EditRow,
		/// <summary>Deletes the current row.</summary>
		DeleteRow,
		/// <summary>Refreshes the grid.</summary>
		Refresh,
		/// <summary>Prints the grid.</summary>
		Print,
		/// <summary>Saves the changes.</summary>
		Save,
		/// <summary>Cancels the changes.</summary>
		Cancel,
		/// <summary>Edits the page number to go to.</summary>
		GoToPage,
		/// <summary>Shows the page numbers.</summary>
		PageIndexes,
		/// <summary>Selects a page.</summary>
		SelectPage,
		/// <summary>A button whose action the page supplies.</summary>
		Custom
	}
}
