/*
 * Lets a property grid show only the appearance settings named in an object's PropertyFilter, in
 * that list's order. Otherwise every property is shown.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region Using directives

	using System;	

	using System.ComponentModel;

	using System.Drawing.Design;

	using System.Collections;

	#endregion

	#region GridTableCellAppearanceTypeConverter

	// Class that is used to filter the displayed properties. It has the following capabilities:
	//  1. Filter unwanted properties.
	//  2. Change the order of the properties.
	public class GridTableCellAppearanceTypeConverter: ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// The full set is looked up by runtime type, so derived appearance classes keep their
			// extra properties.
			PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(value.GetType(), attributes);

			GridTableCellAppearance appearance = value as GridTableCellAppearance;

			// Values of other types, or a null filter, get the unfiltered set.
			if (appearance!=null && appearance.PropertyFilter!=null) 
			{
				ArrayList propertyDescriptorList = new ArrayList();

				foreach (string propertyName in appearance.PropertyFilter) 
				{
					// Order follows the filter, so ["Font", "BackColor"] shows Font first. A name
					// listed twice is added twice.
					propertyDescriptorList.Add(propertyCollection[propertyName]);
				}

				return new PropertyDescriptorCollection((PropertyDescriptor[])propertyDescriptorList.ToArray(typeof(PropertyDescriptor)));
			}

			return propertyCollection;
		}

		/// <summary>
		/// Returning true lets the designer expand the object and call GetProperties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}
	}


	#endregion
}
