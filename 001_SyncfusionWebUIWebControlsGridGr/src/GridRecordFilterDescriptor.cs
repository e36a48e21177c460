using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Syncfusion.Grouping;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents all the filter conditions that should be applied to records to be considered for display.
	/// It describes the condition used to filter records in the grid.
	/// </summary>
	/// <remarks>
	/// The <see cref="RecordFilterDescriptor"/> class describes the valid range of values that should be
	/// applied to records to be considered for display in the grid. The <see cref="RecordFilterDescriptor"/>
	/// contains properties such as its <see cref="PropertyName"/> and the filter conditions.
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
	/// <seealso cref="Syncfusion.Grouping.RecordFilterDescriptor"/>
	/// <seealso cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridFilterCondition"/>  
	public class GridRecordFilterDescriptor : RecordFilterDescriptor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GridRecordFilterDescriptor"/> class.
		/// </summary>
		public GridRecordFilterDescriptor()
		{	
		}

		// helpers

		protected override FilterConditionCollection CreateFilterConditionCollection(FilterCondition[] conditions) 
		{
			if(conditions == null)
				return new GridFilterConditionCollection();
			else 
				return new GridFilterConditionCollection(conditions as GridFilterCondition[]);
		}
		

		[
		XmlArrayItem(typeof(GridFilterCondition)),
		XmlArrayItem(typeof(FilterCondition)),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new FilterConditionCollection Conditions
		{
			get
			{
				return base.Conditions;
			}
		}

		// collection

		[
		XmlIgnore,
		Category("Conditions Filter"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty),
		Editor(typeof(GridFilterCollectionEditor), typeof(UITypeEditor)),
		Description("The collection of filter conditions.")
		]
		public GridFilterConditionCollection ConditionsX {
			get {
				return base.Conditions as GridFilterConditionCollection;
			}
		}

		[Syncfusion.Documentation.DocumentationExclude]
		public bool ShouldSerializeConditionsX() 
		{
 			return ConditionsX.Count > 0;
 		}
		// clone

		/// <summary>
		/// Gets a copy of this GridRecordFilterDescriptor
		/// </summary>
		/// <returns></returns>
		public override RecordFilterDescriptor Clone() 
		{
			GridRecordFilterDescriptor clone = new GridRecordFilterDescriptor();
			CopyAllMembersTo(clone);
			return clone;
		}
	}
}
