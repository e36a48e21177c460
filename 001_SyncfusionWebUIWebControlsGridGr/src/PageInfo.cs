/*
 * Describes one page of grouped grid output as a node in a doubly linked chain. Each new page
 * links itself after the page passed to its constructor and takes the next page number, starting
 * from 1. Rows are tracked as a top-to-bottom index range plus a count that is compared with the
 * page size.
 */
using System;
using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class PageInfo
	{
		public PageInfo NextPage;
		public PageInfo PrevPage;

		int rowCountInPage = 0;
		int pageSize;

		public bool EndOfPageReached
		{
			get
			{
				// Rows added with addPageCount false extend the range but never fill the page.
				return pageSize <= rowCountInPage;
			}
		}
		public int TopRow = -1;
		public int BottomRow = -1;
		public System.Collections.ArrayList GroupHeaders = new ArrayList();

		public int Page = -1;

		public PageInfo(PageInfo prevPage, int pageSize)
		{
			this.pageSize = pageSize;

			PrevPage = prevPage;

			if (prevPage != null) 
			{
				prevPage.NextPage = this;
				Page = prevPage.Page + 1;
			}
			else 
			{
				Page = 1;
			}
		}

		public PageInfo GetFirstPage()
		{
			PageInfo page = this;

			while (page.PrevPage != null)
				page = page.PrevPage;

			return page;
		}

		public void SetNewLastVisibleRow(int rowIndex, bool addPageCount)
		{
			if (TopRow == -1)
				TopRow = rowIndex;

			BottomRow = rowIndex;

			if (addPageCount)
				rowCountInPage ++;

		}
		public void RemoveLastElementsInPage(int count)
		{
			BottomRow -= count;

			// Throws if the removal would move BottomRow above TopRow.
			if (BottomRow < TopRow)
				throw new System.ArgumentException("Improper Page Size calculation logic. Contact vendor for more information.", "count");

			rowCountInPage -= count;
		}
		public void RemoveGroupHeadersInPage(int count)
		{
			// Never removes the last remaining header, although count still goes down.
			while (count > 0)
			{
				int headerCount=GroupHeaders.Count;

				if (headerCount>1)
					GroupHeaders.RemoveAt(headerCount-1);
				count--;
			}
		}

		public void AddGroupHeader(Syncfusion.Grouping.Element e, bool bIncreaseRowCount)
		{
			GroupHeaders.Add(e);
		}

	}
}
