/*
 * Encodes each UTF-16 char as one to three UTF-8 style bytes, but decodes each byte back as a
 * single char of the same value, from 0 to 255.
 */
using System.Text;

internal sealed class Utf8ByteEncoder : Encoding
{
	public override int GetByteCount(char[] chars, int index, int count)
	{
		int byteCount = 0;
		for (int i = 0; i < count; i++)
		{
			char ch = chars[index + i];
			// For example, 'é' (U+00E9) needs 2 bytes and '€' (U+20AC) needs 3.
			if (ch <= '\u007f')
			{
				byteCount++;
			}
			else if (ch <= '\u07ff')
			{
				byteCount += 2;
			}
			else
			{
				byteCount += 3;
			}
		}
		return byteCount;
	}

	public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
	{
		// Writes without bounds checks, so the target needs room for GetByteCount bytes starting
		// at byteIndex.
		int written = 0;
		int i = 0;
		while (i < charCount)
		{
			char ch = chars[charIndex];
			if (ch <= '\u007f')
			{
				bytes[byteIndex++] = (byte)ch;
				written++;
			}
			else if (ch <= '\u07ff')
			{
				// The top bits go first, then the low six: U+00E9 gives 0xC3 0xA9.
				bytes[byteIndex++] = (byte)((uint)(192 | (ch >> 6)) & 0xFFu);
				bytes[byteIndex++] = (byte)((uint)(128 | (ch & 0x3F)) & 0xFFu);
				written += 2;
			}
			else
			{
				// U+20AC gives 0xE2, 0x82, 0xAC.
				bytes[byteIndex++] = (byte)((uint)(224 | (ch >> 12)) & 0xFFu);
				bytes[byteIndex++] = (byte)((uint)(128 | ((ch >> 6) & 0x3F)) & 0xFFu);
				bytes[byteIndex++] = (byte)((uint)(128 | (ch & 0x3F)) & 0xFFu);
				written += 3;
			}
			i++;
			charIndex++;
		}
		return written;
	}

	public override int GetCharCount(byte[] bytes, int index, int count)
	{
		return count;
	}

	public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
	{
		// Widens each byte into a little-endian pair (byte, 0) and lets Encoding.Unicode turn the
		// pairs into chars.
		int length = byteCount * 2;
		byte[] buffer = new byte[length];
		int source = byteIndex;
		int end = byteIndex + byteCount;
		int target = 0;
		while (source < end)
		{
			buffer[target] = bytes[source];
			buffer[target + 1] = 0;
			source++;
			target += 2;
		}
		return Encoding.Unicode.GetChars(buffer, 0, length, chars, charIndex);
	}

	public override int GetMaxByteCount(int charCount)
	{
		return charCount * 3;
	}

	public override int GetMaxCharCount(int byteCount)
	{
		return byteCount;
	}
}
