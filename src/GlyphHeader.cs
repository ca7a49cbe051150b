/// <summary>
/// Glyph header values: id, advance width, side bearing, point count, data offset, bounds and
/// contour count.
/// </summary>
internal sealed class GlyphHeader : ReaderBase
{
	private ushort glyphId;

	private ushort advanceWidth;

	private short leftSideBearing;

	private ushort pointCount;

	private int dataOffset;

	private Rect bounds;

	private short contourCount;
}
