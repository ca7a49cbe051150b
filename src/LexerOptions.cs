/*
 * The options a PdfLexer parses with. Each lexer asks for its own default instance.
 */

/// <summary>
/// The options a PdfLexer parses with.
/// </summary>
internal sealed class LexerOptions
{
	private LexerOptions()
	{
	}

	/// <summary>
	/// A new instance with the default options.
	/// </summary>
	internal static LexerOptions CreateDefault()
	{
		return new LexerOptions();
	}
}
