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
}
