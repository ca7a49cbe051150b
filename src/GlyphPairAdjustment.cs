/*
 * GlyphPairAdjustment: the adjustments of one glyph pair of a pair positioning subtable (PairAdjustmentSubtable): a value
 * record for each glyph, as x placement, y placement, x advance and y advance in font units.
 */
internal sealed class GlyphPairAdjustment
{
	internal int[] First;

	internal int[] Second;
}
