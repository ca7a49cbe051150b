using System.Collections.Generic;

internal sealed partial class EntryBuilder
{
    LayoutBlockBase block;

    IList<ObjectItem> items;

    internal EntryBuilder(LayoutBlockBase block, int index)
    {
        this.block = block;
        items = new List<ObjectItem>();
        block.aiuw().keq(index);
        foreach (TaggedOffsetRecord entry in block.__n83a83cd6faa5394fc6b747e1(index))
        {
            zjl(entry);
        }
    }

    /// <summary>
    /// Reads a script's default language system (a reserved offset, the required feature, then the
    /// feature indices) and keeps it under the script's tag; a script without one adds nothing.
    /// </summary>
    private void zjl(TaggedOffsetRecord entry)
    {
        BinaryTableReader reader = block.aiuw();
        reader.keq(entry.zll);
        int language = reader.akbz();
        if (language == 0)
        {
            return;
        }
        reader.keq(entry.zll + language + 2);
        int required = reader.akbz();
        int[] features = block.aiva(reader.akbz());
        if (required != 0xFFFF)
        {
            int[] all = new int[features.Length + 1];
            all[0] = required;
            features.CopyTo(all, 1);
            features = all;
        }
        items.Add(new ObjectItem(entry.zlk, features));
    }
}
