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


    /// <summary>
    /// Splits the content into its lines (declarations end at a line break or a ';'), without
    /// the empty ones.
    /// </summary>
    private List<string> GetLines()
    {
        lines.Clear();
        foreach (string line in (text ?? string.Empty).Split(new[] { '\r', '\n', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (line.Trim().Length > 0)
                lines.Add(line.Trim());
        }
        return lines;
    }

    /// <summary>
    /// Takes the style from "name: value" lines: font-family, font-style and color, the box
    /// edges left, top, right and bottom, width, height, and widths (numbers separated by
    /// spaces). Unknown names and numbers that don't parse are skipped.
    /// </summary>
    private void ApplyStyle(List<string> declarations)
    {
        foreach (string declaration in declarations)
        {
            int colon = declaration.IndexOf(':');
            if (colon < 0)
                continue;
            string name = declaration.Substring(0, colon).Trim().ToLowerInvariant();
            string value = declaration.Substring(colon + 1).Trim();
            float number;
            bool isNumber = float.TryParse(value.Replace("pt", string.Empty), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
            switch (name)
            {
                case "font-family": fontName = value; break;
                case "font-style": fontStyle = value; break;
                case "color": fontColor = value; break;
                case "left": if (isNumber) left = number; break;
                case "top": if (isNumber) top = number; break;
                case "right": if (isNumber) right = number; break;
                case "bottom": if (isNumber) bottom = number; break;
                case "width": if (isNumber) width = number; break;
                case "height": if (isNumber) height = number; break;
                case "widths":
                    List<float> parsed = new List<float>();
                    foreach (string part in value.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (float.TryParse(part, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                            parsed.Add(number);
                    }
                    widths = parsed.ToArray();
                    break;
            }
        }
    }

    /// <summary>
    /// Places the widths side by side from the left edge: offsets holds where each starts, width
    /// becomes their sum when no width was given, and renderer the box they fill.
    /// </summary>
    private void Layout()
    {
        offsets = new float[widths.Length];
        float x = left;
        for (int i = 0; i < widths.Length; i++)
        {
            offsets[i] = x;
            x += widths[i];
        }
        if (width == 0f)
            width = x - left;
        renderer = Rect.FromEdges(left, top, left + width, top + height);
    }

    /// <summary>
    /// Takes the box from a size: it starts at the origin and is as wide and high as the size.
    /// </summary>
    private void ApplyStyle(AssetIndex size)
    {
        width = size.GetWidth();
        height = size.GetHeight();
        right = width;
        bottom = height;
        renderer = Rect.FromEdges(0f, 0f, right, bottom);
    }
}
