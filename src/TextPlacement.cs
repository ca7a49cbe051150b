/*
 * Stores a bounds rectangle and raw text, then calls Parse in the constructor, after rawText is
 * set.
 */
#region TextPlacement class
internal sealed partial class TextPlacement
{
	#region private variables
	private Rect area;

	private string rawText;

	private string fontName;

	private string fontStyle;
	#endregion private variables

	#region ctors
	public TextPlacement(Rect bounds, string text)
	{
		area = bounds;
		rawText = text;
		Parse();
	}
	#endregion ctors
}
#endregion TextPlacement class
