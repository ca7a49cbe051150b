/// <summary>
/// Glyph record with a Rect2 reference, unsigned width and height, flag words and PackedSize parts.
/// </summary>
internal struct GlyphRecord
{
	public Rect2 glyphRef;

	public uint glyphWidth;

	public uint glyphHeight;

	public uint[] glyphFlags;

	public PackedSize[] glyphParts;
}
