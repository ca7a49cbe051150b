/*
 * Lays several writers end to end as one continuous range. Each link records its writer's
 * inclusive start and end positions within the whole.
 */
using System;
using System.Collections.Generic;

internal sealed partial class ChainedReader : IStreamWriter, IDisposable
{
    private readonly ChainedReader.ChainLink[] links;
    private ChainedReader.ChainLink current;
    private readonly long totalLength;
    internal ChainedReader(ICollection<IStreamWriter> writers)
    {
        links = new ChainedReader.ChainLink[writers.Count];
        long position = 0L;
        int index = 0;
        foreach (IStreamWriter writer in writers)
        {
            links[index] = new ChainedReader.ChainLink(index, writer, position);
            index++;
            position += writer.GetLength();
        }
        totalLength = position;
        // Starts at the last link. An empty writer collection makes this index -1 and throws
        // IndexOutOfRangeException.
        current = links[writers.Count - 1];
        SetCurrent(current.item);
    }
    public void Dispose()
    {
        GetLength();
    }
    private sealed class ChainLink
    {
        internal readonly IStreamWriter item;
        internal readonly long start;
        internal readonly long end;
        internal readonly int index;
        internal ChainLink(int linkIndex, IStreamWriter writer, long position)
        {
            index = linkIndex;
            item = writer;
            start = position;
            // End is inclusive, so a zero-length writer gets end = start - 1.
            end = position + writer.GetLength() - 1L;
        }
    }
}
