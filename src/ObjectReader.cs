/*
 * The byte-level reader under the PDF parser: a seekable stream read one byte at a time, with the
 * position, seeking, skipping white space, reading a token or a line, and searching for a keyword
 * backwards (from the end of the file) or forwards.
 */
using System.IO;
using System.Text;

internal sealed class ObjectReader
{
	private readonly Stream stream;

	internal ObjectReader(Stream input)
	{
		stream = input;
	}

	/// <summary>
	/// The underlying stream.
	/// </summary>
	internal Stream GetStream()
	{
		return stream;
	}

	/// <summary>
	/// The current position.
	/// </summary>
	internal long GetPosition()
	{
		return stream.Position;
	}

	/// <summary>
	/// Moves to the given position.
	/// </summary>
	internal void SetPosition(long position)
	{
		stream.Position = position;
	}

	/// <summary>
	/// Moves relative to the origin and gives the new position.
	/// </summary>
	internal long Seek(long offset, SeekOrigin origin)
	{
		return stream.Seek(offset, origin);
	}

	/// <summary>
	/// The next byte, or -1 at the end.
	/// </summary>
	internal int ReadByte()
	{
		return stream.ReadByte();
	}

	/// <summary>
	/// The next byte without moving past it, or -1 at the end.
	/// </summary>
	internal int PeekByte()
	{
		int b = stream.ReadByte();
		if (b != -1)
		{
			stream.Position--;
		}
		return b;
	}

	internal static bool IsWhiteSpace(int b)
	{
		return b == 0 || b == 9 || b == 10 || b == 12 || b == 13 || b == 32;
	}

	internal static bool IsDelimiter(int b)
	{
		return b == '(' || b == ')' || b == '<' || b == '>' || b == '[' || b == ']' || b == '{' || b == '}' || b == '/' || b == '%';
	}

	/// <summary>
	/// Skips white space, leaving the position on the next other byte.
	/// </summary>
	internal void SkipWhiteSpace()
	{
		int b;
		while ((b = stream.ReadByte()) != -1)
		{
			if (!IsWhiteSpace(b))
			{
				stream.Position--;
				return;
			}
		}
	}

	/// <summary>
	/// Skips white space and reads the bytes up to the next white space or delimiter (one
	/// delimiter on its own when the token starts with one); empty at the end.
	/// </summary>
	internal string ReadToken()
	{
		SkipWhiteSpace();
		StringBuilder token = new StringBuilder();
		int b;
		while ((b = stream.ReadByte()) != -1)
		{
			if (IsWhiteSpace(b) || (IsDelimiter(b) && token.Length > 0))
			{
				stream.Position--;
				break;
			}
			token.Append((char)b);
			if (IsDelimiter(b))
			{
				break;
			}
		}
		return token.ToString();
	}

	/// <summary>
	/// Reads up to the end of the line (CR, LF or CR LF) and moves past it; null at the end.
	/// </summary>
	internal string ReadLine()
	{
		StringBuilder line = new StringBuilder();
		int b = stream.ReadByte();
		if (b == -1)
		{
			return null;
		}
		while (b != -1 && b != 10 && b != 13)
		{
			line.Append((char)b);
			b = stream.ReadByte();
		}
		if (b == 13 && stream.ReadByte() != 10 && stream.Position < stream.Length)
		{
			stream.Position--;
		}
		return line.ToString();
	}

	/// <summary>
	/// Searches backwards from the current position for the keyword. On a match the position is
	/// moved to its first byte, which is returned; otherwise -1 (the position is then undefined).
	/// </summary>
	internal long FindBackward(string keyword)
	{
		byte[] key = Encoding.ASCII.GetBytes(keyword);
		long start = stream.Position - key.Length;
		byte[] window = new byte[key.Length];
		for (long p = start; p >= 0; p--)
		{
			if (Matches(p, key, window))
			{
				stream.Position = p;
				return p;
			}
		}
		return -1L;
	}

	/// <summary>
	/// Searches forwards from the current position for the keyword; like FindBackward otherwise.
	/// </summary>
	internal long FindForward(string keyword)
	{
		byte[] key = Encoding.ASCII.GetBytes(keyword);
		byte[] window = new byte[key.Length];
		for (long p = stream.Position; p + key.Length <= stream.Length; p++)
		{
			if (Matches(p, key, window))
			{
				stream.Position = p;
				return p;
			}
		}
		return -1L;
	}

	private bool Matches(long position, byte[] key, byte[] window)
	{
		stream.Position = position;
		int count = 0;
		while (count < key.Length)
		{
			int n = stream.Read(window, count, key.Length - count);
			if (n <= 0)
			{
				return false;
			}
			count += n;
		}
		for (int i = 0; i < key.Length; i++)
		{
			if (window[i] != key[i])
			{
				return false;
			}
		}
		return true;
	}
}
