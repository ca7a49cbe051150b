/*
 * BitStringValue: an ASN.1 BIT STRING (a signature value or a public key). The first content
 * byte counts the unused bits at the end of the last byte.
 */
using System;

/// <summary>
/// ASN.1 BIT STRING.
/// </summary>
internal sealed class BitStringValue : Asn1ValueBase
{
	private readonly byte[] data;

	private readonly int unusedBits;

	/// <summary>
	/// The given bytes as the bits (all eight bits of each byte used).
	/// </summary>
	internal BitStringValue(byte[] data) : this(data, 0)
	{
	}

	/// <summary>
	/// The DER encoding of a value as the bits (a key or a signature held in a bit string).
	/// </summary>
	internal BitStringValue(IdentifiedValue value) : this(value.Identity().GetEncoded(), 0)
	{
	}

	private BitStringValue(byte[] data, int unusedBits) : base(ValueKind.BitString)
	{
		this.data = data;
		this.unusedBits = unusedBits;
	}

	/// <summary>
	/// Reads DER contents: the unused-bit count, then the bits.
	/// </summary>
	internal static BitStringValue FromContents(byte[] contents)
	{
		if (contents.Length == 0 || contents[0] > 7)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		byte[] data = new byte[contents.Length - 1];
		Array.Copy(contents, 1, data, 0, data.Length);
		return new BitStringValue(data, contents[0]);
	}

	internal static BitStringValue GetInstance(object obj)
	{
		return FromObject(obj);
	}

	internal static BitStringValue FromObject(object obj)
	{
		if (obj == null || obj is BitStringValue)
		{
			return (BitStringValue)obj;
		}
		if (obj is IdentifiedValue value && value.Identity() is BitStringValue bits)
		{
			return bits;
		}
		throw new ArgumentException(StringLookup.Get(-1029555890));
	}

	/// <summary>
	/// The bytes holding the bits (the unused low bits of the last byte as read).
	/// </summary>
	internal byte[] GetBytes()
	{
		return (byte[])data.Clone();
	}

	internal override void WriteTo(Asn1Writer output)
	{
		byte[] contents = new byte[data.Length + 1];
		contents[0] = (byte)unusedBits;
		Array.Copy(data, 0, contents, 1, data.Length);
		WriteElement(output, 0, (int)ValueKind.BitString, contents);
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		BitStringValue bits = (BitStringValue)other;
		return unusedBits == bits.unusedBits && ByteArrayHelper.AreEqual(data, bits.data);
	}

	public override int GetKind()
	{
		return (int)ValueKind.BitString;
	}
}
