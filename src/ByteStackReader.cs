/*
 * Reads over a byte array starting at position 0, with a stack of long positions.
 */
using System.Collections.Generic;

internal abstract class ByteStackReader
{
    private readonly byte[] data;
    private readonly Stack<long> positions;
    private long position;
    public ByteStackReader(byte[] source)
    {
        position = 0L;
        data = source;
        positions = new Stack<long>();
    }
}
