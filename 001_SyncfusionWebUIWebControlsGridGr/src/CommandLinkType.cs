/*
 * The commands a GridRowEditUpdateLink can offer for a row.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies the command of a link created by <see cref="GridRowEditUpdateLink"/>.
	/// </summary>
	public enum CommandLinkType
	{
		/// <summary>Starts editing the row.</summary>
		Edit,
		/// <summary>Deletes the row.</summary>
		Delete,
		/// <summary>Cancels editing.</summary>
		Cancel,
		/// <summary>Inserts the new record being edited.</summary>
		Insert,
		/// <summary>Saves the edited row.</summary>
		Update,
		/// <summary>Starts a new record.</summary>
		NewRecord
	}
}
