/*
 * Pairs a BinaryWriter with the MemoryStream it writes to. Dispose flushes pending writes before
 * it releases the stream and then the writer.
 */
using System;
using System.IO;

/// <summary>
/// A binary writer over a memory stream.
/// </summary>
internal sealed class BinaryBuffer : IDisposable
{
    private readonly BinaryWriter writer;
    private readonly Stream stream;

    public BinaryBuffer()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public void Dispose()
    {
        writer.Flush();
        stream.Dispose();
        writer.Dispose();
    }
}
