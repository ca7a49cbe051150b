/*
 * Reads DER (ASN.1) elements one after another from a byte array, as EncodedValue2 parses them.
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
	internal EncodedValue2 akdf()
	{
		return position >= data.Length ? null : EncodedValue2.ReadElement(data, ref position, data.Length);
	}
}
