/*
 * The owner an Options object tells about changed options (GridGroupingControl).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Implemented by the control that owns an <see cref="Options"/> object.
	/// </summary>
	internal interface IOptionsOwner
	{
		/// <summary>Called after an option changed.</summary>
		void OnOptionsChanged();

		/// <summary>Tells the owner that its row list must be built again.</summary>
		void ResetRowListCreated();
	}
}
