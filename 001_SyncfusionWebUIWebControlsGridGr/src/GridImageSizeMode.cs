/*
 * How an image cell shows its image (MemoryImageControl).
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies how an image is placed in its cell.
	/// </summary>
	public enum GridImageSizeMode
	{
		/// <summary>The image keeps its own size.</summary>
		Normal,
		/// <summary>The image is stretched over the whole cell.</summary>
		StretchImage,
		/// <summary>The image keeps the given size and is centred in the cell.</summary>
		CenterImage
	}
}
