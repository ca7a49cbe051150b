/*
 * Turns a text string into lines, a box, and widths and offsets, then lays it out. The constructor
 * splits the content with GetLines and applies style from those lines. When there are exactly two
 * lines it either runs Layout, if widths were found, or takes style from the asset index when all
 * four box edges are still zero.
 */
using System.Collections.Generic;
internal sealed partial class TextLayer
{
    private ObjectReader reader;

    private string text;
    internal List<string> lines = new List<string>();

    private float left;

    private float top;

    private float right;

    private float bottom;

    private float[] widths;

    private float[] offsets;

    private string fontName = string.Empty;

    private string fontStyle = string.Empty;

    private string fontColor = string.Empty;
    private AssetIndex assetIndex;

    private float width;

    private float height;

    internal Rect renderer;
    public TextLayer()
    {
    }
    public TextLayer(ObjectReader source, string content, AssetIndex index)
    {
        reader = source;
        text = content;
        assetIndex = index;
        List<string> parsedLines = GetLines();
        ApplyStyle(parsedLines);
        if (lines.Count == 2)
        {
            if (widths != null)
            {
                Layout();
                return;
            }
            if (right == 0f && bottom == 0f && left == 0f && top == 0f)
            {
                ApplyStyle(index);
            }
        }
    }
}
