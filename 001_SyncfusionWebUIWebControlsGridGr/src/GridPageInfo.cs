/*
 * Holds paging settings: the page size, the preferred page, and flags for keeping the current
 * record visible and for needing total page information. Only PageSize and
 * EnsureCurrentRecordVisible can change after construction.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class GridPageInfo
	{
		public int PageSize;
		private int _preferredVisiblePage;
		public bool EnsureCurrentRecordVisible;
		private bool needTotalPagesInfo;
		
		public int PreferredVisiblePage
		{
			get
			{
				return _preferredVisiblePage;
			}
		}
		public GridPageInfo(int pageSize, int curVisPage, bool ensureCurrentRecordVisible, bool needTotalPagesInfo)
		{
			PageSize = pageSize;
			_preferredVisiblePage = curVisPage;
			EnsureCurrentRecordVisible = ensureCurrentRecordVisible;
			this.needTotalPagesInfo = needTotalPagesInfo;
		}

		public bool NeedTotalPagesInfo {get {return needTotalPagesInfo;}}
	}
}
