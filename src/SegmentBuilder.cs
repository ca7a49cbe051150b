/*
 * Reads one pair for each entry that the block lists for an offset, moving the block's reader
 * before each read.
 */
using System.Collections.Generic;

internal sealed class SegmentBuilder
{
    private IList<FeatureRecord> entries;
    internal SegmentBuilder(LayoutBlockBase block, int offset)
    {
        entries = new List<FeatureRecord>();
        block.GetReader().Seek(offset);
        foreach (TaggedOffsetRecord record in block.ReadTaggedRecords(offset))
        {
            // Moves two past the entry's offset, then reads the int that ReadUInt16Array resolves.
            block.GetReader().Seek(record.offset + 2);
            int count = block.GetReader().ReadUInt16();
            var feature = default(FeatureRecord);
            feature.SetTag(record.tag);
            feature.SetLookups(block.ReadUInt16Array(count));
            entries.Add(feature);
        }
    }
}
