/*
 * GlyphLocationTable: the glyph location data a TrueTypeGlyphTable keeps. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class GlyphLocationTable
{
}
