/*
 * Flate (zlib) writer: compresses the bytes written to it into a target stream. With the zlib
 * format on it writes the two-byte zlib header, hands the data to the framework's DeflateStream
 * and ends with the big-endian Adler-32 checksum of the uncompressed data, which is what a PDF
 * FlateDecode filter reads. Finishing (Finish() or a write with finish set) flushes the compressor,
 * writes the checksum once and closes the target only when asked to at construction.
 */
using System;
using System.IO;
using System.IO.Compression;

internal sealed class DeflateWriter
{
	private readonly Stream output;
	private readonly bool zlibFormat;
	private readonly bool closeOutput;
	private readonly DeflateCompressionLevel level;
	private DeflateStream deflate;
	private uint adlerA = 1;
	private uint adlerB;
	private bool finished;
	private bool hasInput;

	internal DeflateWriter(Stream output, bool zlibFormat, DeflateCompressionLevel level, bool closeOutput)
	{
		this.output = output ?? throw new ArgumentNullException(nameof(output));
		this.zlibFormat = zlibFormat;
		this.level = level;
		this.closeOutput = closeOutput;
	}

	/// <summary>
	/// Compresses count bytes from offset; finish ends the compressed data after them.
	/// </summary>
	internal void Write(byte[] buffer, int offset, int count, bool finish)
	{
		if (finished)
		{
			throw new InvalidOperationException();
		}
		Start();
		deflate.Write(buffer, offset, count);
		hasInput |= count > 0;
		// Adler-32 over the uncompressed bytes, reduced often enough that the sums never overflow.
		int end = offset + count;
		while (offset < end)
		{
			int n = Math.Min(end - offset, 5552);
			for (int i = 0; i < n; i++)
			{
				adlerA += buffer[offset++];
				adlerB += adlerA;
			}
			adlerA %= 65521;
			adlerB %= 65521;
		}
		if (finish)
		{
			Finish();
		}
	}

	/// <summary>
	/// Ends the compressed data: flushes the compressor and writes the checksum. Later calls do
	/// nothing.
	/// </summary>
	internal void Finish()
	{
		if (finished)
		{
			return;
		}
		Start();
		finished = true;
		deflate.Dispose();
		if (!hasInput)
		{
			// DeflateStream writes nothing for no input; one empty final fixed block stands for it.
			output.Write(new byte[] { 0x03, 0x00 }, 0, 2);
		}
		if (zlibFormat)
		{
			uint adler = (adlerB << 16) | adlerA;
			output.Write(new byte[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
		}
		output.Flush();
		if (closeOutput)
		{
			output.Dispose();
		}
	}

	private void Start()
	{
		if (deflate != null)
		{
			return;
		}
		System.IO.Compression.CompressionLevel frameworkLevel = level == DeflateCompressionLevel.None ? System.IO.Compression.CompressionLevel.NoCompression
			: level == DeflateCompressionLevel.Best || level == DeflateCompressionLevel.Default ? System.IO.Compression.CompressionLevel.Optimal
			: System.IO.Compression.CompressionLevel.Fastest;
		if (zlibFormat)
		{
			// CMF 0x78 (deflate, 32 KB window); FLG carries the level hint and makes CMF*256+FLG a
			// multiple of 31.
			byte flags = level == DeflateCompressionLevel.None ? (byte)0x01 : level == DeflateCompressionLevel.Fast ? (byte)0x5E : level == DeflateCompressionLevel.Best ? (byte)0xDA : (byte)0x9C;
			output.WriteByte(0x78);
			output.WriteByte(flags);
		}
		deflate = new DeflateStream(output, frameworkLevel, true);
	}
}
