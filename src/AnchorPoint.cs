/*
 * AnchorPoint: an anchor point of an OpenType positioning table (a mark, base, ligature component or
 * second-mark anchor), in font units. MappingTables.Segments and SegmentLists, Catalog.Frames and
 * Sequences and SlotTable's slots keep them; Catalog repeats MappingTables under other names.
 */
internal sealed class AnchorPoint
{
	internal int X;

	internal int Y;
}
