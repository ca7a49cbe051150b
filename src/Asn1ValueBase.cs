/// <summary>
/// Abstract base for encoded values. It fixes a kind at construction and leaves writing, equality
/// and the kind number to subclasses.
/// </summary>
internal abstract class Asn1ValueBase : IdentifiedValue {
	private ValueKind kind;
	private System.IO.MemoryStream buffer;
	internal abstract void WriteTo(Asn1Writer output);
	protected abstract bool IsEqualTo(Asn1ValueBase other);
	public abstract int GetKind();
	internal Asn1ValueBase(ValueKind kind) {
		this.kind = kind;
	}

	internal Asn1ValueBase() {
	}

	/// <summary>
	/// An encoded value is its own identity.
	/// </summary>
	public override Asn1ValueBase Identity() {
		return this;
	}

	/// <summary>
	/// Equal content: same class and the subclass's IsEqualTo agrees.
	/// </summary>
	internal bool ContentEquals(Asn1ValueBase other) {
		return other != null && other.GetType() == GetType() && IsEqualTo(other);
	}

	/// <summary>
	/// Hash over the DER encoding, so values with equal content hash alike.
	/// </summary>
	internal virtual int ComputeHashCode() {
		int hash = GetKind();
		foreach (byte b in GetEncoded()) {
			hash = hash * 31 + b;
		}
		return hash;
	}

	/// <summary>
	/// The DER encoding of this value (identifier, length, contents).
	/// </summary>
	internal byte[] GetEncoded() {
		buffer = new System.IO.MemoryStream();
		WriteTo(new Asn1Writer(buffer));
		return buffer.ToArray();
	}

	/// <summary>
	/// Writes one DER element: the identifier octet(s) (flags holds the class and constructed
	/// bits, 0x80 context and 0x20 constructed), the definite length and the contents.
	/// </summary>
	internal static void WriteElement(Asn1Writer output, int flags, int number, byte[] contents) {
		System.IO.Stream s = output.BaseStream;
		if (number < 31) {
			s.WriteByte((byte)(flags | number));
		} else {
			s.WriteByte((byte)(flags | 31));
			int shift = 28;
			while (shift > 0 && (number >> shift) == 0) {
				shift -= 7;
			}
			for (; shift > 0; shift -= 7) {
				s.WriteByte((byte)(0x80 | ((number >> shift) & 0x7F)));
			}
			s.WriteByte((byte)(number & 0x7F));
		}
		int length = contents.Length;
		if (length < 128) {
			s.WriteByte((byte)length);
		} else {
			int count = 0;
			for (int l = length; l > 0; l >>= 8) {
				count++;
			}
			s.WriteByte((byte)(0x80 | count));
			for (int i = count - 1; i >= 0; i--) {
				s.WriteByte((byte)(length >> (i * 8)));
			}
		}
		s.Write(contents, 0, contents.Length);
	}

	/// <summary>
	/// The DER encodings of the given values, one after another (the contents of a SEQUENCE or
	/// SET).
	/// </summary>
	internal static byte[] EncodeAll(System.Collections.IEnumerable values) {
		System.IO.MemoryStream contents = new System.IO.MemoryStream();
		Asn1Writer output = new Asn1Writer(contents);
		foreach (object value in values) {
			((IdentifiedValue)value).Identity().WriteTo(output);
		}
		return contents.ToArray();
	}

	/// <summary>
	/// Parses one DER element from the start of data (BER indefinite lengths are rejected).
	/// </summary>
	internal static Asn1ValueBase FromBytes(byte[] data) {
		int position = 0;
		Asn1ValueBase value = ReadElement(data, ref position, data.Length);
		return value;
	}

	/// <summary>
	/// An octet string holding the given bytes.
	/// </summary>
	internal static Asn1ValueBase CreateOctetString(byte[] data) {
		return new OctetStringValue(data);
	}

	/// <summary>
	/// Reads one element at position (moved past it), not beyond end. Universal types map to
	/// ByteData (INTEGER), BooleanValue, OctetStringValue, ObjectIdentifier, NodeList (SEQUENCE),
	/// Asn1Set (SET), BitStringValue, DateValue (UTCTime), TimeString (GeneralizedTime),
	/// TextValue (the string types) and DefaultState.Value (NULL). A tagged element becomes a
	/// ContextValue, or an ExplicitTag when it came with a BER indefinite length; a constructed one
	/// holding exactly one element is explicit, otherwise it holds its elements as a NodeList.
	/// </summary>
	internal static Asn1ValueBase ReadElement(byte[] data, ref int position, int end) {
		if (position + 2 > end) {
			throw new System.IO.EndOfStreamException();
		}
		int identifier = data[position++];
		int number = identifier & 0x1F;
		if (number == 31) {
			number = 0;
			int b;
			do {
				if (position >= end) {
					throw new System.IO.EndOfStreamException();
				}
				b = data[position++];
				number = (number << 7) | (b & 0x7F);
			} while ((b & 0x80) != 0);
		}
		bool constructed = (identifier & 0x20) != 0;
		int length = data[position++];
		bool indefinite = length == 0x80;
		if (length > 0x80) {
			int count = length & 0x7F;
			if (count > 4 || position + count > end) {
				throw new System.IO.IOException(StringLookup.Get(-1029555890));
			}
			length = 0;
			for (int i = 0; i < count; i++) {
				length = (length << 8) | data[position++];
			}
		}
		int start = position;
		System.Collections.Generic.List<object> items = null;
		if (indefinite) {
			if (!constructed) {
				throw new System.IO.IOException(StringLookup.Get(-1029555890));
			}
			// Elements follow until the two zero bytes of the end-of-contents marker.
			items = new System.Collections.Generic.List<object>();
			while (true) {
				if (position + 2 > end) {
					throw new System.IO.EndOfStreamException();
				}
				if (data[position] == 0 && data[position + 1] == 0) {
					position += 2;
					break;
				}
				items.Add(ReadElement(data, ref position, end));
			}
		} else {
			if (length < 0 || position + length > end) {
				throw new System.IO.EndOfStreamException();
			}
			position += length;
			if (constructed) {
				items = new System.Collections.Generic.List<object>();
				int p = start;
				while (p < start + length) {
					items.Add(ReadElement(data, ref p, start + length));
				}
			}
		}
		if ((identifier & 0xC0) != 0) {
			IdentifiedValue inner;
			bool isExplicit = items != null && items.Count == 1;
			if (items == null) {
				byte[] octets = new byte[length];
				System.Array.Copy(data, start, octets, 0, length);
				inner = new OctetStringValue(octets);
			} else if (isExplicit) {
				inner = (IdentifiedValue)items[0];
			} else {
				NodeList elements = new NodeList();
				elements.GetItems().AddRange(items);
				inner = elements;
			}
			return indefinite ? new ExplicitTag(isExplicit, number, inner) : (Asn1ValueBase)new ContextValue(isExplicit, number, inner);
		}
		if (number == (int)ValueKind.Sequence || number == (int)ValueKind.Set) {
			if (items == null) {
				throw new System.IO.IOException(StringLookup.Get(-1029555890));
			}
			if (number == (int)ValueKind.Set) {
				Asn1Set set = new Asn1Set(items.Count);
				foreach (object item in items) {
					set.Add(item);
				}
				return set;
			}
			NodeList list = new NodeList();
			list.GetItems().AddRange(items);
			return list;
		}
		byte[] contents;
		if (items != null) {
			// A constructed string (BER): its contents are its parts' contents joined.
			System.IO.MemoryStream joined = new System.IO.MemoryStream();
			foreach (object part in items) {
				byte[] piece = ((OctetStringValue)part).rawBytes;
				joined.Write(piece, 0, piece.Length);
			}
			contents = joined.ToArray();
		} else {
			contents = new byte[length];
			System.Array.Copy(data, start, contents, 0, length);
		}
		switch ((ValueKind)number) {
			case ValueKind.Boolean:
				return new BooleanValue(contents);
			case ValueKind.Integer:
				return new ByteData(contents);
			case ValueKind.BitString:
				return BitStringValue.FromContents(contents);
			case ValueKind.OctetString:
				return new OctetStringValue(contents);
			case ValueKind.Null:
				return DefaultState.Value;
			case ValueKind.ObjectIdentifier:
				return new ObjectIdentifier(contents);
			case ValueKind.UtcTime:
				return new DateValue(contents);
			case ValueKind.GeneralizedTime:
				return new TimeString(contents);
			default:
				return new TextValue(number, contents);
		}
	}
}
