/*
 * Plain holder for text to be laid out in a rectangle, with font size, line spacing and format,
 * all fixed by the constructor.
 */
using System.Drawing;

internal sealed class TextBlock {
    private RectangleF bounds;
    private string text;

    private float fontSize;
    private float lineHeight;

    private TextFormat format;

    public TextBlock(RectangleF area, string content, float size, float spacing, TextFormat textFormat) {
        bounds = area;
        text = content;

        fontSize = size;
        lineHeight = spacing;

        format = textFormat;
    }
}
