/*
 * Splits the grid's display elements into a linked chain of pages. The grid walks its elements in
 * order: it brackets each group with BeginGroup/EndGroup, reports rows through AddRecord,
 * AddElement and AddTrailingElement, and calls EndParsing once at the end. Each row goes to the
 * current page; once that page reports its end, the next read of CurrentPageInfo creates a linked
 * page and replays the header rows of every open group at its top. A stack of open groups and a
 * map from group to GroupHeaderInfo track each group's header rows, whether a record has been seen
 * under it, and the range of records it shows on the current page. That range becomes the paging
 * caption text, and the page to display starts from the preferred page and moves to the current
 * record's page or back to the last page with rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    internal class PageInfoCollection
    {
        /// <summary>
        /// Source of the page size, preferred page and the EnsureCurrentRecordVisible and
        /// NeedTotalPagesInfo settings read below.
        /// </summary>
        internal GridPageInfo gpi;
        /// <summary>
        /// -1 means no page has been suggested yet, and the getter then falls back to
        /// gpi.PreferredVisiblePage.
        /// </summary>
        private int _suggestedVisiblePage = -1;
        /// <summary>
        /// The page rows are currently added to, always the last one created; _firstPage is the
        /// head the indexer walks from.
        /// </summary>
        private PageInfo _currentPageInfo;
        private PageInfo _firstPage;
        /// <summary>
        /// Stays -1 until an element belonging to its table's current element has been placed on a
        /// page.
        /// </summary>
        private int currentRecordPage = -1;

        /// <summary>
        /// Reading this property has a side effect: when no page exists or the current one is full,
        /// it creates and links a new page (replaying open group headers), so even a plain read
        /// right after a page fills starts the next page.
        /// </summary>
        private PageInfo CurrentPageInfo
        {
            get
            {
                if (_currentPageInfo == null || _currentPageInfo.EndOfPageReached)
                {
                    CreateNewPage();
                    if (_firstPage == null)
                    {
                        _firstPage = _currentPageInfo;
                    }
                }
                return _currentPageInfo;
            }
        }

        public int SuggestedVisiblePage
        {
            get
            {
                if (_suggestedVisiblePage == -1)
                    return gpi.PreferredVisiblePage;
                return _suggestedVisiblePage;
            }
            set
            {
                _suggestedVisiblePage = value;
            }
        }

        /// <summary>
        /// Run once after all elements are added. A trailing page whose TopRow is -1 is dropped by
        /// stepping back to its predecessor, and the suggestion is clamped to it; e.g. preferred
        /// page 5 with only 3 filled pages gives 3. It then steps back over empty pages and copies
        /// page count and current page to the top-level caption section.
        /// </summary>
        public void EndParsing(GridGroupingControl grid)
        {
            // This read can itself create an empty page when the last page had just filled, which
            // the branch then discards.
            if (CurrentPageInfo.TopRow == -1)
            {
                _currentPageInfo = _currentPageInfo.PrevPage != null ? _currentPageInfo.PrevPage : null;
                if (_currentPageInfo != null && _currentPageInfo.Page < SuggestedVisiblePage)
                {
                    SuggestedVisiblePage = _currentPageInfo.Page;
                }
            }
            else if (_suggestedVisiblePage == -1)
            {
                // With no suggestion made, a preferred page beyond the last page falls back to the
                // last page.
                if (_currentPageInfo.Page < gpi.PreferredVisiblePage)
                {
                    SuggestedVisiblePage = _currentPageInfo.Page;
                }
            }
            // The indexer walks from page 1, so this moves back one page at a time until it finds
            // rows, never going below page 1.
            while (VisiblePage.TopRow == -1 && SuggestedVisiblePage > 1)
            {
                SuggestedVisiblePage--;
            }
            GridCaptionSection cs = grid.Table.TopLevelGroup.Caption as GridCaptionSection;
            cs.PageCount = grid.Pages;
            int currentPage = grid.CurrentPage;
            // A current page not below the page count is reduced by one, e.g. Pages 3 and
            // CurrentPage 3 gives 2, while CurrentPage 1 stays 1.
            currentPage = grid.Pages > currentPage ? currentPage : currentPage - 1;
            cs.CurrentPage = currentPage;
        }

        public PageInfo VisiblePage
        {
            get
            {
                return this[SuggestedVisiblePage];
            }
        }

        /// <summary>
        /// Reads the field directly, so unlike CurrentPageInfo it never creates a page; at least
        /// one page must exist.
        /// </summary>
        public bool IsCurrentPageFilled()
        {
            return _currentPageInfo.EndOfPageReached;
        }

        private bool IsCurrentVisiblePageFilled()
        {
            // True once parsing has moved past the suggested page, or sits on it and that page is
            // full.
            if (_currentPageInfo.Page > SuggestedVisiblePage ||
                (_currentPageInfo.Page == SuggestedVisiblePage && _currentPageInfo.EndOfPageReached))
                return true;
            return false;
        }

        public int LastPage
        {
            get
            {
                return _currentPageInfo.Page;
            }
        }

        public int CurrentRecordPage
        {
            get
            {
                return currentRecordPage;
            }
        }

        public bool HasGeneratedEnoughPages()
        {
            // Enough when the visible page is complete, the current record's page is known and no
            // total page count is required; otherwise, when the current page has just filled, it
            // is enough if the innermost open group's header count equals that page's BottomRow.
            bool hasEnough = IsCurrentVisiblePageFilled() && CurrentRecordPage != -1 && !gpi.NeedTotalPagesInfo;
            if (!hasEnough && _currentPageInfo.EndOfPageReached)
            {
                GroupHeaderInfo gh = groupVsGroupHeaders[CurrentGroup] as GroupHeaderInfo;
                hasEnough = gh.groupHeaders.Count == _currentPageInfo.BottomRow;
            }
            return hasEnough;
        }


        /// <summary>
        /// 1-based walk from _firstPage along NextPage links, so the cost grows with i; an index of
        /// 1 or less returns the first page.
        /// </summary>
        private PageInfo this[int i]
        {
            get
            {
                PageInfo pi = _firstPage;
                while (i > 1)
                {
                    pi = pi.NextPage;
                    i--;
                }
                return pi;
            }
        }

        /// <summary>
        /// Stack of open groups, innermost last, pushed by BeginGroup and popped by EndGroup.
        /// </summary>
        private ArrayList groupContexts = new ArrayList();
        /// <summary>
        /// Keyed by group object; an entry lives from BeginGroup until its EndGroup.
        /// </summary>
        private Hashtable groupVsGroupHeaders = new Hashtable();

        /// <summary>
        /// The innermost open group, or null when no group is open.
        /// </summary>
        private Group CurrentGroup
        {
            get
            {
                if (groupContexts.Count == 0)
                    return null;
                return groupContexts[groupContexts.Count - 1] as Group;
            }
        }

        public PageInfoCollection(GridPageInfo gpi)
        {
            this.gpi = gpi;
        }

        private GroupHeaderInfo CurrentGroupHeaderInfo
        {
            get
            {
                if (CurrentGroup == null)
                    return null;
                return groupVsGroupHeaders[CurrentGroup] as GroupHeaderInfo;
            }
        }


        /// <summary>
        /// First marks the enclosing group as having a child, so EndGroup keeps its headers. It
        /// then makes sure a page exists before pushing the group. A caption row the group shows
        /// becomes its first header and goes on the page with addPageCount true. For any other element the
        /// header info holds a null caption, because of the as cast.
        /// </summary>
        public void BeginGroup(Group group, Element e, int index)
        {
            {
                if (CurrentGroupHeaderInfo != null)
                {
                    CurrentGroupHeaderInfo.ChildRecordSeen = true;
                }

                // add header info to the current page.
                PageInfo cpage = CurrentPageInfo;

                groupContexts.Add(group);
                if (e != null)
                {
                    this.groupVsGroupHeaders[group] = new GroupHeaderInfo(e as GridCaptionRow);
                    if (e is GridCaptionRow && group.ShouldShowCaption())
                    {
                        CurrentGroupHeaderInfo.groupHeaders.Add(e);
                        AddToPage(e, index, true);
                    }
                }
                else
                {
                    this.groupVsGroupHeaders[group] = new GroupHeaderInfo(null);
                }
            }
        }

        public void EndGroup(Group group)
        {
            // Groups must close in reverse order of opening, and each call must pass the group
            // from the matching BeginGroup.
            if (groupContexts.Count == 0 ||
                groupContexts[groupContexts.Count - 1] != group)
            {
                throw new ArgumentException("Improper use of BeginGroup and EndGroup calls. They should be called in sync.");
            }

            GroupHeaderInfo ghi = CurrentGroupHeaderInfo;

            // If no record followed since this group's headers were last placed, those header rows
            // are taken off the current page.
            if (!ghi.ChildRecordSeen)
            {
                CurrentPageInfo.RemoveGroupHeadersInPage(ghi.groupHeaders.Count);
            }
            else if (_suggestedVisiblePage == -1 && _currentPageInfo.Page < gpi.PreferredVisiblePage ||
                CurrentPageInfo.Page == SuggestedVisiblePage)
            {
                // A first visible record above 1 means earlier records fell on a previous page,
                // e.g. records 11 to 15 of a group shown on page 2.
                if (ghi.TopVisibleChild > 1 && ghi.CaptionRow != null)
                {
                    UpdateGroupCaption(ghi, ghi.CaptionRow);
                }
            }
            // Text is only set where CaptionRow is non-null, so the caption row's section is
            // available here; the cast needs that section to be a GridCaptionSection.
            if (ghi.PagingCaptionText != string.Empty)
            {
                GridCaptionSection gcs = (GridCaptionSection)ghi.CaptionRow.ParentSection;
                gcs.PagingCaptionText = ghi.PagingCaptionText;
            }
            groupContexts.RemoveAt(groupContexts.Count - 1);
            groupVsGroupHeaders.Remove(group);
        }

        /// <summary>
        /// Every open group counts the record, so nested groups each advance their own visible
        /// range before the row goes on the page.
        /// </summary>
        public void AddRecord(Element e, int index)
        {
            foreach (Group g in groupContexts)
            {
                GroupHeaderInfo ghi = groupVsGroupHeaders[g] as GroupHeaderInfo;
                ghi.NewRecordAdded();
            }
            AddElement(e, index, false, true);
        }

        /// <summary>
        /// Goes straight to the current page field with addPageCount false, skipping header tracking, the
        /// current-record check, end-of-page handling and page creation.
        /// </summary>
        public void AddTrailingElement(Element e, int index)
        {
            this._currentPageInfo.SetNewLastVisibleRow(index, false);
        }

        /// <summary>
        /// Needs an open group. Until a record is seen, elements other than column headers,
        /// captions and records (and not trailing) become the innermost group's headers, to be
        /// repeated on new pages. The first such header, caption, record or trailing element
        /// instead marks every open group as having a record.
        /// </summary>
        public void AddElement(Element e, int index, bool isRecordsTrailingElement, bool addPageCount)
        {
            GroupHeaderInfo ghi = groupVsGroupHeaders[CurrentGroup] as GroupHeaderInfo;
            if (e.Kind != DisplayElementKind.ColumnHeader &&
                e.Kind != DisplayElementKind.Caption &&
                e.Kind != DisplayElementKind.Record &&
                !isRecordsTrailingElement &&
                !ghi.ChildRecordSeen)
            {
                ghi.groupHeaders.Add(e);
            }
            else if (!ghi.ChildRecordSeen)
            {
                SetRecordSeenOnAllGroups();
            }
            AddToPage(e, index, addPageCount);
        }

        private void SetRecordSeenOnAllGroups()
        {
            foreach (Group g in groupContexts)
            {
                GroupHeaderInfo ghi = groupVsGroupHeaders[g] as GroupHeaderInfo;
                ghi.ChildRecordSeen = true;
            }
        }


        /// <summary>
        /// An element counts as current when its parent element, group or record is its table's
        /// current element. The first match fixes currentRecordPage, and later matches only update
        /// it on the preferred page. With EnsureCurrentRecordVisible, the suggestion follows for
        /// records, or for other elements only when that page is the preferred one.
        /// </summary>
        private void CheckIsCurrentRecord(Element e)
        {
            if (e.ParentElement == e.ParentTable.CurrentElement ||
                e.ParentGroup == e.ParentTable.CurrentElement ||
                e.ParentRecord == e.ParentTable.CurrentElement)
            {
                if (currentRecordPage == -1 ||
                    CurrentPageInfo.Page == gpi.PreferredVisiblePage)
                {
                    currentRecordPage = CurrentPageInfo.Page;
                    if (gpi.EnsureCurrentRecordVisible &&
                        (e.Kind == DisplayElementKind.Record ||
                        gpi.PreferredVisiblePage == this.currentRecordPage))
                    {
                        SuggestedVisiblePage = currentRecordPage;
                    }
                }
            }
        }

        private void AddToPage(Element e, int index, bool addPageCount)
        {
            CheckIsCurrentRecord(e);
            // When CanAdd rejects the element, the page always gets false regardless of addPageCount.
            CurrentPageInfo.SetNewLastVisibleRow(index, !CanAdd(e) ? false : addPageCount);
            if (_currentPageInfo.EndOfPageReached)
            {
                OnEndOfPageReached(e);
            }
        }

        /// <summary>
        /// False for default captions, column headers, nested tables and captions whose parent group
        /// is their parent child table; true for every other kind (records count toward the page size).
        /// </summary>
        private bool CanAdd(Element e)
        {
            bool canAdd = true;
            switch (e.Kind)
            {
                case DisplayElementKind.DefaultCaption:
                    canAdd = false;
                    break;
                case DisplayElementKind.Caption:
                    if (e.ParentGroup == e.ParentChildTable)
                    {
                        canAdd = false;
                    }
                    break;
                case DisplayElementKind.ColumnHeader:
                    canAdd = false;
                    break;
                case DisplayElementKind.NestedTable:
                    canAdd = false;
                    break;
            }
            return canAdd;
        }

        /// <summary>
        /// For every open group this builds the paging caption if the page that just filled is the
        /// suggested one. It then restarts the visible range and clears ChildRecordSeen, so that
        /// headers replayed on the next page are removed again by EndGroup unless a record follows.
        /// </summary>
        private void OnEndOfPageReached(Element e)
        {
            foreach (Group g in groupContexts)
            {
                GroupHeaderInfo ghi = groupVsGroupHeaders[g] as GroupHeaderInfo;
                if (SuggestedVisiblePage == this._currentPageInfo.Page && ghi.CaptionRow != null)
                {
                    UpdateGroupCaption(ghi, ghi.CaptionRow);
                }
                ghi.ResetVisibleChildren();
                ghi.ChildRecordSeen = false;
            }
        }

        /// <summary>
        /// Formats the localized PagingCaptionText with the first and last visible record numbers,
        /// e.g. 11 and 15; if either is -1, both become 0.
        /// </summary>
        private void UpdateGroupCaption(GroupHeaderInfo ghi, GridCaptionRow gcr)
        {
            int visibleStart = ghi.TopVisibleChild;
            int visibleEnd = ghi.BottomVisiblechild;
            if (visibleStart == -1 || visibleEnd == -1)
            {
                visibleStart = visibleEnd = 0;
            }
            ghi.PagingCaptionText = string.Format(" " + Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization.SR.GetString(Localization.SR.PagingCaptionText) + " ", visibleStart, visibleEnd);

        }

        /// <summary>
        /// The current page is passed as predecessor, so pages form a chain; headers are replayed
        /// only after the new page becomes current.
        /// </summary>
        private void CreateNewPage()
        {
            this._currentPageInfo = new PageInfo(_currentPageInfo, gpi.PageSize);
            AddAllPartialGroupHeadersToCurrentPage();
        }

        /// <summary>
        /// Goes through open groups from outer to inner and re-adds their recorded headers to the
        /// new page, checking each for the current record as well.
        /// </summary>
        private void AddAllPartialGroupHeadersToCurrentPage()
        {
            foreach (Group g in groupContexts)
            {
                GroupHeaderInfo ghi = groupVsGroupHeaders[g] as GroupHeaderInfo;
                ArrayList headers = ghi.groupHeaders;
                Element prevEl = null;
                foreach (Element el in headers)
                {
                    bool increaseRowCount = true;
                    CheckIsCurrentRecord(el);
                    if (prevEl != null)
                    {
                        // increaseRowCount is false only for two consecutive nested-table headers of the same
                        // parent table.
                        if (prevEl.Kind == DisplayElementKind.NestedTable &&
                            el.Kind == DisplayElementKind.NestedTable)
                        {
                            // check if this is a nested child table caption...
                            increaseRowCount = prevEl.ParentTable != el.ParentTable;
                        }
                    }

                    // if this is the first element of a child table, indent it (if setting is true). otherwise no indent.
                    _currentPageInfo.AddGroupHeader(el, increaseRowCount);
                    prevEl = el;
                }
            }
        }

        /// <summary>
        /// Per-group paging state: childrenAdded counts every record in the group, while the top
        /// and bottom values give the 1-based range seen since the last page break.
        /// </summary>
        private class GroupHeaderInfo
        {
            public bool ChildRecordSeen;
            public ArrayList groupHeaders = new ArrayList();
            private GridCaptionRow captionElement;
            private int childrenAdded;
            private string pagingCaptionText = string.Empty;
            private int topVisibleChild = -1;

            public string PagingCaptionText
            {
                get
                {
                    return pagingCaptionText;
                }
                set
                {
                    pagingCaptionText = value;
                }
            }
            private int bottomVisiblechild = -1;

            public GroupHeaderInfo(GridCaptionRow captionElement)
            {
                this.captionElement = captionElement;
            }

            public GridCaptionRow CaptionRow
            {
                get
                {
                    return captionElement;
                }
            }

            public int TopVisibleChild
            {
                get
                {
                    return topVisibleChild;
                }
            }

            public int BottomVisiblechild
            {
                get
                {
                    return bottomVisiblechild;
                }
            }

            /// <summary>
            /// e.g. after 10 records and a page-end reset, the 11th record sets top and bottom to
            /// 11, and the 15th moves bottom to 15.
            /// </summary>
            public void NewRecordAdded()
            {
                childrenAdded++;
                if (topVisibleChild == -1)
                {
                    topVisibleChild = childrenAdded;
                }
                bottomVisiblechild = childrenAdded;
            }

            /// <summary>
            /// childrenAdded is kept, so record numbers continue across pages instead of restarting
            /// at 1.
            /// </summary>
            public void ResetVisibleChildren()
            {
                topVisibleChild = -1;
                bottomVisiblechild = -1;
            }
        }
    }
}
