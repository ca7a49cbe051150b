using System.Collections.Generic;

internal sealed partial class EntryBuilder
{
    LayoutBlockBase block;

    IList<ObjectItem> items;

    internal EntryBuilder(LayoutBlockBase block, int index)
    {
        this.block = block;
        items = new List<ObjectItem>();
        block.aiuw().keq((long)index);
        foreach (ObjectEntry2 entry in block.__n83a83cd6faa5394fc6b747e1(index))
        {
            zjl(entry);
        }
    }
}
