/*
 * Lets design-time code serialization rebuild a GridSummaryColumnDescriptor. CanConvertTo reports
 * InstanceDescriptor support, and ConvertTo chooses which constructor the generated code calls.
 * When appearance, style or display column settings must be saved, it points to the parameterless
 * constructor and leaves the rest to property assignments. Otherwise it captures the whole column
 * in one four-argument constructor call. GetProperties fixes the order in which properties are
 * listed, and every other conversion falls back to DescriptorBaseConverter.
 */
using System;
using System.ComponentModel;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents a type converter used with the <see cref="GridSummaryColumnDescriptor"/> type.
    /// </summary>
    /// <remarks>
    /// By leveraging a type converter, the <see cref="GridSummaryColumnDescriptor"/> instances can be stored off and re-instantiated at design-time and run-time in case the application is recompiled.
    /// </remarks>
    public class GridSummaryColumnDescriptorTypeConverter : Syncfusion.Grouping.DescriptorBaseConverter
	{
        /// <summary>
        /// Overrides the <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/> member method and returns <b>true</b> if the specified destination type is of type <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>; otherwise, the call is deferred to the base class.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is being invoked. This parameter or properties of this parameter may be null.</param>
        /// <param name="destinationType">The <see cref="Type"/> to which to convert the value object.</param>
        /// <returns>Returns <b>true</b> if the specified destination type can be converted back to an <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>; otherwise, the result of the base class.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reporting InstanceDescriptor support is what lets a code serializer ask ConvertTo
            // for a constructor call. Every other destination type is answered by the base class.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return (true);
            }
            return (base.CanConvertTo(context, destinationType));
        }

        /// <summary>
        /// Overrides the <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, System.Globalization.CultureInfo, Object, Type)"/> member method and converts the given value object to the specified destination type. if the specified destination type is of type <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>, converts the specified value to an instance descriptor of the specified type; otherwise, the call is deferred to the base class.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is being invoked. This parameter or properties of this parameter may be null.</param>
        /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The value object to convert. Currently, this is expected to be a <see cref="GridSummaryColumnDescriptor"/> object.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Both tests are needed before the cast. An InstanceDescriptor request for any other
            // value type goes to the base class instead of failing on the cast.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is GridSummaryColumnDescriptor)
            {
                GridSummaryColumnDescriptor descriptor = (GridSummaryColumnDescriptor)value;
                // The four-argument branch finds the constructor by exact parameter types (string,
                // SummaryType, string, string). It passes Name, SummaryType, DataMember and Format
                // in that order with isComplete true, meaning the call alone recreates the column.
                // Changing that constructor's signature or this argument order breaks the
                // generated code.
                Type destType = typeof(GridSummaryColumnDescriptor);

                // If appearance, style or display column need to be serialized, use the default ctor and set the properties.
                if (descriptor.ShouldSerializeAppearance() || descriptor.ShouldSerializeStyle() || descriptor.ShouldSerializeDisplayColumn())
                {
                    // No arguments and isComplete false tell the serializer that the constructor
                    // call alone does not describe the object, so it must also write out the
                    // property settings.
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(destType.GetConstructor(Type.EmptyTypes), null, false);
                }

                // If all we have is the SummaryDescriptor with type and format specification, use an extended constructor to initialize the new instance.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                    destType.GetConstructor(new Type[] { typeof(string), typeof(Syncfusion.Grouping.SummaryType), typeof(string), typeof(string) }), 
                    new object[] {descriptor.Name, descriptor.SummaryType, descriptor.DataMember, descriptor.Format},
                    true);
            }
            // Reached for any other destination type, or for a value that is not a
            // GridSummaryColumnDescriptor.
            return (base.ConvertTo(context, culture, value, destinationType));
        }

        /// <summary>
        /// Overrides the <see cref="TypeConverter.GetProperties(ITypeDescriptorContext, Object, Attribute[])"/> and implements the member method used to order the properties used in the property grid when serializing instances of this class to code.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is being invoked. This parameter or properties of this parameter may be null.</param>
        /// <param name="value">The <see cref="Object"/> to retrieve the <see cref="PropertyDescriptorCollection"/> for.</param>
        /// <param name="attributes">An array of <see cref="Attribute"/> objects that describe the properties.</param>
        /// <returns>A <see cref="PropertyDescriptorCollection"/> with the properties that are exposed for this data type.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Properties come from the value's runtime type, filtered by the caller's attributes,
            // so properties a subclass adds are included. GetType is called on value, so value
            // must not be null.
            PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties(value.GetType(), attributes);
            string[] sortFilter = new string[] {"Name", "SummaryType", "DataMember", "Format", "Style", "Column"};
            // Sort puts the listed names first in this order, followed by the remaining properties
            // in alphabetical order.
            return propDesc.Sort(sortFilter);
        }
	}
}
