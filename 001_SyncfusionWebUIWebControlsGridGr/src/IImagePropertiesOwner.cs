/*
 * The owner an Images collection asks for image locations: the folder of the image files and the
 * resolved URL of one image (GridGroupingControl answers with its embedded web resources).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Implemented by the control that owns an <see cref="Images"/> collection.
	/// </summary>
	public interface IImagePropertiesOwner : IPropertiesCollectionOwner
	{
		/// <summary>The root path of the image files.</summary>
		string ImageFilesPath { get; set; }

		/// <summary>Returns the URL under which the image file <paramref name="filename"/> is served.</summary>
		string GetResolvedImageFilesPath(string filename);
	}
}
