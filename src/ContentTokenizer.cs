/*
 * Splits the bytes of a PDF file or content stream into tokens: numbers, names, literal and hex
 * strings, the dictionary and array brackets, and keywords (obj, R, true, stream, ...). It reads
 * through an ObjectReader and keeps no bytes of its own, so moving the reader moves the tokenizer.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Splits PDF bytes into tokens.
/// </summary>
internal sealed class ContentTokenizer
{
	/// <summary>
	/// The kinds of token.
	/// </summary>
	internal enum TokenKind
	{
		End,
		Number,
		Name,
		String,
		HexString,
		DictionaryStart,
		DictionaryEnd,
		ArrayStart,
		ArrayEnd,
		Keyword,
	}

	private readonly ObjectReader reader;

	/// <summary>
	/// The kind of the last token read.
	/// </summary>
	internal TokenKind Kind;

	/// <summary>
	/// The last token's text: the name without its slash, the number or the keyword.
	/// </summary>
	internal string Text = string.Empty;

	/// <summary>
	/// The bytes of the last literal or hex string.
	/// </summary>
	internal byte[] Bytes;

	internal ContentTokenizer(ObjectReader source)
	{
		reader = source;
	}

	/// <summary>
	/// True when the last token is the given keyword.
	/// </summary>
	internal bool IsKeyword(string keyword)
	{
		return Kind == TokenKind.Keyword && Text == keyword;
	}

	/// <summary>
	/// Reads the next token, skipping white space and comments; false at the end of the input.
	/// </summary>
	internal bool Next()
	{
		Text = string.Empty;
		Bytes = null;
		int b;
		while (true)
		{
			reader.SkipWhiteSpace();
			b = reader.ReadByte();
			if (b != '%')
			{
				break;
			}
			while (b != -1 && b != 10 && b != 13)
			{
				b = reader.ReadByte();
			}
		}
		switch (b)
		{
			case -1:
				Kind = TokenKind.End;
				return false;
			case '/':
				Kind = TokenKind.Name;
				Text = ReadName();
				return true;
			case '(':
				Kind = TokenKind.String;
				Bytes = ReadLiteral();
				return true;
			case '[':
				Kind = TokenKind.ArrayStart;
				return true;
			case ']':
				Kind = TokenKind.ArrayEnd;
				return true;
			case '<':
				if (reader.PeekByte() == '<')
				{
					reader.ReadByte();
					Kind = TokenKind.DictionaryStart;
					return true;
				}
				Kind = TokenKind.HexString;
				Bytes = ReadHex();
				return true;
			case '>':
				if (reader.PeekByte() == '>')
				{
					reader.ReadByte();
					Kind = TokenKind.DictionaryEnd;
					return true;
				}
				Kind = TokenKind.Keyword;
				Text = ">";
				return true;
		}
		StringBuilder token = new StringBuilder();
		token.Append((char)b);
		if (b != ')' && b != '{' && b != '}')
		{
			while ((b = reader.PeekByte()) != -1 && !ObjectReader.IsWhiteSpace(b) && !ObjectReader.IsDelimiter(b))
			{
				token.Append((char)reader.ReadByte());
			}
		}
		Text = token.ToString();
		double number;
		Kind = double.TryParse(Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number) ? TokenKind.Number : TokenKind.Keyword;
		return true;
	}

	/// <summary>
	/// Reads a name after its slash, decoding #xx escapes.
	/// </summary>
	private string ReadName()
	{
		StringBuilder name = new StringBuilder();
		int b;
		while ((b = reader.PeekByte()) != -1 && !ObjectReader.IsWhiteSpace(b) && !ObjectReader.IsDelimiter(b))
		{
			reader.ReadByte();
			if (b == '#')
			{
				int high = HexValue(reader.ReadByte());
				int low = HexValue(reader.ReadByte());
				if (high >= 0 && low >= 0)
				{
					b = high * 16 + low;
				}
			}
			name.Append((char)b);
		}
		return name.ToString();
	}

	/// <summary>
	/// Reads a literal string after its opening parenthesis: balanced parentheses stay, escapes
	/// (\n, \ddd, a backslash before a line end, ...) are decoded, and any line end reads as LF.
	/// </summary>
	private byte[] ReadLiteral()
	{
		List<byte> bytes = new List<byte>();
		int depth = 1;
		int b;
		while ((b = reader.ReadByte()) != -1)
		{
			if (b == '(')
			{
				depth++;
			}
			else if (b == ')' && --depth == 0)
			{
				break;
			}
			else if (b == 13)
			{
				if (reader.PeekByte() == 10)
				{
					reader.ReadByte();
				}
				b = 10;
			}
			else if (b == '\\')
			{
				b = reader.ReadByte();
				switch (b)
				{
					case 'n': b = 10; break;
					case 'r': b = 13; break;
					case 't': b = 9; break;
					case 'b': b = 8; break;
					case 'f': b = 12; break;
					case 13:
						if (reader.PeekByte() == 10)
						{
							reader.ReadByte();
						}
						continue;
					case 10:
						continue;
					case -1:
						return bytes.ToArray();
					default:
						if (b >= '0' && b <= '7')
						{
							int code = b - '0';
							for (int i = 0; i < 2 && reader.PeekByte() >= '0' && reader.PeekByte() <= '7'; i++)
							{
								code = code * 8 + (reader.ReadByte() - '0');
							}
							b = code & 0xFF;
						}
						break;
				}
			}
			bytes.Add((byte)b);
		}
		return bytes.ToArray();
	}

	/// <summary>
	/// Reads a hex string after its '&lt;' up to '&gt;', skipping white space; an odd last digit
	/// is read as followed by 0.
	/// </summary>
	private byte[] ReadHex()
	{
		List<byte> bytes = new List<byte>();
		int high = -1;
		int b;
		while ((b = reader.ReadByte()) != -1 && b != '>')
		{
			int digit = HexValue(b);
			if (digit < 0)
			{
				continue;
			}
			if (high < 0)
			{
				high = digit;
			}
			else
			{
				bytes.Add((byte)(high * 16 + digit));
				high = -1;
			}
		}
		if (high >= 0)
		{
			bytes.Add((byte)(high * 16));
		}
		return bytes.ToArray();
	}

	private static int HexValue(int b)
	{
		if (b >= '0' && b <= '9')
		{
			return b - '0';
		}
		if (b >= 'a' && b <= 'f')
		{
			return b - 'a' + 10;
		}
		if (b >= 'A' && b <= 'F')
		{
			return b - 'A' + 10;
		}
		return -1;
	}
}
