/*
 * Wraps a stream, with an optional label, after refusing a null stream with NullReferenceException
 * and an empty one with FontException, and reads the PDF in it: the header, startxref, the
 * cross-reference tables and streams with their trailers along the /Prev chain, and the indirect
 * objects, also those packed in object streams, with Flate-encoded streams decoded.
 * Values are read as: null, bool, long (integer), double (real), string (name, without the
 * slash), byte[] (string), List<object> (array), Dictionary<string, object> (dictionary or
 * stream dictionary; the stream's data is kept apart) and IndirectObjectId (indirect reference).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal sealed class XrefTableReader
{
	Stream stream;
	string label;
	List<FontException> exceptions;
	List<long> offsets = new List<long>();

	public XrefTableReader(Stream input)
	{
		if (input == null)
		{
			throw new System.NullReferenceException(StringLookup.sfz(-1029570675));
		}
		// Reading Length needs a seekable stream; on a stream that cannot seek, Stream.Length
		// throws NotSupportedException before the empty check runs.
		if (input.Length == 0L)
		{
			throw new FontException(StringLookup.sfz(-1029570644));
		}
		stream = input;
	}

	public XrefTableReader(Stream input, string label)
	{
		if (input == null)
		{
			throw new System.NullReferenceException(StringLookup.sfz(-1029570675));
		}
		if (input.Length == 0L)
		{
			throw new FontException(StringLookup.sfz(-1029570644));
		}
		stream = input;
		this.label = label;
	}

	ObjectReader reader;

	/// <summary>
	/// Per object number: { 1, offset } for an object in the file, { 2, object stream, index } for
	/// one packed in an object stream. The newest section's entry wins.
	/// </summary>
	Dictionary<long, long[]> entries = new Dictionary<long, long[]>();

	Dictionary<long, object> objects = new Dictionary<long, object>();

	Dictionary<Dictionary<string, object>, byte[]> streamData = new Dictionary<Dictionary<string, object>, byte[]>();

	/// <summary>
	/// The newest trailer (for a cross-reference stream, its dictionary).
	/// </summary>
	internal Dictionary<string, object> Trailer;

	long encryptNumber = -1L;

	/// <summary>
	/// Reads the header and the cross-reference sections from startxref along the /Prev chain,
	/// and for an encrypted document works out its key from the password (null for none). A
	/// stream without the %PDF- header or without startxref is not a PDF; a password that opens
	/// neither as user nor as owner gives UnauthorizedAccessException.
	/// </summary>
	internal void ReadDocument(string password)
	{
		reader = new ObjectReader(stream);
		byte[] head = new byte[1024];
		stream.Position = 0L;
		int length = stream.Read(head, 0, head.Length);
		if (Encoding.ASCII.GetString(head, 0, length).IndexOf("%PDF-", StringComparison.Ordinal) < 0)
		{
			throw new FontException("Invalid PDF file");
		}
		try
		{
			reader.Seek(0L, SeekOrigin.End);
			if (reader.FindBackward("startxref") == -1L)
			{
				throw new FontException("Invalid PDF file");
			}
			reader.ReadToken();
			long offset = ParseLong(reader.ReadToken());
			while (offset >= 0L && !offsets.Contains(offset))
			{
				offsets.Add(offset);
				Dictionary<string, object> section = ReadSection(offset);
				if (Trailer == null)
				{
					Trailer = section;
				}
				object hybrid;
				if (section.TryGetValue("XRefStm", out hybrid) && hybrid is long && !offsets.Contains((long)hybrid))
				{
					offsets.Add((long)hybrid);
					ReadSection((long)hybrid);
				}
				object prev;
				offset = section.TryGetValue("Prev", out prev) && prev is long ? (long)prev : -1L;
			}
			if (!(Get(Trailer, "Root") is Dictionary<string, object>))
			{
				throw new FontException("Invalid PDF file");
			}
		}
		catch (Exception)
		{
			Rebuild();
		}
		Dictionary<string, object> encrypt = Get(Trailer, "Encrypt") as Dictionary<string, object>;
		if (encrypt != null)
		{
			objects.Clear();
			streamData.Clear();
			if (!SetupDecryption(encrypt, password))
			{
				throw new UnauthorizedAccessException("Invalid password");
			}
			foreach (KeyValuePair<string, object> entry in Trailer)
			{
				if (entry.Value is IndirectObjectId && entry.Key == "Encrypt")
				{
					encryptNumber = ((IndirectObjectId)entry.Value).ObjectNumber;
				}
			}
		}
	}

	/// <summary>
	/// Recovers a document whose cross-reference data is missing or broken: every "n g obj" in
	/// the file is taken as the start of that object (the last one of a number wins), and the
	/// trailer is the last "trailer" dictionary or, failing that, one naming the catalog found
	/// among the objects.
	/// </summary>
	void Rebuild()
	{
		entries.Clear();
		objects.Clear();
		streamData.Clear();
		Trailer = null;
		stream.Position = 0L;
		MemoryStream copy = new MemoryStream();
		stream.CopyTo(copy);
		string text = Encoding.GetEncoding("ISO-8859-1").GetString(copy.ToArray());
		foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(text, @"(?<![0-9])([0-9]+)[ \t\r\n]+([0-9]+)[ \t\r\n]+obj\b"))
		{
			entries[long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture)] = new long[] { 1L, match.Index };
		}
		int position = text.LastIndexOf("trailer", StringComparison.Ordinal);
		if (position >= 0)
		{
			reader.SetPosition(position + 7);
			try
			{
				Trailer = ReadValue(reader) as Dictionary<string, object>;
			}
			catch (FontException)
			{
				// A damaged trailer: the catalog is looked for among the objects below.
			}
		}
		if (Get(Trailer, "Root") is Dictionary<string, object>)
		{
			return;
		}
		foreach (long number in new List<long>(entries.Keys))
		{
			Dictionary<string, object> value = null;
			try
			{
				value = GetObject(number) as Dictionary<string, object>;
			}
			catch (FontException)
			{
				// A damaged object is skipped.
			}
			if (value != null && "Catalog".Equals(Get(value, "Type")))
			{
				Trailer = new Dictionary<string, object> { { "Root", new IndirectObjectId(number, 0) } };
				return;
			}
		}
		throw new FontException("Invalid PDF file");
	}

	/// <summary>
	/// Reads one cross-reference section (a table and its trailer, or a cross-reference stream)
	/// and gives its trailer.
	/// </summary>
	Dictionary<string, object> ReadSection(long offset)
	{
		reader.SetPosition(offset);
		string token = reader.ReadToken();
		if (token == "xref")
		{
			while (true)
			{
				token = reader.ReadToken();
				if (token == "trailer" || token.Length == 0)
				{
					break;
				}
				long first = ParseLong(token);
				long count = ParseLong(reader.ReadToken());
				for (long i = 0; i < count; i++)
				{
					long position = ParseLong(reader.ReadToken());
					reader.ReadToken();
					string kind = reader.ReadToken();
					if (kind == "n" && !entries.ContainsKey(first + i))
					{
						entries[first + i] = new long[] { 1L, position };
					}
					else if (!entries.ContainsKey(first + i))
					{
						entries[first + i] = null;
					}
				}
			}
			return ReadValue(reader) as Dictionary<string, object> ?? throw new FontException("Trailer not found");
		}
		reader.SetPosition(offset);
		Dictionary<string, object> xref = ReadIndirect(reader) as Dictionary<string, object>;
		if (xref == null || !"XRef".Equals(Get(xref, "Type")))
		{
			throw new FontException("Trailer not found");
		}
		byte[] data = GetStreamData(xref);
		List<object> widths = (List<object>)Get(xref, "W");
		int w0 = (int)(long)widths[0], w1 = (int)(long)widths[1], w2 = (int)(long)widths[2];
		List<object> index = Get(xref, "Index") as List<object> ?? new List<object> { 0L, Get(xref, "Size") };
		int p = 0;
		for (int s = 0; s + 1 < index.Count; s += 2)
		{
			long first = (long)index[s];
			long count = (long)index[s + 1];
			for (long i = 0; i < count && p + w0 + w1 + w2 <= data.Length; i++)
			{
				long type = w0 == 0 ? 1L : Field(data, p, w0);
				long f1 = Field(data, p + w0, w1);
				long f2 = Field(data, p + w0 + w1, w2);
				p += w0 + w1 + w2;
				if (entries.ContainsKey(first + i))
				{
					continue;
				}
				entries[first + i] = type == 1L ? new long[] { 1L, f1 } : type == 2L ? new long[] { 2L, f1, f2 } : null;
			}
		}
		return xref;
	}

	static long Field(byte[] data, int position, int width)
	{
		long value = 0L;
		for (int i = 0; i < width; i++)
		{
			value = (value << 8) | data[position + i];
		}
		return value;
	}

	/// <summary>
	/// The object with the given number (null for a free or missing one), read once and kept.
	/// </summary>
	internal object GetObject(long number)
	{
		object value;
		if (objects.TryGetValue(number, out value))
		{
			return value;
		}
		long[] entry;
		objects[number] = null;
		if (entries.TryGetValue(number, out entry) && entry != null)
		{
			if (entry[0] == 1L)
			{
				reader.SetPosition(entry[1]);
				value = ReadIndirect(reader);
			}
			else
			{
				Dictionary<string, object> container = GetObject(entry[1]) as Dictionary<string, object>;
				ObjectReader packed = new ObjectReader(new MemoryStream(GetStreamData(container)));
				int first = (int)(long)Get(container, "First");
				for (long i = 0; i <= entry[2]; i++)
				{
					packed.ReadToken();
					long position = ParseLong(packed.ReadToken());
					if (i == entry[2])
					{
						packed.SetPosition(first + position);
						value = ReadValue(packed);
					}
				}
			}
		}
		objects[number] = value;
		return value;
	}

	/// <summary>
	/// Reads every object the value refers to, directly or through others, so that they stay
	/// available when the stream is closed.
	/// </summary>
	internal void Load(object value)
	{
		IndirectObjectId reference = value as IndirectObjectId;
		if (reference != null)
		{
			if (!objects.ContainsKey(reference.ObjectNumber))
			{
				Load(GetObject(reference.ObjectNumber));
			}
		}
		else if (value is List<object>)
		{
			foreach (object item in (List<object>)value)
			{
				Load(item);
			}
		}
		else if (value is Dictionary<string, object>)
		{
			foreach (object item in ((Dictionary<string, object>)value).Values)
			{
				Load(item);
			}
		}
	}

	/// <summary>
	/// The value an indirect reference points at (following references to references); any other
	/// value as it is.
	/// </summary>
	internal object Resolve(object value)
	{
		int depth = 0;
		while (value is IndirectObjectId && depth++ < 32)
		{
			value = GetObject(((IndirectObjectId)value).ObjectNumber);
		}
		return value;
	}

	/// <summary>
	/// The resolved value of a dictionary entry, or null.
	/// </summary>
	internal object Get(Dictionary<string, object> dictionary, string key)
	{
		object value;
		return dictionary != null && dictionary.TryGetValue(key, out value) ? Resolve(value) : null;
	}

	/// <summary>
	/// The data of a stream, decoded when its filter is FlateDecode (with the PNG predictors a
	/// /DecodeParms may name); null for a dictionary that is not a stream.
	/// </summary>
	internal byte[] GetStreamData(Dictionary<string, object> dictionary)
	{
		byte[] data;
		if (dictionary == null || !streamData.TryGetValue(dictionary, out data))
		{
			return null;
		}
		object filter = Get(dictionary, "Filter");
		if (filter is List<object>)
		{
			filter = ((List<object>)filter).Count == 1 ? Resolve(((List<object>)filter)[0]) : filter;
		}
		if (filter == null)
		{
			return data;
		}
		if (!"FlateDecode".Equals(filter))
		{
			throw new FontException("Unsupported stream filter");
		}
		if (data.Length <= 2)
		{
			// An empty compressed stream: nothing after the two zlib header bytes (or not even those).
			return new byte[0];
		}
		MemoryStream output = new MemoryStream();
		using (DecodingStream inflater = new DecodingStream(new MemoryStream(data, 2, data.Length - 2), CompressionDirection.Decompress, false))
		{
			inflater.CopyTo(output);
		}
		data = output.ToArray();
		Dictionary<string, object> parameters = Get(dictionary, "DecodeParms") as Dictionary<string, object>;
		object predictor = Get(parameters, "Predictor");
		if (predictor is long && (long)predictor >= 10L)
		{
			object columns = Get(parameters, "Columns");
			data = Unpredict(data, columns is long ? (int)(long)columns : 1);
		}
		return data;
	}

	/// <summary>
	/// The data of a stream as it stands in the file (decrypted, not decoded); null for a
	/// dictionary that is not a stream.
	/// </summary>
	internal byte[] GetRawStreamData(Dictionary<string, object> dictionary)
	{
		byte[] data;
		return dictionary != null && streamData.TryGetValue(dictionary, out data) ? data : null;
	}

	/// <summary>
	/// Undoes the PNG predictors (one filter byte before each row of <paramref name="columns"/> bytes).
	/// </summary>
	static byte[] Unpredict(byte[] data, int columns)
	{
		int rows = data.Length / (columns + 1);
		byte[] result = new byte[rows * columns];
		for (int r = 0; r < rows; r++)
		{
			int filter = data[r * (columns + 1)];
			for (int c = 0; c < columns; c++)
			{
				int raw = data[r * (columns + 1) + 1 + c];
				int left = c > 0 ? result[r * columns + c - 1] : 0;
				int up = r > 0 ? result[(r - 1) * columns + c] : 0;
				int upLeft = r > 0 && c > 0 ? result[(r - 1) * columns + c - 1] : 0;
				int add = filter == 1 ? left : filter == 2 ? up : filter == 3 ? (left + up) / 2 : filter == 4 ? Paeth(left, up, upLeft) : 0;
				result[r * columns + c] = (byte)(raw + add);
			}
		}
		return result;
	}

	static int Paeth(int a, int b, int c)
	{
		int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
		return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
	}

	/// <summary>
	/// Reads "n g obj", the value and, for a stream, its data; in an encrypted document the
	/// strings and the stream data (not those of the encryption dictionary or of a cross-reference
	/// stream) are decrypted with the object's key.
	/// </summary>
	object ReadIndirect(ObjectReader source)
	{
		long number = ParseLong(source.ReadToken());
		int generation = (int)ParseLong(source.ReadToken());
		if (source.ReadToken() != "obj")
		{
			throw new FontException("Invalid PDF object");
		}
		object value = ReadValue(source);
		byte[] key = fileKey == null || number == encryptNumber ? null : StandardSecurity.ObjectKey(fileKey, (int)number, generation, aesStrings, revision);
		if (key != null)
		{
			value = DecryptValue(value, key);
		}
		Dictionary<string, object> dictionary = value as Dictionary<string, object>;
		long position = source.GetPosition();
		if (dictionary != null && source.ReadToken() == "stream")
		{
			int b = source.ReadByte();
			if (b == 13)
			{
				b = source.ReadByte();
			}
			long start = b == 10 ? source.GetPosition() : source.GetPosition() - 1;
			object length = Get(dictionary, "Length");
			int count = length is long ? (int)(long)length : 0;
			if (!(length is long))
			{
				source.SetPosition(start);
				count = (int)(source.FindForward("endstream") - start);
			}
			byte[] data = new byte[count];
			source.SetPosition(start);
			int read = 0;
			while (read < count)
			{
				int n = source.GetStream().Read(data, read, count - read);
				if (n <= 0)
				{
					break;
				}
				read += n;
			}
			if (fileKey != null && !plainStreams && number != encryptNumber && !"XRef".Equals(Get(dictionary, "Type")) && (encryptMetadata || !"Metadata".Equals(Get(dictionary, "Type"))))
			{
				data = StandardSecurity.Decrypt(StandardSecurity.ObjectKey(fileKey, (int)number, generation, aesStreams, revision), data, aesStreams);
			}
			streamData[dictionary] = data;
		}
		else
		{
			source.SetPosition(position);
		}
		return value;
	}

	/// <summary>
	/// Reads one direct value; an integer followed by another and R is a reference.
	/// </summary>
	object ReadValue(ObjectReader source)
	{
		source.SkipWhiteSpace();
		while (source.PeekByte() == '%')
		{
			source.ReadLine();
			source.SkipWhiteSpace();
		}
		int b = source.PeekByte();
		if (b == '/')
		{
			source.ReadByte();
			return ReadName(source);
		}
		if (b == '(')
		{
			source.ReadByte();
			return ReadLiteral(source);
		}
		if (b == '[')
		{
			source.ReadByte();
			List<object> array = new List<object>();
			while (true)
			{
				source.SkipWhiteSpace();
				if (source.PeekByte() == ']' || source.PeekByte() == -1)
				{
					source.ReadByte();
					return array;
				}
				array.Add(ReadValue(source));
			}
		}
		if (b == '<')
		{
			source.ReadByte();
			if (source.PeekByte() != '<')
			{
				return ReadHex(source);
			}
			source.ReadByte();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			while (true)
			{
				source.SkipWhiteSpace();
				int c = source.ReadByte();
				if (c == '>' || c == -1)
				{
					source.ReadByte();
					return dictionary;
				}
				if (c != '/')
				{
					throw new FontException("Invalid PDF dictionary");
				}
				string key = ReadName(source);
				dictionary[key] = ReadValue(source);
			}
		}
		string token = source.ReadToken();
		long number;
		if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
		{
			long position = source.GetPosition();
			long generation;
			if (long.TryParse(source.ReadToken(), NumberStyles.None, CultureInfo.InvariantCulture, out generation) && source.ReadToken() == "R")
			{
				return new IndirectObjectId(number, (int)generation);
			}
			source.SetPosition(position);
			return number;
		}
		double real;
		if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
		{
			return real;
		}
		if (token == "true" || token == "false")
		{
			return token == "true";
		}
		if (token == "null")
		{
			return null;
		}
		throw new FontException("Invalid PDF token: " + token);
	}

	static string ReadName(ObjectReader source)
	{
		StringBuilder name = new StringBuilder();
		int b;
		while ((b = source.PeekByte()) != -1 && !ObjectReader.IsWhiteSpace(b) && !ObjectReader.IsDelimiter(b))
		{
			source.ReadByte();
			if (b == '#')
			{
				b = Convert.ToInt32(((char)source.ReadByte()).ToString() + (char)source.ReadByte(), 16);
			}
			name.Append((char)b);
		}
		return name.ToString();
	}

	static byte[] ReadLiteral(ObjectReader source)
	{
		MemoryStream text = new MemoryStream();
		int depth = 1;
		int b;
		while ((b = source.ReadByte()) != -1)
		{
			if (b == '\\')
			{
				b = source.ReadByte();
				int e = "nrtbf".IndexOf((char)b);
				if (e >= 0)
				{
					b = "\n\r\t\b\f"[e];
				}
				else if (b >= '0' && b <= '7')
				{
					int code = b - '0';
					for (int i = 0; i < 2 && source.PeekByte() >= '0' && source.PeekByte() <= '7'; i++)
					{
						code = code * 8 + source.ReadByte() - '0';
					}
					b = code & 0xFF;
				}
				else if (b == 13 || b == 10)
				{
					if (b == 13 && source.PeekByte() == 10)
					{
						source.ReadByte();
					}
					continue;
				}
			}
			else if (b == '(')
			{
				depth++;
			}
			else if (b == ')' && --depth == 0)
			{
				break;
			}
			text.WriteByte((byte)b);
		}
		return text.ToArray();
	}

	static byte[] ReadHex(ObjectReader source)
	{
		StringBuilder digits = new StringBuilder();
		int b;
		while ((b = source.ReadByte()) != -1 && b != '>')
		{
			if (!ObjectReader.IsWhiteSpace(b))
			{
				digits.Append((char)b);
			}
		}
		if (digits.Length % 2 == 1)
		{
			digits.Append('0');
		}
		byte[] bytes = new byte[digits.Length / 2];
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = Convert.ToByte(digits.ToString(2 * i, 2), 16);
		}
		return bytes;
	}

	static long ParseLong(string token)
	{
		long value;
		if (!long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
		{
			throw new FontException("Invalid PDF file");
		}
		return value;
	}

	byte[] fileKey;

	bool aesStrings;

	bool aesStreams;

	bool plainStreams;

	bool plainStrings;

	int revision;

	/// <summary>
	/// False when the metadata stream was left unencrypted (/EncryptMetadata false).
	/// </summary>
	bool encryptMetadata = true;

	/// <summary>
	/// Works out the file key of a document encrypted with the standard security handler from
	/// the password, tried as the user and then as the owner password (null is the empty
	/// password). Gives false when the password fits neither.
	/// </summary>
	bool SetupDecryption(Dictionary<string, object> encrypt, string password)
	{
		if (!"Standard".Equals(Get(encrypt, "Filter")))
		{
			throw new FontException("Unsupported security handler");
		}
		int version = Get(encrypt, "V") is long ? (int)(long)Get(encrypt, "V") : 0;
		revision = (int)(long)Get(encrypt, "R");
		byte[] o = (byte[])Get(encrypt, "O");
		byte[] u = (byte[])Get(encrypt, "U");
		if (version >= 4)
		{
			Dictionary<string, object> filters = Get(encrypt, "CF") as Dictionary<string, object>;
			string stmF = Get(encrypt, "StmF") as string ?? "Identity";
			string strF = Get(encrypt, "StrF") as string ?? "Identity";
			object method = Get(Get(filters, stmF) as Dictionary<string, object>, "CFM");
			aesStreams = "AESV2".Equals(method) || "AESV3".Equals(method);
			plainStreams = stmF == "Identity";
			method = Get(Get(filters, strF) as Dictionary<string, object>, "CFM");
			aesStrings = "AESV2".Equals(method) || "AESV3".Equals(method);
			plainStrings = strF == "Identity";
		}
		int keyBytes = Get(encrypt, "Length") is long ? (int)(long)Get(encrypt, "Length") / 8 : 5;
		int permissions = (int)(long)Get(encrypt, "P");
		List<object> ids = Get(Trailer, "ID") as List<object>;
		byte[] fileId = ids != null && ids.Count > 0 ? Resolve(ids[0]) as byte[] ?? new byte[0] : new byte[0];
		encryptMetadata = !false.Equals(Get(encrypt, "EncryptMetadata"));
		fileKey = StandardSecurity.Authenticate(password ?? string.Empty, revision, keyBytes, o, u, Get(encrypt, "OE") as byte[], Get(encrypt, "UE") as byte[], permissions, fileId, encryptMetadata, StandardSecurity.Padding);
		return fileKey != null;
	}

	/// <summary>
	/// The value in PDF syntax. A reference gets the number <paramref name="number"/> gives for the
	/// object (null for 0); strings are encrypted for object <paramref name="owner"/> when it is
	/// not 0.
	/// </summary>
	internal string Serialize(object value, Func<long, int> number, int owner)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is bool)
		{
			return (bool)value ? "true" : "false";
		}
		if (value is long)
		{
			return ((long)value).ToString(CultureInfo.InvariantCulture);
		}
		if (value is double)
		{
			return ((double)value).ToString("0.######", CultureInfo.InvariantCulture);
		}
		if (value is string)
		{
			StringBuilder name = new StringBuilder("/");
			foreach (char c in (string)value)
			{
				name.Append(c > 32 && c < 127 && c != '#' && !ObjectReader.IsDelimiter(c) ? c.ToString() : "#" + ((int)c).ToString("X2"));
			}
			return name.ToString();
		}
		if (value is byte[])
		{
			byte[] text = owner > 0 ? EncryptFor(owner, (byte[])value, false) : (byte[])value;
			return "<" + BitConverter.ToString(text).Replace("-", "") + ">";
		}
		if (value is IndirectObjectId)
		{
			int target = number(((IndirectObjectId)value).ObjectNumber);
			return target > 0 ? target + " 0 R" : "null";
		}
		StringBuilder sb = new StringBuilder();
		if (value is List<object>)
		{
			sb.Append('[');
			foreach (object item in (List<object>)value)
			{
				sb.Append(sb.Length > 1 ? " " : "").Append(Serialize(item, number, owner));
			}
			return sb.Append(']').ToString();
		}
		sb.Append("<<");
		foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)value)
		{
			sb.Append(' ').Append(Serialize(entry.Key, number, owner)).Append(' ').Append(Serialize(entry.Value, number, owner));
		}
		return sb.Append(" >>").ToString();
	}

	/// <summary>
	/// Encrypts a string or a stream's data for the object with the given number (generation 0)
	/// with the document's key; the data as they are when the document is not encrypted.
	/// </summary>
	internal byte[] EncryptFor(int number, byte[] data, bool isStream)
	{
		if (fileKey == null || (isStream ? plainStreams : plainStrings))
		{
			return data;
		}
		bool aes = isStream ? aesStreams : aesStrings;
		return StandardSecurity.Encrypt(StandardSecurity.ObjectKey(fileKey, number, 0, aes, revision), data, aes);
	}

	/// <summary>
	/// Decrypts the strings of an indirect object in place (and gives the decrypted value).
	/// </summary>
	object DecryptValue(object value, byte[] key)
	{
		byte[] text = value as byte[];
		if (text != null)
		{
			return plainStrings ? text : StandardSecurity.Decrypt(key, text, aesStrings);
		}
		List<object> array = value as List<object>;
		for (int i = 0; array != null && i < array.Count; i++)
		{
			array[i] = DecryptValue(array[i], key);
		}
		Dictionary<string, object> dictionary = value as Dictionary<string, object>;
		if (dictionary != null)
		{
			foreach (string name in new List<string>(dictionary.Keys))
			{
				dictionary[name] = DecryptValue(dictionary[name], key);
			}
		}
		return value;
	}
}
