/*
 * What kind of data source DataSourceSerializer serialized, so it can be read back the same way.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Common
{
	/// <summary>
	/// Specifies the kind of a serialized data source.
	/// </summary>
	public enum DataSourceType
	{
		/// <summary>A DataSet, written as XML.</summary>
		DataSet,
		/// <summary>A DataTable, written as XML.</summary>
		DataTable,
		/// <summary>Any other serializable object, written with the binary formatter.</summary>
		Other
	}
}
