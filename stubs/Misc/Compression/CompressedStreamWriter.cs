// Stand-in for the outside compression library's CompressedStreamWriter (Syncfusion.Compression):
// 001's Common/Utils.cs packs serialized data with it before Base64-encoding it for view state or
// session. The work is handed on to System.IO.Compression.DeflateStream.
using System;
using System.IO;
using System.IO.Compression;

namespace Syncfusion.Compression
{
	/// <summary>
	/// Writes deflate-compressed data to an output stream.
	/// </summary>
	public class CompressedStreamWriter
	{
		private readonly Stream outputStream;
		private readonly bool closeStream;
		private DeflateStream deflate;

		/// <param name="outputStream">Receives the compressed bytes.</param>
		/// <param name="noWrap">True for raw deflate data with no zlib header or checksum; the
		/// stand-in always writes raw deflate data, which <see cref="CompressedStreamReader"/> reads.</param>
		/// <param name="level">Compression level.</param>
		/// <param name="closeStream">Whether closing the writer also closes <paramref name="outputStream"/>.</param>
		public CompressedStreamWriter(Stream outputStream, bool noWrap, CompressionLevel level, bool closeStream)
		{
			if (outputStream == null)
				throw new ArgumentNullException("outputStream");
			if (!noWrap)
				throw new NotSupportedException("Only raw deflate data (noWrap = true) is written.");
			this.outputStream = outputStream;
			this.closeStream = closeStream;
			this.deflate = new DeflateStream(outputStream, ToSystemLevel(level), !closeStream);
		}

		/// <summary>
		/// Compresses <paramref name="count"/> bytes of <paramref name="data"/> from
		/// <paramref name="offset"/>. With <paramref name="close"/> the compressed data is finished
		/// and flushed to the output stream, and the writer takes no more data.
		/// </summary>
		public void Write(byte[] data, int offset, int count, bool close)
		{
			if (deflate == null)
				throw new ObjectDisposedException("CompressedStreamWriter");
			deflate.Write(data, offset, count);
			if (close)
				Close();
		}

		/// <summary>
		/// Finishes the compressed data; the output stream stays open unless the writer was told
		/// to close it.
		/// </summary>
		public void Close()
		{
			if (deflate == null)
				return;
			deflate.Dispose();
			deflate = null;
			if (!closeStream)
				outputStream.Flush();
		}

		private static System.IO.Compression.CompressionLevel ToSystemLevel(CompressionLevel level)
		{
			switch (level)
			{
				case CompressionLevel.BestCompression:
					return System.IO.Compression.CompressionLevel.Optimal;
				default:
					throw new ArgumentOutOfRangeException("level");
			}
		}
	}
}
