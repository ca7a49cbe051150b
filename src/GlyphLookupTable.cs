/*
 * GlyphLookupTable: the class GlyphLookupTable (TableSection).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class GlyphLookupTable : TableSection
{
    private ushort[] glyphIds;
    private GlyphLookup[] lookups;
}
