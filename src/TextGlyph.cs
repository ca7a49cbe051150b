/*
 * Records one piece of text with its font, location, width, height and style, all set only by the
 * constructor.
 */
using System.Drawing;

internal sealed class TextGlyph
{
	private GlyphFont font;

	private string text;

	private PointF location;

	private float width;

	private float height;

	private GlyphStyle style;

	public TextGlyph(GlyphFont glyphFont, string glyphText, PointF glyphLocation, float glyphWidth, float glyphHeight, GlyphStyle glyphStyle)
	{
		font = glyphFont;
		text = glyphText;
		location = glyphLocation;
		width = glyphWidth;
		height = glyphHeight;
		style = glyphStyle;
	}
}
