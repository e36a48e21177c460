// Stand-in for the style library's StyleInfoBaseConverter (Syncfusion.Styles): shows a style as the
// list of the properties set on it ("Name = value" per line) and lets its properties expand.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Styles
{
	public class StyleInfoBaseConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is StyleInfoBase)
				return value.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
