/*
 * A relation of the grid's engine from a parent table to a child table (e.g. a DataSet relation).
 * Its child table descriptor is a GridTableDescriptor, since the grid's engine creates all
 * descriptors.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a relation between a parent and a child grid table.
	/// </summary>
	[TypeConverter(typeof(GridRelationDescriptorTypeConverter))]
	public class GridRelationDescriptor : RelationDescriptor
	{
		public GridRelationDescriptor()
		{
		}

		/// <summary>
		/// The descriptor of the child table.
		/// </summary>
		[XmlIgnore]
		public new GridTableDescriptor ChildTableDescriptor
		{
			get { return base.ChildTableDescriptor as GridTableDescriptor; }
			set { base.ChildTableDescriptor = value; }
		}
	}
}
