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
        value_6.GetReader().Seek(value_7);
        foreach (TaggedOffsetRecord value_8 in value_6.ReadTaggedRecords(value_7))
        {
            // Moves two past the entry's offset, then reads the int that ReadUInt16Array resolves.
            value_6.GetReader().Seek(value_8.offset + 2);
            int value_9 = value_6.GetReader().ReadUInt16();
            var value = default(FeatureRecord);
            value.SetTag(value_8.tag);
            value.SetLookups(value_6.ReadUInt16Array(value_9));
            entries.Add(value);
        }
    }
}
