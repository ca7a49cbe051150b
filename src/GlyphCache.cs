/*
 * GlyphCache: the class GlyphCache.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System.Collections.Generic;

/// <summary>
/// glyphs is a Dictionary keyed by GlyphKey, so GlyphKey's Equals and GetHashCode decide whether a
/// lookup finds a cached glyph.
/// </summary>
internal sealed class GlyphCache
{
    private GlyphRun[] runs;
    private float scale;
    private Dictionary<GlyphKey, GlyphData> glyphs;
}
