/// <summary>
/// Font table pairing glyph ids with their GlyphPlacement entries.
/// </summary>
internal sealed class GlyphRun : FontTableBase
{
	private ushort[] glyphIds;

	private GlyphPlacement[] placements;
}
