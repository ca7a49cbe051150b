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

    /// <summary>
    /// The byte at the position within the whole range, or -1 past its end.
    /// </summary>
    public int WriteAt(long position)
    {
        ChainLink link = FindLink(position);
        if (link == null)
        {
            return -1;
        }
        return link.item.WriteAt(position - link.start);
    }

    /// <summary>
    /// Copies up to count bytes from the position, across as many links as needed; -1 past the
    /// end.
    /// </summary>
    public int WriteAt(long position, byte[] buffer, int offset, int count)
    {
        ChainLink link = FindLink(position);
        if (link == null)
        {
            return -1;
        }
        int total = 0;
        while (count > 0 && link != null)
        {
            long wanted = Math.Min(count, link.end - position + 1L);
            int read = link.item.WriteAt(position - link.start, buffer, offset, (int)wanted);
            if (read <= 0)
            {
                break;
            }
            total += read;
            position += read;
            offset += read;
            count -= read;
            link = FindLink(position);
        }
        return total == 0 ? -1 : total;
    }

    public long GetLength()
    {
        return totalLength;
    }

    /// <summary>
    /// The link holding the position (the current one is tried first), or null past the end.
    /// </summary>
    private ChainLink FindLink(long position)
    {
        if (position >= totalLength || position < 0L)
        {
            return null;
        }
        if (position >= current.start && position <= current.end)
        {
            return current;
        }
        foreach (ChainLink link in links)
        {
            if (position >= link.start && position <= link.end)
            {
                SetCurrent(link.item);
                return link;
            }
        }
        return null;
    }

    /// <summary>
    /// Makes the link of the writer the current one.
    /// </summary>
    private void SetCurrent(IStreamWriter writer)
    {
        foreach (ChainLink link in links)
        {
            if (link.item == writer)
            {
                current = link;
                return;
            }
        }
    }
}
