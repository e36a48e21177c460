/*
 * CSS class names of the GridPager and its items. The pager's outer element gets GridPagerSkin
 * joined with the skin name ("GridPager_Default"); the items inside it get the item classes, so a
 * skin's style sheet addresses them as ".GridPager_<Skin> .NumericItem" and so on.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// CSS class names used by <see cref="GridPager"/>.
	/// </summary>
	internal static class PagerConstants
	{
		/// <summary>Class prefix of the pager's outer element.</summary>
		public const string GridPagerSkin = "GridPager";

		/// <summary>The skin used when none is given.</summary>
		public const string Default = "Default";

		/// <summary>Class of the number of the current page.</summary>
		public const string CurrentItemSkin = "CurrentItem";

		/// <summary>Class of a page-number link.</summary>
		public const string NumericItemSkin = "NumericItem";

		/// <summary>Class of an enabled next/previous button.</summary>
		public const string NextPrevItemSkin = "NextPrevItem";

		/// <summary>Class of a disabled next/previous button.</summary>
		public const string NextPrevItemDisabledSkin = "NextPrevItemDisabled";
	}
}
