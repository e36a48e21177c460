// Stand-in for the outside compression library's CompressionLevel (Syncfusion.Compression): the level
// 001's Common/Utils.cs asks CompressedStreamWriter for when it packs view-state data.
namespace Syncfusion.Compression
{
	/// <summary>
	/// How hard <see cref="CompressedStreamWriter"/> compresses.
	/// </summary>
	public enum CompressionLevel
	{
		/// <summary>Smallest output; handed on as System.IO.Compression.CompressionLevel.Optimal.</summary>
		BestCompression
	}
}
