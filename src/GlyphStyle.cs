/*
 * The style a recorded piece of text (TextGlyph) was drawn with.
 */
internal sealed class GlyphStyle
{
}
