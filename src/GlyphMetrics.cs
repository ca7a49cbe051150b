/// <summary>
/// Integer glyph metrics: signed advance and bearing, with unsigned width, height, ascent and
/// descent.
/// </summary>
internal struct GlyphMetrics
{
	internal int advance;

	internal int bearing;

	internal ushort width;

	internal ushort height;

	internal ushort ascent;

	internal ushort descent;
}
