/*
 * crt: the entry of an OpenType lookup's segment tables (MappingTables.Segments and SegmentLists,
 * Catalog.Frames and Sequences, SlotTable's slots). Catalog repeats MappingTables under other
 * names, so its awu is this type. No caller reads a member of it yet, so it holds none.
 */
internal sealed class crt
{
}
