/*
 * Tracks which child indexes of a group are visible, with -1 meaning unset. The first recorded
 * child fixes TopVisibleChild, and each later one moves BottomVisibleChild. CopyTo copies all four
 * fields.
 */
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class GroupVisibleElementsInfo
	{
		public int ParsedChildIndex = -1;

		public int TopVisibleChild = -1;
		public int BottomVisibleChild = -1;
		public int TotalChildCount = -1;
		
		public GroupVisibleElementsInfo()
		{
		}

		public void SetNewLastVisibleChild(int childIndex)
		{
			if (TopVisibleChild == -1)
				TopVisibleChild = childIndex;

			BottomVisibleChild = childIndex;
		}

		public void CopyTo(GroupVisibleElementsInfo gvei)
		{
			gvei.ParsedChildIndex = ParsedChildIndex;
			gvei.TopVisibleChild = TopVisibleChild;
			gvei.BottomVisibleChild = BottomVisibleChild;
			gvei.TotalChildCount = TotalChildCount;
		}

	}
}
