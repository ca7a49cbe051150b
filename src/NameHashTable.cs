/*
 * NameHashTable: formats the 32-bit codes of table entries (tags, packed versions, numbers) for
 * ToString: a code whose four bytes are all printable ASCII reads as its four-character tag,
 * any other as eight hexadecimal digits.
 */
using System.Globalization;
using System.Text;

/// <summary>
/// Formats 32-bit codes as tags or hexadecimal.
/// </summary>
internal sealed class NameHashTable
{
	/// <summary>
	/// The four-character tag of the code (big-endian bytes), or 0x and its eight hex digits.
	/// </summary>
	internal string Format(uint code)
	{
		StringBuilder tag = new StringBuilder(4);
		for (int shift = 24; shift >= 0; shift -= 8)
		{
			char c = (char)((code >> shift) & 0xFF);
			if (c < ' ' || c > '~')
			{
				return "0x" + code.ToString("X8", CultureInfo.InvariantCulture);
			}
			tag.Append(c);
		}
		return tag.ToString();
	}
}
