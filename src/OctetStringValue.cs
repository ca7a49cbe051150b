/*
 * Wraps bytes as an octet-string value. The bytes are given directly, where null throws, or read
 * from another value via GetEncoded, where an IOException becomes an ArgumentException.
 */
using System;
using System.IO;

#pragma warning disable
internal class OctetStringValue : Asn1ValueBase, IStreamSource, IAsn1Convertible
{
	internal byte[] rawBytes;

	internal OctetStringValue(byte[] data)
		: base(ValueKind.OctetString)
	{
		if (data == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ns&eFadigk-xfuYn<&aff&®dje}eln`c&|Mk&k\\hGxmooliY~kEg¿6");
		}
		rawBytes = data;
	}

	internal OctetStringValue(IdentifiedValue value)
	{
		try
		{
			rawBytes = value.GetEncoded(",C=4B?$5:6#05?%;ks| JsJyn}ecx");
		}
		catch (IOException ex)
		{
			throw new ArgumentException(ex?.ToString());
		}
	}

	public override string ToString()
	{
		// byte[] does not override ToString, so this returns the type name, not the bytes.
		return rawBytes.ToString();
	}

	public System.IO.Stream GetStream()
	{
		return new MemoryStream(rawBytes, false);
	}

	/// <summary>
	/// obj itself when it is an octet string (or an encodable whose identity is one); the octets
	/// of a tagged value read implicitly; null stays null, anything else throws.
	/// </summary>
	internal static OctetStringValue GetInstance(object obj)
	{
		if (obj == null || obj is OctetStringValue)
		{
			return (OctetStringValue)obj;
		}
		if (obj is TaggedObject tagged)
		{
			return FromObject(tagged, false);
		}
		if (obj is IdentifiedValue value && value.Identity() is OctetStringValue octets)
		{
			return octets;
		}
		throw new ArgumentException(StringLookup.Get(-1029555890));
	}

	internal static OctetStringValue FromObject(object obj)
	{
		return GetInstance(obj);
	}

	/// <summary>
	/// The octet string inside a tagged value: its single element when explicit, otherwise its
	/// implicit contents.
	/// </summary>
	internal static OctetStringValue FromObject(TaggedObject tagged, bool isExplicit)
	{
		IdentifiedValue inner = tagged.ToEncodedValue();
		if (isExplicit || inner is OctetStringValue)
		{
			return GetInstance(inner);
		}
		return new OctetStringValue(((Asn1ValueBase)inner).GetEncoded());
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.OctetString, rawBytes);
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return ByteArrayHelper.AreEqual(rawBytes, ((OctetStringValue)other).rawBytes);
	}

	public override int GetKind()
	{
		return (int)ValueKind.OctetString;
	}

	/// <summary>
	/// The hash of the octets (the same as GetHashCode).
	/// </summary>
	internal int GetHash()
	{
		return GetHashCode();
	}

	/// <summary>
	/// The octets.
	/// </summary>
	internal byte[] GetOctets()
	{
		return rawBytes;
	}
}
