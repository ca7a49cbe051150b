/*
 * Byte position and object offsets of a PDF file being written, and the writing of its parts: the
 * header, numbered objects, stream objects (Flate-compressed by the compression level), the
 * cross-reference table and the trailer. Object numbers are handed out from 1 in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal sealed class WriterState
{
	private readonly List<long> offsets = new List<long>();

	private long position;

	/// <summary>
	/// Hands out the next object number; its offset is set when the object is written.
	/// </summary>
	internal int ReserveObject()
	{
		offsets.Add(-1);
		return offsets.Count;
	}

	internal void Write(Stream output, string text)
	{
		byte[] data = Encoding.GetEncoding(28591).GetBytes(text);
		output.Write(data, 0, data.Length);
		position += data.Length;
	}

	internal void Write(Stream output, byte[] data)
	{
		output.Write(data, 0, data.Length);
		position += data.Length;
	}

	/// <summary>
	/// Writes the version line and a comment of four bytes above 127 that marks the file as binary.
	/// </summary>
	internal void WriteHeader(Stream output, FrameworkVersion version)
	{
		Write(output, "%PDF-" + version.ToString().Substring(7).Replace('_', '.') + "\n");
		Write(output, new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' });
	}

	/// <summary>
	/// Writes object <paramref name="number"/> holding the given dictionary or other value.
	/// </summary>
	internal void WriteObject(Stream output, int number, string value)
	{
		offsets[number - 1] = position;
		Write(output, number + " 0 obj\n" + value + "\nendobj\n");
	}

	/// <summary>
	/// Writes a stream object. The dictionary entries given (without brackets) get /Length added,
	/// and /Filter /FlateDecode when the level asks for compression.
	/// </summary>
	internal void WriteStreamObject(Stream output, int number, string entries, byte[] data, PdfCompressionCode level)
	{
		if (level != PdfCompressionCode.NoCompression)
		{
			data = Deflate(data, level);
			entries = (entries + " /Filter /FlateDecode").TrimStart();
		}
		offsets[number - 1] = position;
		Write(output, number + " 0 obj\n<< " + entries + (entries.Length == 0 ? "" : " ") + "/Length " + data.Length + " >>\nstream\n");
		Write(output, data);
		Write(output, "\nendstream\nendobj\n");
	}

	/// <summary>
	/// Writes the cross-reference section of all objects, as a table followed by a trailer or as a
	/// cross-reference stream (an object of its own whose dictionary is the trailer), naming the
	/// catalog and the information dictionary; then the offset of the section and the end marker.
	/// </summary>
	internal void WriteXrefAndTrailer(Stream output, int root, int info, XRefStorageKind kind, PdfCompressionCode level)
	{
		string trailer = " /Root " + root + " 0 R" + (info > 0 ? " /Info " + info + " 0 R" : "");
		long xref = position;
		if (kind == XRefStorageKind.CrossReferenceStream)
		{
			int number = ReserveObject();
			offsets[number - 1] = position;
			// One row per object: type (1 byte, 0 free, 1 in use), offset (4 bytes), generation (2 bytes).
			byte[] rows = new byte[(offsets.Count + 1) * 7];
			rows[5] = rows[6] = 0xFF;
			for (int i = 0; i < offsets.Count; i++)
			{
				long offset = offsets[i];
				rows[7 * i + 7] = 1;
				rows[7 * i + 8] = (byte)(offset >> 24);
				rows[7 * i + 9] = (byte)(offset >> 16);
				rows[7 * i + 10] = (byte)(offset >> 8);
				rows[7 * i + 11] = (byte)offset;
			}
			WriteStreamObject(output, number, "/Type /XRef /Size " + (offsets.Count + 1) + " /W [1 4 2]" + trailer, rows, level);
		}
		else
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f\r\n");
			foreach (long offset in offsets)
			{
				sb.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n\r\n");
			}
			sb.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(trailer).Append(" >>\n");
			Write(output, sb.ToString());
		}
		Write(output, "startxref\n" + xref + "\n%%EOF\n");
	}

	/// <summary>
	/// Compresses the data into a zlib stream, the form a /FlateDecode filter reads. Best uses the
	/// smallest output setting, Normal the fast one.
	/// </summary>
	internal static byte[] Deflate(byte[] data, PdfCompressionCode level)
	{
		MemoryStream ms = new MemoryStream();
		new DeflateWriter(ms, true, level == PdfCompressionCode.Best ? CompressionLevel2.Best : CompressionLevel2.Fast, false).xop(data, 0, data.Length, true);
		return ms.ToArray();
	}

	/// <summary>
	/// A number as PDF writes it: invariant culture, at most four decimals, no exponent.
	/// </summary>
	internal static string Number(float value)
	{
		return Math.Round((decimal)value, 4).ToString("0.####", CultureInfo.InvariantCulture);
	}
}
