namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	using System;
	using System.Globalization;
    using System.ComponentModel;

	using Syncfusion.Styles;

    /// <summary>
	/// Grid TableOptions StyleInfo converter
	/// </summary>
	public class GridTableOptionsStyleInfoConverter : StyleInfoBaseConverter
	{
        #region ConvertTo
        /// <summary>
		/// Converts the Stylesheet to code compatible with the Web
		/// </summary>
		/// <param name="context">Context of Text</param>
		/// <param name="culture">Culture of Text</param>
		/// <param name="value">The StyleSheet as an object</param>
		/// <param name="destinationType">The datatype of the source(StyleSheet)</param>
		/// <returns>Returns a string compatible with the web</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Trim the Return (\r) and New Line (\n) characters from the string
			return value.ToString().TrimEnd(new Char[]{'\r','\n'});
		}
        #endregion ConvertTo
	}
}
