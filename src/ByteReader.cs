/*
 * Reads DER (ASN.1) elements one after another from a byte array, as Asn1ValueBase parses them.
 */
using System;

internal sealed class ByteReader
{
	private readonly byte[] data;

	private int position;

	internal ByteReader(byte[] data)
	{
		this.data = data ?? throw new ArgumentNullException(nameof(data));
	}

	/// <summary>
	/// The next element, or null after the last one.
	/// </summary>
	internal Asn1ValueBase ReadNext()
	{
		return position >= data.Length ? null : Asn1ValueBase.ReadElement(data, ref position, data.Length);
	}
}
