/*
 * Where one glyph of a glyph run is placed; GlyphRun keeps one per glyph id.
 */
internal struct GlyphPlacement
{
}
