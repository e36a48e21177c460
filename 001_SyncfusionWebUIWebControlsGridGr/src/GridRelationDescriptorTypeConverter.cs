/*
 * Lets the designer write GridRelationDescriptor values as code by describing them as a call to
 * the public parameterless constructor. Other destination types are left to
 * RelationDescriptorTypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class GridRelationDescriptorTypeConverter : RelationDescriptorTypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A non-GridRelationDescriptor value throws InvalidCastException here. The descriptor
            // has no arguments and isComplete is false, so the serializer creates the object with
            // the default constructor and then writes its properties as separate statements.
            if (value != null && destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                GridRelationDescriptor rd = (GridRelationDescriptor)value;
                Type type = typeof(GridRelationDescriptor);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(type.GetConstructor(new Type[]{}), null, false);
            }
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
