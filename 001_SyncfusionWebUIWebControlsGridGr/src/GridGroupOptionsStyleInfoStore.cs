/*
 * Describes the per-group options of a grouping grid as a style store. Each option is a
 * StyleInfoProperty registered once on one shared static metadata table, and every store instance
 * reads and writes its values through that table. The constructors make sure the table is filled
 * before a store is used, and Clone returns a new store carrying this store's values.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Drawing;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region GridGroupOptionsStyleInfoStore
	/// <summary>
	/// Serializable together with the protected SerializationInfo constructor below, which hands
	/// the saved state to the base store.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	[StaticDataFieldAttribute("sd")]
	public class GridGroupOptionsStyleInfoStore: StyleInfoStore
	{
		#region Static Metadata
		/// <summary>
		/// One StaticData for the whole type, shared by all instances. Static field initializers
		/// run in textual order, so this field must stay above the property fields, which are all
		/// created from it.
		/// </summary>
		private static StaticData sd = new StaticData(typeof(GridGroupOptionsStyleInfoStore), typeof(GridGroupOptionsStyleInfo), false);
		internal static StaticData StaticData
		{
			get { return sd; }
		}

		/// <summary>
		/// Returns the same shared table as the StaticData property, so every instance works with
		/// one property set.
		/// </summary>
		protected override StaticData StaticDataStore
		{
			get { return sd; }
		}

		/// <summary>
		/// The two text options, this one and CaptionSummaryRow, are registered without a default
		/// value. Every bool option below is registered with true as its default argument.
		/// </summary>
		public static readonly StyleInfoProperty CaptionTextProperty = sd.CreateStyleInfoProperty(typeof(string), "CaptionText");
		public static readonly StyleInfoProperty ShowAddNewRecordBeforeDetailsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowAddNewRecordBeforeDetails", 1, true);
		public static readonly StyleInfoProperty ShowAddNewRecordAfterDetailsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowAddNewRecordAfterDetails", 1, true);
		public static readonly StyleInfoProperty ShowCaptionProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowCaption", 1, true);
		public static readonly StyleInfoProperty ShowCaptionPlusMinusProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowCaptionPlusMinus", 1, true);
		public static readonly StyleInfoProperty ShowGroupHeaderProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowGroupHeader", 1, true);
		public static readonly StyleInfoProperty ShowGroupFooterProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowGroupFooter", 1, true);
		public static readonly StyleInfoProperty ShowSummariesProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowSummaries", 1, true);
		public static readonly StyleInfoProperty ShowColumnHeadersProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowColumnHeaders", 1, true);
		public static readonly StyleInfoProperty ShowStackedHeadersProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowStackedHeaders", 1, true);
		public static readonly StyleInfoProperty ShowFilterBarProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowFilterBar", 1, true);
		public static readonly StyleInfoProperty ShowFilterBarTextCellProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowFilterBarTextCell", 1, true);
    public static readonly StyleInfoProperty AllowActiveFilteringMode = sd.CreateStyleInfoProperty(typeof(bool), "AllowActiveFilteringMode", 1, true);
		public static readonly StyleInfoProperty ShowFilterEmptyOptionProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowFilterEmptyOption", 1, true);
		public static readonly StyleInfoProperty ShowGroupSummaryWhenCollapsedProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowGroupSummaryWhenCollapsed", 1, true);
		public static readonly StyleInfoProperty ShowGroupIndentAsCoveredRangeProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowGroupIndentAsCoveredRange", 1, true);
		public static readonly StyleInfoProperty ShowGroupPreviewProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowGroupPreview", 1, true);
		public static readonly StyleInfoProperty ShowCaptionSummaryCellsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowCaptionSummaryCells", 1, true);
		public static readonly StyleInfoProperty CaptionSummaryRowProperty = sd.CreateStyleInfoProperty(typeof(string), "CaptionSummaryRow");
		public static readonly StyleInfoProperty RepaintCaptionWhenItemsChangedProperty = sd.CreateStyleInfoProperty(typeof(bool), "RepaintCaptionWhenItemsChanged", 1, true);
		public static readonly StyleInfoProperty IsExpandedInitialValueProperty = sd.CreateStyleInfoProperty(typeof(bool), "IsExpandedInitialValue", 1, true);
		public static readonly StyleInfoProperty ShowEmptyGroupsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowEmptyGroups", 1, true);
		public static readonly StyleInfoProperty AllowScrollCaptionBarProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowScrollCaptionBar", 1, true);
    #endregion
		
		public GridGroupOptionsStyleInfoStore()
		{
			// A GridGroupOptionsStyleInfo is created only while the shared table is still empty.
			// The instance is never kept, so this step runs only for the effect of constructing
			// one before this store is used.
			if (sd.IsEmpty)
			{
				GridGroupOptionsStyleInfo ginfo = new GridGroupOptionsStyleInfo();
			}
		}
		
		/// <summary>
		/// Deserialization does not call the default constructor, so the same empty-table check is
		/// repeated here after the base store receives the saved state.
		/// </summary>
		protected GridGroupOptionsStyleInfoStore(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			if (sd.IsEmpty)
			{
				GridGroupOptionsStyleInfo ginfo = new GridGroupOptionsStyleInfo();	
			}
		}
		
		/// <summary>
		/// Creates a fresh GridGroupOptionsStyleInfoStore, has CopyTo write this store's values
		/// into it, and returns it typed as object.
		/// </summary>
		public override object Clone()
		{
			StyleInfoStore clone = new GridGroupOptionsStyleInfoStore();
			this.CopyTo(clone);
			return clone;
		}
	}
	#endregion
}
