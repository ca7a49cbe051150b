using System.Collections.Generic;

internal sealed partial class EntryBuilder
{
    LayoutBlockBase block;

    IList<ObjectItem> items;

    internal EntryBuilder(LayoutBlockBase block, int index)
    {
        this.block = block;
        items = new List<ObjectItem>();
        block.GetReader().Seek(index);
        foreach (TaggedOffsetRecord entry in block.ReadTaggedRecords(index))
        {
            ReadDefaultLanguageSystem(entry);
        }
    }

    /// <summary>
    /// Reads a script's default language system (a reserved offset, the required feature, then the
    /// feature indices) and keeps it under the script's tag; a script without one adds nothing.
    /// </summary>
    private void ReadDefaultLanguageSystem(TaggedOffsetRecord entry)
    {
        BinaryTableReader reader = block.GetReader();
        reader.Seek(entry.offset);
        int language = reader.ReadUInt16();
        if (language == 0)
        {
            return;
        }
        reader.Seek(entry.offset + language + 2);
        int required = reader.ReadUInt16();
        int[] features = block.ReadUInt16Array(reader.ReadUInt16());
        if (required != 0xFFFF)
        {
            int[] all = new int[features.Length + 1];
            all[0] = required;
            features.CopyTo(all, 1);
            features = all;
        }
        items.Add(new ObjectItem(entry.tag, features));
    }
}
