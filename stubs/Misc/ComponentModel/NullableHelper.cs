// Stand-in for the outside component-model library's NullableHelper (Syncfusion.ComponentModel):
// converts a value to a property type that may be Nullable<T>. 001's GridRecordWithValueCache
// uses it to store changed field values in the field's own type.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Type conversion that understands Nullable&lt;T&gt; target types.
	/// </summary>
	public static class NullableHelper
	{
		/// <summary>
		/// Converts <paramref name="value"/> to <paramref name="conversionType"/>. For Nullable&lt;T&gt;
		/// the value is converted to T; null, DBNull and an empty string become null there.
		/// Enums are converted from their name or number; other types go through
		/// <see cref="Convert.ChangeType(object, Type, IFormatProvider)"/> with the current culture,
		/// or the target type's <see cref="TypeConverter"/> when the value is not IConvertible.
		/// </summary>
		public static object ChangeType(object value, Type conversionType)
		{
			if (conversionType == null)
				throw new ArgumentNullException("conversionType");

			Type underlying = Nullable.GetUnderlyingType(conversionType);
			if (underlying != null)
			{
				if (value == null || value is DBNull || (value is string && ((string)value).Length == 0))
					return null;
				conversionType = underlying;
			}

			if (value == null || value is DBNull || conversionType.IsInstanceOfType(value))
				return value;

			if (conversionType.IsEnum)
			{
				if (value is string)
					return Enum.Parse(conversionType, (string)value, true);
				return Enum.ToObject(conversionType, value);
			}

			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(conversionType))
				return Convert.ChangeType(value, conversionType, CultureInfo.CurrentCulture);

			TypeConverter converter = TypeDescriptor.GetConverter(conversionType);
			if (converter.CanConvertFrom(value.GetType()))
				return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);

			return Convert.ChangeType(value, conversionType, CultureInfo.CurrentCulture);
		}
	}
}
