/*
 * Base for block-based digests that collect input in a small buffer and count the bytes absorbed.
 */
using System;

internal abstract class BlockDigest : ConnectionSettings2
{
    private byte[] buffer;
    private int bufferOffset;
    private long byteCount;
    internal abstract void Absorb(byte[] input, int offset);
    internal abstract void AbsorbLength(long length);
    internal abstract void Finish();
    public abstract int Process(byte[] output, int offset);
    internal BlockDigest()
    {
        // The buffer holds 4 bytes, and offset and count start at 0.
        buffer = new byte[4];
    }
    /// <summary>
    /// The copy takes its own buffer contents, offset and byte count, so both digests can keep
    /// going independently.
    /// </summary>
    internal BlockDigest(BlockDigest source)
    {
        buffer = new byte[source.buffer.Length];
        Array.Copy(source.buffer, 0, buffer, 0, source.buffer.Length);
        bufferOffset = source.bufferOffset;
        byteCount = source.byteCount;
    }
}
