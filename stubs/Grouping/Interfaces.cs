// Stand-in for the grouping engine's interfaces (Syncfusion.Grouping): ITableEventsTarget, IRecordUpdateHelper,
// IItemPropertiesSource; and Syncfusion.Collections.BinaryTree.ITreeTableSummary (a computed summary).
using System.ComponentModel;

namespace Syncfusion.Collections.BinaryTree
{
	/// <summary>A computed summary (count, sum, ... or vector of values) of the records of a group.</summary>
	public interface ITreeTableSummary
	{
	}
}

namespace Syncfusion.Grouping
{
	/// <summary>
	/// Receives every event the engine raises. Engine.TableEventsTarget holds the receiver (the grid control).
	/// </summary>
	public interface ITableEventsTarget
	{
		void OnCategorizedRecords(TableEventArgs e);
		void OnCategorizingRecords(TableEventArgs e);
		void OnCurrentRecordContextChange(CurrentRecordContextChangeEventArgs e);
		void OnCurrentRecordManagerReset(TableEventArgs e);
		void OnDisplayElementChanged(DisplayElementChangedEventArgs e);
		void OnDisplayElementChanging(DisplayElementChangingEventArgs e);
		void OnExceptionRaised(ExceptionRaisedEventArgs e);
		void OnGroupAdded(GroupEventArgs e);
		void OnGroupCollapsed(GroupEventArgs e);
		void OnGroupCollapsing(GroupEventArgs e);
		void OnGroupExpanded(GroupEventArgs e);
		void OnGroupExpanding(GroupEventArgs e);
		void OnGroupRemoving(GroupEventArgs e);
		void OnGroupSummaryInvalidated(GroupEventArgs e);
		void OnInvalidatingCounters(TableEventArgs e);
		void OnInvalidatingSummaries(TableEventArgs e);
		void OnRecordCollapsed(RecordEventArgs e);
		void OnRecordCollapsing(RecordEventArgs e);
		void OnRecordDeleted(RecordEventArgs e);
		void OnRecordDeleting(RecordEventArgs e);
		void OnRecordExpanded(RecordEventArgs e);
		void OnRecordExpanding(RecordEventArgs e);
		void OnRecordValueChanged(RecordValueChangedEventArgs e);
		void OnRecordValueChanging(RecordValueChangingEventArgs e);
		void OnSelectedRecordsChanged(SelectedRecordsChangedEventArgs e);
		void OnSelectedRecordsChanging(SelectedRecordsChangedEventArgs e);
		void OnSortedItemsInGroup(GroupEventArgs e);
		void OnSortingItemsInGroup(GroupEventArgs e);
		void OnSourceListListChanged(TableListChangedEventArgs e);
		void OnSourceListListChangedCompleted(TableListChangedEventArgs e);
		void OnSourceListRecordChanged(RecordChangedEventArgs e);
		void OnSourceListRecordChanging(RecordChangedEventArgs e);
		void OnTableSourceListChanged(TableEventArgs e);
	}

	/// <summary>
	/// Lets the owner of the engine write record changes to an outside store. The current record manager calls
	/// SaveRecord (item still in edit mode) on EndEdit, AddRecord for a new item, and DeleteRecord before removing
	/// an item (false keeps the item), each only for an item CanSaveRecord accepts.
	/// </summary>
	public interface IRecordUpdateHelper
	{
		bool CanSaveRecord(object item);
		void SaveRecord(object item, Table table);
		void AddRecord(object item, Table table);
		bool DeleteRecord(object item, Table table);
	}

	/// <summary>An object that can tell the item properties of the list it describes.</summary>
	public interface IItemPropertiesSource
	{
		PropertyDescriptorCollection GetItemProperties();
	}
}
