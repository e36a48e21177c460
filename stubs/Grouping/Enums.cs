// Stand-in for the grouping engine's enumerations (Syncfusion.Grouping): DisplayElementKind,
// FilterCompareOperator, RelationKind, SortingOrder, CurrentRecordAction, SummaryType.
namespace Syncfusion.Grouping
{
	/// <summary>Kind of an element in the flat list of display elements.</summary>
	public enum DisplayElementKind
	{
		None,
		Empty,
		Caption,
		DefaultCaption,
		ColumnHeader,
		/// <summary>The column header row seen as a header row (003's covered-range handler asks for it by this name).</summary>
		Header = ColumnHeader,
		FilterBar,
		Record,
		RecordPreview,
		RecordFieldSelectedCurrently,
		AddNewRecord,
		GroupHeader,
		GroupFooter,
		GroupPreview,
		EmptyGroupText,
		Summary,
		NestedTable,
		Space
	}

	/// <summary>Comparison a FilterCondition applies between a field value and its compare value.</summary>
	public enum FilterCompareOperator
	{
		Equals,
		NotEquals,
		LessThan,
		LessThanOrEqualTo,
		GreaterThan,
		GreaterThanOrEqualTo,
		Like,
		Match
	}

	/// <summary>Kind of a relation between a parent and a child table descriptor.</summary>
	public enum RelationKind
	{
		RelatedMasterDetails,
		UniformChildList,
		ForeignKeyKeyWords,
		OneToOne,
		Child,
		/// <summary>A lookup: the parent's key field names one record of a list registered in the engine's SourceListSet.</summary>
		ForeignKeyReference
	}

	/// <summary>Sort order used by the grid for grouped columns.</summary>
	public enum SortingOrder
	{
		None,
		Ascending,
		Descending
	}

	/// <summary>Stage of a change of the current record.</summary>
	public enum CurrentRecordAction
	{
		BeginMove,
		EndMove,
		Update
	}

	/// <summary>The statistic a summary column computes.</summary>
	public enum SummaryType
	{
		Count,
		Sum,
		Average,
		Minimum,
		Maximum,
		Vector
	}
}
