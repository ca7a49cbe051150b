/*
 * Holds a rectangle with its text, a size and a style string, all set once at construction; only
 * the second constructor attaches a ValueList, which otherwise stays null.
 */
using System.Drawing;
internal sealed class TextFrame
{
    private System.Drawing.RectangleF bounds;

    private string text;

    private float size;

    private string style;

    private ValueList values;

    public TextFrame(RectangleF frameBounds, string frameText, float frameSize, string frameStyle)
    {
        bounds = frameBounds;
        text = frameText;
        size = frameSize;
        style = frameStyle;
    }

    public TextFrame(RectangleF frameBounds, string frameText, float frameSize, string frameStyle, ValueList frameValues)
    {
        bounds = frameBounds;
        text = frameText;
        size = frameSize;
        style = frameStyle;
        values = frameValues;
    }
}
