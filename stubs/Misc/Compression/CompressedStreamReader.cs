// Stand-in for the outside compression library's CompressedStreamReader (Syncfusion.Compression):
// 001's Common/Utils.cs unpacks the data CompressedStreamWriter packed. The work is handed on to
// System.IO.Compression.DeflateStream.
using System;
using System.IO;
using System.IO.Compression;

namespace Syncfusion.Compression
{
	/// <summary>
	/// Reads deflate-compressed data from a stream.
	/// </summary>
	public class CompressedStreamReader
	{
		private readonly Stream inputStream;

		/// <param name="inputStream">Holds the compressed bytes, read from its current position.</param>
		/// <param name="noWrap">True for raw deflate data with no zlib header or checksum (as
		/// <see cref="CompressedStreamWriter"/> writes it).</param>
		public CompressedStreamReader(Stream inputStream, bool noWrap)
		{
			if (inputStream == null)
				throw new ArgumentNullException("inputStream");
			if (!noWrap)
				throw new NotSupportedException("Only raw deflate data (noWrap = true) is read.");
			this.inputStream = inputStream;
		}

		/// <summary>
		/// Decompresses everything left in the input stream and returns the bytes. The input
		/// stream stays open.
		/// </summary>
		public byte[] ReadToBuffer()
		{
			using (DeflateStream deflate = new DeflateStream(inputStream, CompressionMode.Decompress, true))
			using (MemoryStream result = new MemoryStream())
			{
				deflate.CopyTo(result);
				return result.ToArray();
			}
		}
	}
}
