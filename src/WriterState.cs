/*
 * Byte position and object offsets of a PDF file being written, and the writing of its parts: the
 * header, numbered objects, stream objects (Flate-compressed by the compression level), the
 * cross-reference table and the trailer. Object numbers are handed out from 1 in order. With the
 * standard security handler set up, every string and stream is encrypted with its object's key
 * and the trailer names the /Encrypt dictionary and the file /ID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal sealed class WriterState
{
	private readonly List<long> offsets = new List<long>();

	private long position;

	private byte[] fileKey;

	private byte[] fileId;

	private int revision;

	private bool aes;

	private int encryptObject;

	/// <summary>
	/// Whether the metadata stream stays unencrypted: set for revision 4 and later when the
	/// settings do not encrypt metadata (earlier revisions encrypt every stream).
	/// </summary>
	internal bool PlainMetadata;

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
		WriteStreamObject(output, number, entries, data, level, true);
	}

	/// <summary>
	/// Writes a stream object, encrypted (when the document is) only if <paramref name="encrypt"/>.
	/// </summary>
	internal void WriteStreamObject(Stream output, int number, string entries, byte[] data, PdfCompressionCode level, bool encrypt)
	{
		if (level != PdfCompressionCode.NoCompression)
		{
			data = Deflate(data, level);
			entries = (entries + " /Filter /FlateDecode").TrimStart();
		}
		if (encrypt)
		{
			data = Encrypt(number, data);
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
		if (fileKey != null)
		{
			string id = Hex(fileId);
			trailer += " /Encrypt " + encryptObject + " 0 R /ID [" + id + " " + id + "]";
		}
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
			WriteStreamObject(output, number, "/Type /XRef /Size " + (offsets.Count + 1) + " /W [1 4 2]" + trailer, rows, level, false);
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
		new DeflateWriter(ms, true, level == PdfCompressionCode.Best ? DeflateCompressionLevel.Best : DeflateCompressionLevel.Fast, false).Write(data, 0, data.Length, true);
		return ms.ToArray();
	}

	/// <summary>
	/// A number as PDF writes it: invariant culture, at most four decimals, no exponent.
	/// </summary>
	internal static string Number(float value)
	{
		return Math.Round((decimal)value, 4).ToString("0.####", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Sets up the standard security handler from the settings and writes its /Encrypt dictionary
	/// as an object of its own: a 40-bit key is RC4 of revision 2; a 128-bit key RC4 of revision 3,
	/// or AES (AESV2) of revision 4 when the algorithm is not RC4; a 256-bit key AES (AESV3) of
	/// revision 5, or 6 for Key256BitRevision6. There is no AES-GCM, so it is written as AES. The
	/// file identifier is random; an empty owner password takes the user password. Nothing is
	/// encrypted when neither password is set.
	/// </summary>
	internal void WriteEncryption(Stream output, DocumentSecuritySettings security)
	{
		if (security == null || (string.IsNullOrEmpty(security.GetUserPassword()) && string.IsNullOrEmpty(security.GetOwnerPassword())))
		{
			return;
		}
		EncryptionKeyLength size = security.GetKeySize();
		bool wide = size == EncryptionKeyLength.Key256Bit || size == EncryptionKeyLength.Key256BitRevision6;
		aes = wide || (size != EncryptionKeyLength.Key40Bit && security.GetAlgorithm() != FillStyle.RC4);
		revision = size == EncryptionKeyLength.Key256BitRevision6 ? 6 : wide ? 5 : aes ? 4 : size == EncryptionKeyLength.Key40Bit ? 2 : 3;
		int keyBytes = wide ? 32 : revision == 2 ? 5 : 16;
		string user = security.GetUserPassword() ?? string.Empty;
		string owner = string.IsNullOrEmpty(security.GetOwnerPassword()) ? user : security.GetOwnerPassword();
		bool metadata = security.GetEncryptMetadata();
		int p = StandardSecurity.Permissions(security.GetCanPrint(), security.GetCanEditContent(), security.GetCanCopyContent(), security.GetCanEditAnnotations(),
			security.GetCanFillFormFields(), security.GetCanAccessibilityCopyContent(), security.GetCanAssembleDocument(), security.GetCanPrint());
		fileId = Random(16);
		string entries;
		if (wide)
		{
			byte[] u, ue, o, oe;
			fileKey = Random(32);
			StandardSecurity.UserValues(StandardSecurity.Utf8Password(user), fileKey, Random(8), Random(8), revision, out u, out ue);
			StandardSecurity.OwnerValues(StandardSecurity.Utf8Password(owner), fileKey, Random(8), Random(8), u, revision, out o, out oe);
			entries = " /V 5 /Length 256 /CF << /StdCF << /CFM /AESV3 /AuthEvent /DocOpen /Length 32 >> >> /StmF /StdCF /StrF /StdCF /O " + Hex(o) + " /U " + Hex(u)
				+ " /OE " + Hex(oe) + " /UE " + Hex(ue) + " /Perms " + Hex(StandardSecurity.Perms(p, metadata, fileKey, Random(4)));
		}
		else
		{
			byte[] o = StandardSecurity.OwnerValue(owner, user, revision, keyBytes, StandardSecurity.Padding);
			fileKey = StandardSecurity.FileKey(StandardSecurity.PadPassword(user, StandardSecurity.Padding), o, p, fileId, revision, keyBytes, metadata);
			entries = (revision == 2 ? " /V 1 /Length 40" : revision == 3 ? " /V 2 /Length 128" : " /V 4 /Length 128 /CF << /StdCF << /CFM /AESV2 /AuthEvent /DocOpen /Length 16 >> >> /StmF /StdCF /StrF /StdCF")
				+ " /O " + Hex(o) + " /U " + Hex(StandardSecurity.UserValue(fileKey, fileId, revision, StandardSecurity.Padding));
		}
		PlainMetadata = revision >= 4 && !metadata;
		encryptObject = ReserveObject();
		WriteObject(output, encryptObject, "<< /Filter /Standard" + entries + " /R " + revision + " /P " + p
			+ (PlainMetadata ? " /EncryptMetadata false" : "") + " >>");
	}

	/// <summary>
	/// The data of a string or stream of object <paramref name="number"/> encrypted with its object
	/// key; the data as they are when the document is not encrypted.
	/// </summary>
	private byte[] Encrypt(int number, byte[] data)
	{
		return fileKey == null ? data : StandardSecurity.Encrypt(StandardSecurity.ObjectKey(fileKey, number, 0, aes, revision), data, aes);
	}

	/// <summary>
	/// A copy of a parsed value (dictionaries, arrays, byte-string strings) whose strings are
	/// encrypted for object <paramref name="number"/>; the value itself when the document is not
	/// encrypted.
	/// </summary>
	internal object EncryptStrings(int number, object value)
	{
		if (fileKey == null)
		{
			return value;
		}
		if (value is byte[])
		{
			return Encrypt(number, (byte[])value);
		}
		List<object> array = value as List<object>;
		if (array != null)
		{
			return array.ConvertAll(item => EncryptStrings(number, item));
		}
		Dictionary<string, object> dictionary = value as Dictionary<string, object>;
		if (dictionary != null)
		{
			Dictionary<string, object> copy = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> entry in dictionary)
			{
				copy[entry.Key] = EncryptStrings(number, entry.Value);
			}
			return copy;
		}
		return value;
	}

	/// <summary>
	/// A text string of object <paramref name="number"/>: ASCII text as a literal in parentheses with
	/// \, ( and ) escaped, other text as UTF-16BE with a byte-order mark in hex; encrypted (in hex)
	/// when the document is.
	/// </summary>
	internal string String(int number, string text)
	{
		bool ascii = true;
		foreach (char c in text)
		{
			ascii &= c >= 32 && c <= 126;
		}
		if (ascii && fileKey == null)
		{
			return "(" + text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
		}
		byte[] data = ascii ? Encoding.ASCII.GetBytes(text) : StandardSecurity.Concat(new byte[] { 0xFE, 0xFF }, Encoding.BigEndianUnicode.GetBytes(text), new byte[0]);
		return Hex(Encrypt(number, data));
	}

	/// <summary>
	/// A name object: characters outside the printable ASCII range and delimiters as #XX.
	/// </summary>
	internal static string Name(string name)
	{
		StringBuilder sb = new StringBuilder("/");
		foreach (byte b in Encoding.UTF8.GetBytes(name))
		{
			sb.Append(b > 32 && b < 127 && "#()<>[]{}/%".IndexOf((char)b) < 0 ? ((char)b).ToString() : "#" + b.ToString("X2", CultureInfo.InvariantCulture));
		}
		return sb.ToString();
	}

	private static string Hex(byte[] data)
	{
		return "<" + BitConverter.ToString(data).Replace("-", "") + ">";
	}

	private static byte[] Random(int count)
	{
		byte[] data = new byte[count];
		using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
		{
			rng.GetBytes(data);
		}
		return data;
	}
}
