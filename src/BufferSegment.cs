/*
 * Describes a segment by offset and length, with an optional index and value. The constructors
 * chain, so every public path validates the offset and length.
 */
#pragma warning disable CS1591

using System;

internal sealed class BufferSegment
{
    private int length;
    private int offset;
    private int value;
    /// <summary>
    /// Stays -1 when the constructor is given no index.
    /// </summary>
    private int index = -1;
    internal BufferSegment(int i, int j)
    {
        // A length of zero is rejected as well as a negative one, while an offset of zero is
        // allowed.
        if (j <= 0)
        {
            throw new System.ArgumentOutOfRangeException(StringLookup.Get(-1029568100), StringLookup.Get(-1029568119));
        }
        if (i < 0)
        {
            throw new System.ArgumentOutOfRangeException(StringLookup.Get(-1029568046), StringLookup.Get(-1029568033));
        }
        offset = i;
        length = j;
    }
    internal BufferSegment(int i, int j, int k) : this(i, j)
    {
        index = k;
    }
    internal BufferSegment(int i, int j, int k, int l) : this(i, j, k)
    {
        value = l;
    }
    private BufferSegment()
    {
    }
}
