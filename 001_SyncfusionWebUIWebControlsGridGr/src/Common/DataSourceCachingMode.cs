/*
 * Where the grid keeps a copy of its data source between requests.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Common
{
	/// <summary>
	/// Specifies where the grid caches its data source between requests.
	/// </summary>
	public enum DataSourceCachingMode
	{
		/// <summary>The data source is not cached; the page binds it on every request.</summary>
		None,
		/// <summary>The data source is serialized into view state.</summary>
		ViewState,
		/// <summary>The data source is kept in the session.</summary>
		Session
	}
}
