/// <summary>
/// Glyph record with a IntEdgeRect reference, unsigned width and height, flag words and PackedSize parts.
/// </summary>
internal struct GlyphRecord
{
	public IntEdgeRect glyphRef;

	public uint glyphWidth;

	public uint glyphHeight;

	public uint[] glyphFlags;

	public PackedSize[] glyphParts;
}
