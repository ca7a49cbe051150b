/// <summary>
/// Glyph lookup with a format number, a segment run and a glyph count.
/// </summary>
internal sealed class GlyphLookup : FontTableBase
{
	private ushort format;

	private SegmentRun segments;

	private ushort glyphCount;
}
