/*
 * Reads one pair for each entry that the block lists for an offset, moving the block's reader
 * before each read.
 */
using System.Collections.Generic;

internal sealed class SegmentBuilder
{
    private IList<FeatureRecord> entries;
    internal SegmentBuilder(LayoutBlockBase value_6, int value_7)
    {
        entries = new List<FeatureRecord>();
        value_6.aiuw().keq(value_7);
        foreach (TaggedOffsetRecord value_8 in value_6.__n83a83cd6faa5394fc6b747e1(value_7))
        {
            // Moves two past the entry's zll, then reads the int that aiva resolves.
            value_6.aiuw().keq(value_8.zll + 2);
            int value_9 = value_6.aiuw().akbz();
            var value = default(FeatureRecord);
            value.aewa(value_8.zlk);
            value.aewa(value_6.aiva(value_9));
            entries.Add(value);
        }
    }
}
