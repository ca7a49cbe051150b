/*
 * TokenReader: splits a string into tokens separated by white space (space, tab, new line,
 * carriage return, form feed), read one at a time.
 */
internal sealed class TokenReader
{
	private readonly string text;

	private int position;

	internal TokenReader(string text)
	{
		this.text = text;
	}

	private static bool IsDelimiter(char c)
	{
		return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f';
	}

	private void SkipDelimiters()
	{
		while (position < text.Length && IsDelimiter(text[position]))
		{
			position++;
		}
	}

	/// <summary>
	/// Whether another token follows.
	/// </summary>
	internal bool HasMoreTokens()
	{
		SkipDelimiters();
		return position < text.Length;
	}

	/// <summary>
	/// The next token; throws InvalidOperationException when there is none.
	/// </summary>
	internal string NextToken()
	{
		SkipDelimiters();
		if (position >= text.Length)
		{
			throw new System.InvalidOperationException();
		}
		int start = position;
		while (position < text.Length && !IsDelimiter(text[position]))
		{
			position++;
		}
		return text.Substring(start, position - start);
	}
}
