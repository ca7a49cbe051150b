/// <summary>
/// Font table that keeps a 16-bit glyph count alongside glyph index, glyph run and location data.
/// </summary>
internal sealed class TrueTypeGlyphTable : FontTableBase
{
    private ushort glyphCount;

    private ushort[] glyphIndexes;

    private GlyphRun[] glyphRuns;

    private GlyphLocationTable locationTable;
}
