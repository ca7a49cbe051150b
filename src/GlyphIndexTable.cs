/// <summary>
/// Holds an array of 16-bit glyph indexes.
/// </summary>
internal sealed class GlyphIndexTable
{
	private ushort[] glyphIndexes;
}
