/*
 * The single-byte encoding used for the raw bytes of PDF strings and font codes: each byte stands
 * for the character with the same number (0 to 255), so bytes go to text and back unchanged. A
 * character above 255 has no byte and is written as '?'.
 */
using System.Text;

internal sealed class CustomEncoding : Encoding
{
	public override int GetByteCount(char[] chars, int index, int count)
	{
		return count;
	}

	public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
	{
		for (int i = 0; i < charCount; i++)
		{
			char c = chars[charIndex + i];
			bytes[byteIndex + i] = c <= 0xFF ? (byte)c : (byte)'?';
		}
		return charCount;
	}

	public override int GetCharCount(byte[] bytes, int index, int count)
	{
		return count;
	}

	public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
	{
		for (int i = 0; i < byteCount; i++)
			chars[charIndex + i] = (char)bytes[byteIndex + i];
		return byteCount;
	}

	public override int GetMaxByteCount(int charCount)
	{
		return charCount;
	}

	public override int GetMaxCharCount(int byteCount)
	{
		return byteCount;
	}
}
