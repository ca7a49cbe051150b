/*
 * Base for block-based digests that collect input in a small buffer and count the bytes absorbed.
 */
using System;

internal abstract class BlockDigest : DigestBase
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

    /// <summary>
    /// Collects bytes into 32-bit words and hands each full word to Absorb.
    /// </summary>
    internal override void Update(byte input)
    {
        buffer[bufferOffset++] = input;
        if (bufferOffset == buffer.Length)
        {
            Absorb(buffer, 0);
            bufferOffset = 0;
        }
        byteCount++;
    }

    internal override void BlockUpdate(byte[] input, int offset, int length)
    {
        // Whole words go straight to Absorb once the partial word is filled.
        while (bufferOffset != 0 && length > 0)
        {
            Update(input[offset++]);
            length--;
        }
        while (length >= buffer.Length)
        {
            Absorb(input, offset);
            offset += buffer.Length;
            length -= buffer.Length;
            byteCount += buffer.Length;
        }
        while (length-- > 0)
        {
            Update(input[offset++]);
        }
    }

    /// <summary>
    /// Pads the message (a 1 bit, zeros, the bit length) and processes the last block.
    /// </summary>
    protected void FinishMessage()
    {
        long bitLength = byteCount << 3;
        Update(128);
        while (bufferOffset != 0)
        {
            Update(0);
        }
        AbsorbLength(bitLength);
        Finish();
    }

    internal override void Reset()
    {
        byteCount = 0;
        bufferOffset = 0;
        Array.Clear(buffer, 0, buffer.Length);
    }

    internal override int DoFinal(byte[] output, int offset)
    {
        return Process(output, offset);
    }

    internal override int GetBlockSize()
    {
        return 64;
    }
}
