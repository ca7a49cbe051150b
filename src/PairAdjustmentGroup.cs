/*
 * PairAdjustmentGroup: what the subtables (PairAdjustmentSubtable) of one pair positioning lookup share: all of them, in file
 * order, since the first subtable that holds a pair applies, and the pair the last match found.
 */
using System.Collections.Generic;

internal sealed class PairAdjustmentGroup
{
	internal List<PairAdjustmentSubtable> Subtables = new List<PairAdjustmentSubtable>();

	internal GlyphPairAdjustment Accepted;
}
