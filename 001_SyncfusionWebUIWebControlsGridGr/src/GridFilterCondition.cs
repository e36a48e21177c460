using System;
using System.ComponentModel.Design;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents the filter conditions that should be applied to records to be considered for display.
	/// </summary>
	/// <remarks>
	/// A <see cref="FilterCondition"/> class describes a single condition used
	/// to filter the records in the grid. It contains the condition operator,
	/// a value for criterion, a condition relationship and an optional test function.
	/// <para>
	/// This class only describes the condition, but doesn't contain the column
	/// on which to apply the condition. The <see cref="RecordFilterDescriptor"/>,
	/// <see cref="SummaryRowDescriptor"/> and <see cref="CaptionSummaryRowDescriptor"/>
	/// classes have the ability to use the <see cref="FilterConditionCollection"/>
	/// to hold filter conditions.
	/// </para>
	/// </remarks>
	/// <example>
	/// This example demonstrates how to create a new instance of the <b>RecordFilterDescriptor</b> class and
	/// set its columns and conditions.
	/// This is added to the grid as a <see cref="GridSummaryRowDescriptorCollection"/> using the Conditions property.
	/// Only ordinary records conforming with the filter conditions are displayed in the grid. 
	/// <code>
	/// RecordFilterDescriptor recordFilter = new RecordFilterDescriptor("UnitPrice");
	/// FilterCondition filterOne = new FilterCondition(FilterConditionOperator.GreaterThan, 2);
	/// FilterCondition filterTwo = new FilterCondition(FilterConditionOperator.LessThan, 10);
	/// recordFilter.Conditions.Add(filterOne);
	/// recordFilter.Conditions.Add(filterTwo);
	/// </code>
	/// </example>
	/// <seealso cref="Syncfusion.Grouping.FilterCondition"/>
	/// <seealso cref="Syncfusion.Grouping.FilterConditionCollection"/>
	/// <seealso cref="Syncfusion.Grouping.RecordFilterDescriptor"/>
	/// <seealso cref="Syncfusion.Grouping.SummaryRowDescriptor"/>
	/// <seealso cref="Syncfusion.Grouping.CaptionSummaryRowDescriptor"/>
	public class GridFilterCondition : FilterCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref=" GridFilterCondition"/> class.
		/// </summary>
		public GridFilterCondition()
		{}

		/// <summary>
		/// Gets a clone of this instance of <see cref="GridFilterCondition"/>. Required to
		/// properly clone the descriptors when hosted in components and controls.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override FilterCondition Clone() 
		{
			GridFilterCondition clone = new GridFilterCondition();
			CopyAllMembersTo(clone);
			return clone;
		}

		/// <summary>
		/// Returns a string representation of this instance of the <see cref="GridFilterCondition" />.
		/// </summary>
		/// <returns><see cref="String" />.</returns>
		public override string ToString(){
			return typeof(GridFilterCondition).ToString();
		}
	}
}
