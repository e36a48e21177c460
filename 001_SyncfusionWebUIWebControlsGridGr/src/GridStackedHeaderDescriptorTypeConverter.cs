/*
 * Turns a stacked-header descriptor into a constructor call when the designer generates page code.
 * ConvertTo picks one of five constructors, depending on whether the appearance, the header text
 * and the visible-column list need saving. GetProperties fixes the order in which the property
 * grid lists the descriptor's properties.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using Syncfusion.Grouping;

    /// <summary>
    /// Converts the GridStackedHeaderDescriptor to serialize
    /// </summary>
    public class GridStackedHeaderDescriptorTypeConverter : DescriptorBaseConverter
    {
        /// <summary>
        /// Overriden method
        /// Returns if the object can be converted into a specified type
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reporting InstanceDescriptor as a target is what leads the code serializer to call
            // ConvertTo below; other targets go to the base converter.
            if (destinationType == typeof(InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the GridStackedHeaderDescriptor instance into an InstanceDescriptor, based on its properties
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(InstanceDescriptor)) &&
                value is GridStackedHeaderDescriptor)
            {
                GridStackedHeaderDescriptor header = (GridStackedHeaderDescriptor)value;
                Type type = typeof(GridStackedHeaderDescriptor);

                // A non-default appearance leads to a parameterless constructor with isComplete
                // false. This makes the serializer write the values that need saving as separate
                // assignments after the new call.
                bool bUseDefaults = !header.ShouldSerializeAppearance();

                // If the appearance has to be serialized, the remaining properties are serialized separately
                if (!bUseDefaults)
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[0]), new object[0], false);

                GridStackedHeaderVisibleColumnDescriptor[] visibleColumns;
                // With no visible columns the array argument is left out. For example, a header
                // named "H1" with default header text becomes new
                // GridStackedHeaderDescriptor("H1").
                if (header.VisibleColumns.Count == 0)
                {
                    if (header.ShouldSerializeHeaderText())
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string), typeof(string) }), new object[] { header.Name, header.HeaderText }, true);
                    // Special case - Since HeaderText uses its members name for its default value, we could not use just HeaderText as the only constructor property
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string) }), new object[] { header.Name }, true);
                }
                // The collection is copied into an array because these constructors take a
                // GridStackedHeaderVisibleColumnDescriptor array rather than the collection.
                visibleColumns = new GridStackedHeaderVisibleColumnDescriptor[header.VisibleColumns.Count];
                header.VisibleColumns.CopyTo(visibleColumns, 0);

                // Name "H1", HeaderText "Sales" and two visible columns give the three-argument
                // call. With default header text, the (name, columns) form is used instead.
                // isComplete true means no further property assignments are written.
                if (header.ShouldSerializeHeaderText())
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(GridStackedHeaderVisibleColumnDescriptor[]) }), new object[] { header.Name, header.HeaderText, visibleColumns }, true);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string), typeof(GridStackedHeaderVisibleColumnDescriptor[]) }), new object[] { header.Name, visibleColumns }, true);
            }
            // Values that are not stacked headers, and targets other than InstanceDescriptor, are
            // left to DescriptorBaseConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returns the properties of the GridStackedHeaderDescriptor
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Reads the properties of the value's runtime type, so a subclass's extra properties
            // are included, filtered by the given attributes.
            PropertyDescriptorCollection propsAll = TypeDescriptor.GetProperties(value.GetType(), attributes);
            // Sorting with a name list puts Name, HeaderText, VisibleColumns and Appearance first
            // in that order, and the remaining properties follow alphabetically.
            return propsAll.Sort(new string[] { "Name", "HeaderText", "VisibleColumns", "Appearance" });
        }
    }
}
