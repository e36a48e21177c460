/*
 * The owner a PropertiesCollection (Images, ButtonTooltips) tells about changes to its properties.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Implemented by the control that owns a <see cref="PropertiesCollection"/>.
	/// </summary>
	public interface IPropertiesCollectionOwner
	{
		/// <summary>Called after a property of an owned collection changed.</summary>
		void OnPropertiesCollectionChanged();
	}
}
