/// <summary>
/// Kerning table base; subclasses return a signed adjustment for an ordered left and right glyph
/// pair.
/// </summary>
internal abstract class GlyphKerningBase : FontTableBase
{
	private ushort pairCount;

	public abstract short GetKerning(ushort leftGlyph, ushort rightGlyph);
}
