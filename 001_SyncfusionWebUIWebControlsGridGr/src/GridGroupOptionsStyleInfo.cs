/*
 * The per-group options of a grouping grid (caption, column headers, filter bar, summaries,
 * add-new rows, ...) as a style over GridGroupOptionsStyleInfoStore: only the options that were
 * set are stored; the others read the defaults given below.
 */
using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Options of the groups of a table (top-level group, child groups or nested tables).
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(StyleInfoBaseConverter))]
	public class GridGroupOptionsStyleInfo : StyleInfoBase
	{
		public GridGroupOptionsStyleInfo()
			: base(new GridGroupOptionsStyleInfoStore())
		{
		}

		/// <summary>The caption text; the table replaces {RecordCount}, {TableName} and {PageCount} in it (default "{RecordCount} Items").</summary>
		public string CaptionText
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.CaptionTextProperty, "{RecordCount} Items"); }
			set { SetValue(GridGroupOptionsStyleInfoStore.CaptionTextProperty, value); }
		}

		/// <summary>Option ShowAddNewRecordBeforeDetails (default false)</summary>
		public bool ShowAddNewRecordBeforeDetails
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordBeforeDetailsProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordBeforeDetailsProperty, value); }
		}

		/// <summary>Option ShowAddNewRecordAfterDetails (default false)</summary>
		public bool ShowAddNewRecordAfterDetails
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordAfterDetailsProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordAfterDetailsProperty, value); }
		}

		/// <summary>Option ShowCaption (default true)</summary>
		public bool ShowCaption
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowCaptionProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowCaptionProperty, value); }
		}

		/// <summary>Option ShowCaptionPlusMinus (default true)</summary>
		public bool ShowCaptionPlusMinus
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowCaptionPlusMinusProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowCaptionPlusMinusProperty, value); }
		}

		/// <summary>Option ShowGroupHeader (default false)</summary>
		public bool ShowGroupHeader
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowGroupHeaderProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowGroupHeaderProperty, value); }
		}

		/// <summary>Option ShowGroupFooter (default false)</summary>
		public bool ShowGroupFooter
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowGroupFooterProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowGroupFooterProperty, value); }
		}

		/// <summary>Option ShowSummaries (default true)</summary>
		public bool ShowSummaries
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowSummariesProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowSummariesProperty, value); }
		}

		/// <summary>Option ShowColumnHeaders (default true)</summary>
		public bool ShowColumnHeaders
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowColumnHeadersProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowColumnHeadersProperty, value); }
		}

		/// <summary>Option ShowStackedHeaders (default true)</summary>
		public bool ShowStackedHeaders
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowStackedHeadersProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowStackedHeadersProperty, value); }
		}

		/// <summary>Option ShowFilterBar (default false)</summary>
		public bool ShowFilterBar
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarProperty, value); }
		}

		/// <summary>Whether the filter bar shows a text box (true) or a drop-down list (false) (default false).</summary>
		public bool ShowFilterBarTextCell
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarTextCellProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarTextCellProperty, value); }
		}

		/// <summary>Option AllowActiveFilteringMode (default false)</summary>
		public bool AllowActiveFilteringMode
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.AllowActiveFilteringMode, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.AllowActiveFilteringMode, value); }
		}

		/// <summary>Whether the filter bar drop-down offers (Empty) (default true).</summary>
		public bool ShowFilterEmptyOption
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowFilterEmptyOptionProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowFilterEmptyOptionProperty, value); }
		}

		/// <summary>Option ShowGroupSummaryWhenCollapsed (default true)</summary>
		public bool ShowGroupSummaryWhenCollapsed
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowGroupSummaryWhenCollapsedProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowGroupSummaryWhenCollapsedProperty, value); }
		}

		/// <summary>Option ShowGroupIndentAsCoveredRange (default false)</summary>
		public bool ShowGroupIndentAsCoveredRange
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowGroupIndentAsCoveredRangeProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowGroupIndentAsCoveredRangeProperty, value); }
		}

		/// <summary>Option ShowGroupPreview (default false)</summary>
		public bool ShowGroupPreview
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowGroupPreviewProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowGroupPreviewProperty, value); }
		}

		/// <summary>Option ShowCaptionSummaryCells (default false)</summary>
		public bool ShowCaptionSummaryCells
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowCaptionSummaryCellsProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowCaptionSummaryCellsProperty, value); }
		}

		/// <summary>Option CaptionSummaryRow (default )</summary>
		public string CaptionSummaryRow
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.CaptionSummaryRowProperty, ""); }
			set { SetValue(GridGroupOptionsStyleInfoStore.CaptionSummaryRowProperty, value); }
		}

		/// <summary>Option RepaintCaptionWhenItemsChanged (default true)</summary>
		public bool RepaintCaptionWhenItemsChanged
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.RepaintCaptionWhenItemsChangedProperty, true); }
			set { SetValue(GridGroupOptionsStyleInfoStore.RepaintCaptionWhenItemsChangedProperty, value); }
		}

		/// <summary>Whether new groups start expanded (default false).</summary>
		public bool IsExpandedInitialValue
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.IsExpandedInitialValueProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.IsExpandedInitialValueProperty, value); }
		}

		/// <summary>Option ShowEmptyGroups (default false)</summary>
		public bool ShowEmptyGroups
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.ShowEmptyGroupsProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowEmptyGroupsProperty, value); }
		}

		/// <summary>Option AllowScrollCaptionBar (default false)</summary>
		public bool AllowScrollCaptionBar
		{
			get { return GetValue(GridGroupOptionsStyleInfoStore.AllowScrollCaptionBarProperty, false); }
			set { SetValue(GridGroupOptionsStyleInfoStore.AllowScrollCaptionBarProperty, value); }
		}
	}
}
