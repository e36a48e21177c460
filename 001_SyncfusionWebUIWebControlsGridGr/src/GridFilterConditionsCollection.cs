using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Syncfusion.Grouping;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A Collection container for the <see cref="GridFilterCondition"/> class.
	/// </summary>
	/// <seealso cref="GridFilterCondition"/>
	/// <seealso cref="Syncfusion.Grouping.FilterConditionCollection"/>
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
	[ListBindable(false)]
	[Editor(typeof(GridFilterCollectionEditor), typeof(UITypeEditor))]
	public class GridFilterConditionCollection : FilterConditionCollection 
	{
		public GridFilterConditionCollection(): base() {
		}

		public GridFilterConditionCollection(GridFilterCondition[] conditions): base(conditions) {
		}

		public override FilterConditionCollection Clone() 
		{
			GridFilterConditionCollection clone = new GridFilterConditionCollection();
			CopyAllMembersTo(clone);
			return clone;
		}
	}

	/// <exclude/>
	[Syncfusion.Documentation.DocumentationExclude]
	public class GridFilterCollectionEditor : GroupingCollectionEditor {
		public GridFilterCollectionEditor(Type type) : base(type) {}

		protected override Type CreateCollectionItemType() {
			return typeof(GridFilterCondition);
		}
	}
}
