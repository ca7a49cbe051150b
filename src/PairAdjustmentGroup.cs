/*
 * PairAdjustmentGroup: what the subtables (TileIndex) of one pair positioning lookup share: all of them, in file
 * order, since the first subtable that holds a pair applies, and the pair the last match found.
 */
using System.Collections.Generic;

internal sealed class PairAdjustmentGroup
{
	internal List<TileIndex> Subtables = new List<TileIndex>();

	internal GlyphPairAdjustment Accepted;
}
