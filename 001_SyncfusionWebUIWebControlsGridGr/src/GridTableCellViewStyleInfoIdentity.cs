/*
 * Identity of a "frozen" copy of a table cell style: the copy reads every value from the original
 * style but keeps its own changes, and nothing it does reaches the record. The grid uses such a
 * copy to try out a typed-in text before it is accepted.
 */
using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Identity of a view of another table cell style.
	/// </summary>
	public class GridTableCellViewStyleInfoIdentity : GridTableCellStyleInfoIdentity
	{
		private readonly GridTableCellStyleInfo style;

		/// <summary>
		/// Creates a view identity of style, for the same cell as identity.
		/// </summary>
		public GridTableCellViewStyleInfoIdentity(GridTableCellStyleInfo style, GridTableCellStyleInfoIdentity identity)
			: base(identity.Table, identity.TableCellType, identity.DisplayElement, identity.Column, identity.RowIndex, identity.ColIndex)
		{
			this.style = style;
			this.SummaryColumn = identity.SummaryColumn;
		}

		/// <summary>
		/// The original style is the only base style.
		/// </summary>
		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			return new IStyleInfo[] { style };
		}

		/// <summary>
		/// Changes of the view are not written anywhere.
		/// </summary>
		public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
		}
	}
}
