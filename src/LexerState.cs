/// <summary>
/// Lexer state: bounds, current char, font size, text, style, position and key.
/// </summary>
internal sealed class LexerState
{
	private Rect bounds;

	private char currentChar;

	private float fontSize;

	private string text;

	private FontStyleFlags2 style;

	private int position;

	private NodeKey key;
}
