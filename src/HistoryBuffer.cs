/*
 * Wraps a linked list of objects that is created empty at construction.
 */
using System.Collections.Generic;

internal sealed class HistoryBuffer
{
    private readonly LinkedList<object> entries;

    public HistoryBuffer()
    {
        entries = new LinkedList<object>();
    }

    internal void Add(object value)
    {
        entries.AddLast(value);
    }

    internal object[] ToArray()
    {
        object[] values = new object[entries.Count];
        entries.CopyTo(values, 0);
        return values;
    }
}
