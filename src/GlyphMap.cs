/*
 * GlyphMap: the glyph map a DrawingDefaults keeps beside its font program and encoding. No member
 * of it is called in this code, so it holds nothing yet.
 */
internal sealed class GlyphMap
{
}
