/*
 * The grid's kinds of the engine's elements, created by GridEngine: groups and child tables,
 * nested tables, caption, column header, add-new and hidden sections, and the rows a record can be
 * shown in (record rows and the preview row).
 */
using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A group of records of a grid table.
	/// </summary>
	public class GridGroup : Group
	{
		public GridGroup(Element parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// The top-level group of a grid table, or of a nested table below a record.
	/// </summary>
	public class GridChildTable : ChildTable
	{
		public GridChildTable(Element parent)
			: base(parent)
		{
		}

		public new GridEngine Engine
		{
			get { return base.Engine as GridEngine; }
		}

		/// <summary>
		/// The grid table the child table belongs to.
		/// </summary>
		public new GridTable ParentTable
		{
			get { return base.ParentTable as GridTable; }
		}

		/// <summary>
		/// True when no record meets the table's filters.
		/// </summary>
		public bool IsEmpty
		{
			get { return GetFilteredRecordCount() == 0; }
		}
	}

	/// <summary>
	/// A related child table shown below a record.
	/// </summary>
	public class GridNestedTable : NestedTable
	{
		public GridNestedTable(Record parent, RelationDescriptor relation)
			: base(parent, relation)
		{
		}

		/// <summary>
		/// The child table with the related records of the parent record.
		/// </summary>
		public new GridChildTable ChildTable
		{
			get { return base.ChildTable as GridChildTable; }
		}
	}

	/// <summary>
	/// The caption section of a grid group; for the top-level group it also carries the paging
	/// information shown in the caption.
	/// </summary>
	public class GridCaptionSection : CaptionSection
	{
		private int currentPage;
		private int pageCount;
		private string pagingCaptionText = string.Empty;

		public GridCaptionSection(Group parent)
			: base(parent)
		{
		}

		public int CurrentPage
		{
			get { return currentPage; }
			set { currentPage = value; }
		}

		public int PageCount
		{
			get { return pageCount; }
			set { pageCount = value; }
		}

		/// <summary>
		/// Text added to the caption while paging (which records of the group the page shows).
		/// </summary>
		public string PagingCaptionText
		{
			get { return pagingCaptionText; }
			set { pagingCaptionText = value != null ? value : string.Empty; }
		}
	}

	/// <summary>
	/// The caption row of a grid group.
	/// </summary>
	public class GridCaptionRow : CaptionRow
	{
		public GridCaptionRow(CaptionSection parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// The column header row of a grid table.
	/// </summary>
	public class GridColumnHeaderRow : ColumnHeaderRow
	{
		public GridColumnHeaderRow(ColumnHeaderSection parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// The section holding a grid group's add-new record.
	/// </summary>
	public class GridAddNewRecordSection : AddNewRecordSection
	{
		public GridAddNewRecordSection(Group parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// A section of a group that is not shown.
	/// </summary>
	public class GridHiddenSection : Section
	{
		public GridHiddenSection(Group parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// One of the rows a record is shown in when a record takes several rows.
	/// </summary>
	public class GridRecordRow : RecordRow
	{
		public GridRecordRow(RecordRowsPart parent)
			: base(parent)
		{
		}
	}

	/// <summary>
	/// The preview row shown below a record.
	/// </summary>
	public class GridRecordPreviewRow : Element
	{
		public GridRecordPreviewRow(Record parent)
			: base(parent)
		{
		}

		public override DisplayElementKind Kind
		{
			get { return DisplayElementKind.RecordPreview; }
		}
	}
}
