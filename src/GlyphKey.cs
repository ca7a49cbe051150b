/*
 * Key of a cached glyph (held only; no member is read).
 */

/// <summary>
/// Key of a cached glyph.
/// </summary>
internal sealed class GlyphKey
{
}
