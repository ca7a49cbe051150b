/*
 * HorizontalMetric: the class HorizontalMetric.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The advance width is unsigned and the left side bearing is signed, so a negative bearing places
/// a glyph's leftmost point left of its origin.
/// </summary>
internal sealed class HorizontalMetric
{
    private ushort advanceWidth;
    private short leftSideBearing;
}
