/*
 * ContentLexer: the lexer TextDecoder works through a content byte array with. It keeps the bytes and the
 * StringBuilder it gathers token text in; GetBuilder() hands that builder out, and TextDecoder takes it
 * right after creating the lexer.
 */
using System.Text;

internal sealed class ContentLexer
{
	private readonly byte[] content;

	private readonly StringBuilder builder = new StringBuilder();

	internal ContentLexer(byte[] content)
	{
		this.content = content;
	}

	/// <summary>
	/// The builder the lexer gathers token text in.
	/// </summary>
	internal StringBuilder GetBuilder()
	{
		return builder;
	}
}
