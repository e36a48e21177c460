/*
 * Holds the resource path prefixes and file names that FilterBox combines into web resource URLs.
 * It also holds the list of filter comparer names and a helper that maps each comparer name to the
 * operator symbol shown for it.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class FilterBoxConstants
    {
        /// <summary>
        /// Nine comparer names, starting with "NoFilter". GetRepString maps most of these names to
        /// a symbol.
        /// </summary>
        internal static string[] ComparerList = new string[] { "NoFilter", "Equals", "NotEquals", "LessThan", "LessThanOrEqualTo", "GreaterThan", "GreaterThanOrEqualTo", "Like", "Match" };
        internal const string ClientItemOnSelect = "window.sfEGridfilterTextCellFnCall(this)";
        internal const string CSSResourceLocation = "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.CSS.";
        internal const string DateTimeImage = "calendar.png";
        internal const string FilterBoxScript = "FilterBoxScript.js";
        internal const string FilterImage = "filter.png";
        internal const string ImagesResourceLocation = "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images.";
        internal const string ScriptResourceLocation = "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Scripts.";
        internal const string ScriptsName = "Syncfusion.Web.UI.WebControls.Grid.ClientScripts.";

        /// <summary>
        /// Maps "Equals" to "=", "NotEquals" to "!=", the four ordering comparers to "&lt;",
        /// "&lt;=", "&gt;" and "&gt;=", and "Like" to "*". "Match", null and any unrecognised name,
        /// "NoFilter" included, return an empty string. The comparison is exact and case-sensitive,
        /// so "equals" also yields an empty string.
        /// </summary>
        internal static string GetRepString(string filterType)
        {
            if (filterType != null)
            {
                if (!(filterType == "Equals"))
                {
                    if (filterType == "NotEquals")
                    {
                        return "!=";
                    }
                    if (filterType == "LessThan")
                    {
                        return "<";
                    }
                    if (filterType == "LessThanOrEqualTo")
                    {
                        return "<=";
                    }
                    if (filterType == "GreaterThan")
                    {
                        return ">";
                    }
                    if (filterType == "GreaterThanOrEqualTo")
                    {
                        return ">=";
                    }
                    if (filterType == "Like")
                    {
                        return "*";
                    }
                    if (filterType == "Match")
                    {
                        return "";
                    }
                    return "";
                }
                return "=";
            }
            return "";
        }
    }
}
