/*
 * The grid's kinds of records: GridRecord (a record of a grid table) and GridAddNewRecord (the
 * add-new record of a group). Both are created by GridEngine.
 */
using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A record of a grid table: one item of the bound list.
	/// </summary>
	public class GridRecord : Record
	{
		public GridRecord(Table parentTable)
			: base(parentTable)
		{
		}

		public new GridTableDescriptor ParentTableDescriptor
		{
			get { return base.ParentTableDescriptor as GridTableDescriptor; }
		}
	}

	/// <summary>
	/// The add-new record of a grid group.
	/// </summary>
	public class GridAddNewRecord : AddNewRecord
	{
		public GridAddNewRecord(Table parentTable)
			: base(parentTable)
		{
		}
	}
}
