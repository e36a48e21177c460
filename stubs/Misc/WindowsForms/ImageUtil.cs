// Stand-in for the outside Windows Forms library's ImageUtil (Syncfusion.Windows.Forms): turns a cell
// value into an image. 001's GridGroupingControl renders an "Image" cell from the result (null means
// no image is shown).
using System;
using System.Drawing;
using System.IO;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Image conversions for cell values.
	/// </summary>
	public static class ImageUtil
	{
		// Images stored by Access/OLE (e.g. the Northwind sample's pictures) carry a 78-byte OLE
		// object header in front of the bitmap data.
		private const int OleHeaderLength = 78;

		/// <summary>
		/// Returns <paramref name="value"/> as an image: an Image as it is, an Icon as a bitmap,
		/// a byte array or stream read as image data (also with an OLE object header in front).
		/// Anything else, and data that is no image, gives null.
		/// </summary>
		public static Image ConvertToImage(object value)
		{
			if (value == null || value is DBNull)
				return null;
			if (value is Image)
				return (Image)value;
			if (value is Icon)
				return ((Icon)value).ToBitmap();
			if (value is Stream)
				return ReadImage((Stream)value);

			byte[] bytes = value as byte[];
			if (bytes == null || bytes.Length == 0)
				return null;
			Image image = ReadImage(bytes, 0);
			if (image == null && bytes.Length > OleHeaderLength)
				image = ReadImage(bytes, OleHeaderLength);
			return image;
		}

		private static Image ReadImage(byte[] bytes, int offset)
		{
			using (MemoryStream stream = new MemoryStream(bytes, offset, bytes.Length - offset))
				return ReadImage(stream);
		}

		private static Image ReadImage(Stream stream)
		{
			try
			{
				// The decoded image is copied so it does not depend on the stream staying open.
				using (Image decoded = Image.FromStream(stream))
					return new Bitmap(decoded);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
