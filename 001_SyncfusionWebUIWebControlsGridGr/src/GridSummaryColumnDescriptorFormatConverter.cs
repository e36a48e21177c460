/*
 * Fills a property editor's drop-down with format placeholders for a summary column. It asks the
 * column's SummaryDescriptor to create a summary without an element, reads that summary's
 * browsable properties, and offers each property name wrapped in braces. The list is not exclusive
 * and any string converts to itself, so formats the user types are kept as entered.
 */
using System;
using System.Collections;
using Syncfusion.Grouping;
using System.Reflection;
using System.ComponentModel;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides the format placeholders of a summary column's summary as standard values.
	/// </summary>
	public class GridSummaryColumnDescriptorFormatConverter: TypeConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				PropertyDescriptorCollection pcoll = PropertyDescriptorCollection.Empty;
				GridSummaryColumnDescriptor cd = context.Instance as GridSummaryColumnDescriptor;
				if (cd != null)
				{
					SummaryDescriptor sd =  cd.SummaryDescriptor;
					if (sd != null)
					{
						// The null element is passed only to obtain an instance whose properties
						// can be listed. A property named P becomes the choice {P}.
						Syncfusion.Collections.BinaryTree.ITreeTableSummary summary = sd.CreateSummary((Element)null);
						pcoll = TypeDescriptor.GetProperties(summary,
							new Attribute[] {new BrowsableAttribute(true)});
					}
				}

				if (pcoll.Count > 0)
				{
					ArrayList values = new ArrayList();
					int max = pcoll.Count;

					for (int i = 0; i < max; i++)
					{
						PropertyDescriptor pd = pcoll[i];
						if (pd.IsBrowsable)
							values.Add("{" + pd.Name + "}");
					}
					return new StandardValuesCollection(values);
				}
			}
			// Reached when there is no context, the instance is not a GridSummaryColumnDescriptor,
			// it has no SummaryDescriptor, or the summary has no browsable properties. The list
			// then holds one empty string.
			return new StandardValuesCollection(new String[] {""});
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning false lets the user type a value that is not in the list.
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom (context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				return (string) value;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
