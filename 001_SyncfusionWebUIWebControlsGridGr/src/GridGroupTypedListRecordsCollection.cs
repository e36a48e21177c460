/*
 * The list items of a group's records, usable as a data source (e.g. of a list control), that
 * remembers the table they come from.
 */
using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A read-only list of the items of a group's records.
	/// </summary>
	public class GridGroupTypedListRecordsCollection : CollectionWrapper
	{
		private readonly Table table;

		public GridGroupTypedListRecordsCollection(Group group)
			: base(group.GroupTypedListRecords)
		{
			this.table = group.ParentTable;
		}

		public Table Table
		{
			get { return table; }
		}

		public TableDescriptor TableDescriptor
		{
			get { return table != null ? table.TableDescriptor : null; }
		}
	}
}
