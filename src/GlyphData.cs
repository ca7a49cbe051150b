/*
 * Cached data of one glyph (held only; no member is read).
 */

/// <summary>
/// Cached data of one glyph.
/// </summary>
internal sealed class GlyphData
{
}
