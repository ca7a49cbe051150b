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
}
