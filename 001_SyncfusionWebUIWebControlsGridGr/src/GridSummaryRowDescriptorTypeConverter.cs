using System;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.ComponentModel;

using System.Globalization;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Converts the <see cref="GridSummaryRowDescriptor"/> instance from one type to the other.
    /// </summary>
    public class GridSummaryRowDescriptorTypeConverter : DescriptorBaseConverter
    {
        /// <summary>
        /// Retrieves a value indicating whether this converter can convert an object to the given destination type using the context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be a null reference (Nothing in Visual Basic).</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
        {
            if ( destinationType == typeof(  InstanceDescriptor ) )
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the <see cref="GridSummaryRowDescriptor"/> instance from one type to the other.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be a null reference (Nothing in Visual Basic).</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> of <see cref="GridSummaryRowDescriptor"/> type to convert.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert value to.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
        {
            if ( destinationType == typeof(  InstanceDescriptor ) && value is GridSummaryRowDescriptor )
            {
                GridSummaryRowDescriptor descriptor = (GridSummaryRowDescriptor)value;

                Type type = typeof( GridSummaryRowDescriptor );

                // Appearance
                if (descriptor.ShouldSerializeAppearance())
                    return new InstanceDescriptor(type.GetConstructor(new Type[0]), null, false);

                // Copy Summary Columns
                GridSummaryColumnDescriptor[] summaryColumns = new GridSummaryColumnDescriptor[descriptor.SummaryColumns.Count];
                descriptor.SummaryColumns.CopyTo(summaryColumns, 0);

                // Title
                if( descriptor.ShouldSerializeTitle() )
                {
                    ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(GridSummaryColumnDescriptor[]) });
                    object[] args = new object[] { descriptor.Name, descriptor.Title, summaryColumns };
                    return new InstanceDescriptor(ci, args, true);
                }

                // Normal
                else
                {
                    ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(string), typeof(GridSummaryColumnDescriptor[]) });
                    object[] args = new object[] { descriptor.Name, summaryColumns };
                    return new InstanceDescriptor(ci, args, true);
                }
            }

            return base.ConvertTo (context, culture, value, destinationType);
        }

        /// <summary>
        /// Returns the properties of GridSummaryRowDescriptor to be shown at design-time.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be a null reference (Nothing in Visual Basic).</param>
        /// <param name="value">The <see cref="Object"/> of "<see cref="GridSummaryRowDescriptor"/>" type.</param>
        /// <param name="attributes">An array of "<see cref="Attribute"/>" objects that describe the properties.</param>
        /// <returns>A "<see cref="PropertyDescriptorCollection"/>" object containing the collection of properties.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes) 
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value.GetType(), attributes);
            string[] order = { "Name", "Visible", "Title", "TitleColumnCount", "SummaryColumns" };

            return properties.Sort(order);
        }
    }
}
