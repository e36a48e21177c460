/*
 * Offers the item property names of the edited object as drop-down values for a summary column's
 * data member, always listing "(Record)" first. The edited instance must implement
 * IItemPropertiesSource. Otherwise, or when it reports no properties, only an empty string is
 * offered. The list is not exclusive, and typed strings are returned unchanged.
 */
using System;
using System.Collections;
using Syncfusion.Grouping;
using System.ComponentModel;
using Syncfusion.ComponentModel;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides the item property names of the edited instance as standard values for a summary column's data member.
	/// </summary>
	public class GridSummaryColumnDescriptorDataMemberConverter: TypeConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				PropertyDescriptorCollection pcoll = PropertyDescriptorCollection.Empty;
				IItemPropertiesSource propertiesSource = context.Instance as IItemPropertiesSource;
				if (propertiesSource != null)
				{
					pcoll = propertiesSource.GetItemProperties();
				}
				if (pcoll.Count > 0)
				{
					ArrayList values = new ArrayList();
					// (Record) goes ahead of the property names, so for item properties A and B
					// the list reads (Record), A, B.
					values.Add("(Record)");
					int max = pcoll.Count;

					for (int i = 0; i < max; i++)
					{
						PropertyDescriptor pd = pcoll[i];
						// Unlike the format converter, properties are fetched here with no
						// attribute filter, so this check is what drops non-browsable ones.
						if (pd.IsBrowsable)
							values.Add(pd.Name);
					}
					return new StandardValuesCollection(values);
				}
			}
			return new StandardValuesCollection(new String[] {""});
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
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
