/*
 * Enumerable list of Item objects tied to an ObjectWriter; the list starts empty.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ItemCollection4 : SequenceBase, IEnumerable<Item>, IEnumerable
{
    List<Item> items;

    ObjectWriter writer;

    internal ItemCollection4(ObjectWriter writer)
    {
        this.writer = writer;
        items = new List<Item>();
    }

    /// <summary>
    /// Returns the List enumerator, which walks items in insertion order and throws from MoveNext
    /// if the list changes during enumeration.
    /// </summary>
    public IEnumerator<Item> GetEnumerator()
    {
        return this.items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
