/*
 * Event data of QueryCustomSummary: the summary column and the group whose custom summary is
 * asked for.
 */
using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Lets handlers provide a custom summary for a summary column of a group.
	/// </summary>
	public class GridQueryCustomSummaryEventArgs : EventArgs
	{
		private readonly GridSummaryColumnDescriptor summaryColumn;
		private readonly Group group;

		public GridQueryCustomSummaryEventArgs(GridSummaryColumnDescriptor summaryColumn, Group group)
		{
			this.summaryColumn = summaryColumn;
			this.group = group;
		}

		public GridSummaryColumnDescriptor SummaryColumn
		{
			get { return summaryColumn; }
		}

		public Group Group
		{
			get { return group; }
		}
	}
}
