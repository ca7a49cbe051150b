/*
 * PaletteSource: a source that hands out the palette segment a FontCodeMap keeps (FontCodeMap's
 * palette constructor calls GetSegment and keeps only the segment). No class here builds one, so
 * it is the contract its implementers fill.
 */
internal interface PaletteSource
{
	/// <summary>
	/// Returns the palette segment of this source.
	/// </summary>
	ListSegment GetSegment();
}
