/*
 * Keeps a stream object's dictionary and its bytes in a memory buffer, with flags for whether the
 * stream is new, decoded, modified, loaded, signed or encrypted. The data-taking constructor
 * copies the bytes in and records their count in the dictionary. When certain entries are present
 * and decryption is flagged, it decrypts the bytes and recomputes three numeric entries from the
 * layout of the decrypted text.
 */
using System;
using System.IO;
using System.Text;

#region PdfStreamObject class
internal partial class PdfStreamObject : PropertyBag, IStreamSink
{
	#region fields
	private MemoryStream stream;

	private bool isDecoded;

	private bool needsDecryption;

	private bool isNew;

	private bool isModified;

	private bool isLoaded;

	private long streamOffset = -1;

	private PdfStreamObject sourceStream;

	internal bool isSigned;

	internal bool isEncrypted;

	private PdfReader reader;
	#endregion fields

	#region ctors

	internal PdfStreamObject()
	{
		stream = new MemoryStream(100);
		isNew = true;
	}

	internal PdfStreamObject(PropertyBag dictionary, byte[] data)
		: base(dictionary)
	{
		stream = new MemoryStream(data.Length);
		this.WriteData(data);
		isNew = false;
		// The entry under this key is always set to data.Length, e.g. 1024 for a 1,024-byte array,
		// before any check below runs.
		base[StringLookup.Get(-1029361921)] = new NumericValue(data.Length);
		if (ContainsKey(StringLookup.Get(-1029567410)))
		{
			if (ContainsKey(StringLookup.Get(-1029361954)) && needsDecryption)
			{
				string[] trailerParts;
				int i;
				byte[] decrypted;
				string[] sections;
				string zeroRun;
				int j;
				int zeroCharCount;
				string key = this.GetEncryptionKey(this);
				if (key != null && this.GetItem(StringLookup.Get(-1029567410)) as ItemWrapper != null)
				{
					decrypted = this.DecryptData(data, key);
					// The decrypted bytes are read as UTF-8 and cut at each occurrence of the
					// separator from StringLookup.Get(-1029567364); sections[0] is the text before
					// the first one.
					sections = Encoding.UTF8.GetString(decrypted, 0, decrypted.Length).Split(new string[] { StringLookup.Get(-1029567364) }, System.StringSplitOptions.None);
					zeroRun = string.Empty;
					for (j = 0; j < 32; j++)
					{
						zeroRun += StringLookup.Get(-1029434808);
					}
					// headerLength is the first section's character count plus 7, e.g. 17 for a
					// 10-character first section.
					int headerLength = sections[0].Length + 7;
					if (sections.Length > 1)
					{
						trailerParts = sections[1].Split(new string[] { zeroRun }, System.StringSplitOptions.None);
						zeroCharCount = 0;
						for (i = 1; i < trailerParts.Length; i++)
						{
							zeroCharCount += trailerParts[i].Length;
						}
						// Each cut on zeroRun counts as 32 characters, so trailer parts whose
						// later pieces hold 5 and 0 characters give 32 * 2 + 5 = 69.
						int trailerLength = 32 * (trailerParts.Length - 1) + zeroCharCount;
						base[StringLookup.Get(-1029651599)] = new NumericValue(headerLength);
						// The middle value is what remains, e.g. 500 decrypted bytes with header
						// 17 and trailer 69 leave 414.
						base[StringLookup.Get(-1029567384)] = new NumericValue(decrypted.Length - headerLength - trailerLength);
						base[StringLookup.Get(-1029567410)] = new NumericValue(trailerLength);
					}
				}
			}
		}
		// When the first entry is an indirect wrapper and the second is a list, the first is reset
		// to the full data length, replacing any value computed above.
		if (ContainsKey(StringLookup.Get(-1029651599)) && ContainsKey(StringLookup.Get(-1029361954)) && this.GetItem(StringLookup.Get(-1029651599)) as ItemWrapper != null && this.GetItem(StringLookup.Get(-1029361954)) as ValueList != null)
		{
			base[StringLookup.Get(-1029651599)] = new NumericValue(data.Length);
		}
	}

	#endregion ctors

	/// <summary>
	/// The stream's bytes as held (still encoded when the dictionary names a filter).
	/// </summary>
	internal byte[] GetRawBytes()
	{
		return stream.ToArray();
	}

	/// <summary>
	/// The decoded bytes: the held bytes run through the filters named under Filter, in order.
	/// FlateDecode (zlib) is decoded; another filter throws NotSupportedException.
	/// </summary>
	internal byte[] GetDecodedBytes()
	{
		byte[] data = GetRawBytes();
		NodeValue filter = this["Filter"];
		ItemWrapper reference = filter as ItemWrapper;
		if (!ReferenceEquals(reference, null))
		{
			filter = reference.GetValue();
		}
		ValueList filters = filter as ValueList;
		if (filter is NormalizedString)
		{
			filters = new ValueList();
			filters.Add(filter);
		}
		if (filters == null)
		{
			return data;
		}
		foreach (NodeValue item in filters)
		{
			data = DecryptData(data, (item as NormalizedString)?.GetName());
		}
		return data;
	}

	/// <summary>
	/// The name of the stream's single filter (the constructor decodes a font file with it to
	/// measure its parts), or null when it names none or several.
	/// </summary>
	private string GetEncryptionKey(PdfStreamObject source)
	{
		return (PdfReader.Resolve(source["Filter"]) as NormalizedString)?.GetName();
	}

	/// <summary>
	/// The data decoded with the named filter: FlateDecode (zlib) is decoded; another filter
	/// throws NotSupportedException.
	/// </summary>
	private byte[] DecryptData(byte[] data, string filter)
	{
		if (filter == "FlateDecode" || filter == "Fl")
		{
			return Inflate(data);
		}
		throw new NotSupportedException(filter);
	}

	/// <summary>
	/// Inflates zlib data: a two-byte header, then DEFLATE blocks (the Adler-32 trailer is not
	/// checked).
	/// </summary>
	private static byte[] Inflate(byte[] data)
	{
		if (data.Length < 2)
		{
			return new byte[0];
		}
		using (MemoryStream output = new MemoryStream(data.Length * 4))
		using (DecodingStream inflater = new DecodingStream(new MemoryStream(data, 2, data.Length - 2), CompressionDirection.Decompress, false))
		{
			inflater.CopyTo(output);
			return output.ToArray();
		}
	}

	/// <summary>
	/// Decodes the bytes in place: afterwards they are the decoded bytes, the dictionary names no
	/// filter, and the stream counts as decoded (to be encoded again when written).
	/// </summary>
	internal void Decode()
	{
		byte[] data = GetDecodedBytes();
		SetData(data);
		Remove("Filter");
		Remove("DecodeParms");
		isDecoded = true;
	}

	/// <summary>
	/// Replaces the bytes.
	/// </summary>
	internal void SetData(byte[] data)
	{
		stream = new MemoryStream(data.Length);
		WriteData(data);
		isModified = true;
	}

	internal void ReplaceData(byte[] data)
	{
		SetData(data);
	}

	/// <summary>
	/// Whether the bytes are decoded, so that writing encodes them (true), or are written as they
	/// are (false).
	/// </summary>
	internal void SetDecoded(bool decoded)
	{
		isDecoded = decoded;
	}

	/// <summary>
	/// The stream that holds the bytes; what is written to it is appended to them.
	/// </summary>
	internal Stream GetDataStream()
	{
		isModified = true;
		return stream;
	}

	/// <summary>
	/// Appends bytes.
	/// </summary>
	internal void WriteData(byte[] data)
	{
		stream.Write(data, 0, data.Length);
	}

	/// <summary>
	/// Whether the bytes are plain (not encrypted).
	/// </summary>
	public bool IsOpen()
	{
		return !isEncrypted;
	}

	/// <summary>
	/// Whether the bytes have been encrypted.
	/// </summary>
	public bool IsComplete()
	{
		return isEncrypted;
	}

	/// <summary>
	/// Encrypts the bytes once, for the object with the given number (generation 0).
	/// </summary>
	public void Write(ArchiveCipher cipher, long objectNumber)
	{
		if (isEncrypted)
		{
			return;
		}
		SetData(cipher.Encrypt(GetRawBytes(), (int)objectNumber, 0));
		isEncrypted = true;
	}
}
#endregion PdfStreamObject class
