/*
 * Reads one pair for each entry that the block lists for an offset, moving the block's reader
 * before each read.
 */
using System.Collections.Generic;

internal sealed class SegmentBuilder
{
    private IList<dtr> entries;
    internal SegmentBuilder(LayoutBlockBase value_6, int value_7)
    {
        entries = new List<dtr>();
        value_6.aiuw().keq((long)value_7);
        foreach (ObjectEntry2 value_8 in value_6.__n83a83cd6faa5394fc6b747e1(value_7))
        {
            // Moves two past the entry's zll, then reads the int that aiva resolves.
            value_6.aiuw().keq((long)(value_8.zll + 2));
            int value_9 = value_6.aiuw().akbz();
            var value = default(dtr);
            value.aewa(value_8.zlk);
            value.aewa(value_6.aiva(value_9));
            entries.Add(value);
        }
    }
}
