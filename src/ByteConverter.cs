/*
 * ByteConverter: numbers read from big-endian byte sequences (character codes, font data).
 */

/// <summary>
/// Big-endian byte conversions.
/// </summary>
internal static class ByteConverter
{
	/// <summary>
	/// The bytes read as one big-endian number (the first byte most significant); more than four
	/// bytes keep the low 32 bits.
	/// </summary>
	internal static int ToInt32(byte[] bytes)
	{
		int value = 0;
		foreach (byte b in bytes)
		{
			value = (value << 8) | b;
		}
		return value;
	}

	/// <summary>
	/// A two-byte compact-font DICT operator (escape byte 12 and the operator's second byte) as the
	/// byte array that keys it.
	/// </summary>
	internal static byte[] ToOperator(byte[] pair)
	{
		return new byte[] { pair[0], pair[1] };
	}
}
