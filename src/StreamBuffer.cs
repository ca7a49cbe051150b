/*
 * Image-backed shape that reads from a stream. Both constructors end in Initialize; the
 * two-argument one first passes its flag to jpf. Dispose runs DisposeCore(true) and then
 * suppresses finalization.
 */
using System;
using System.IO;

internal sealed partial class StreamBuffer : ShapeBase, IDisposable
{
    public StreamBuffer(Stream c)
    {
        this.Initialize(c);
    }
    public StreamBuffer(Stream c, bool x)
    {
        this.jpf(x);
        this.Initialize(c);
    }
    public void Dispose()
    {
        this.DisposeCore(true);
        GC.SuppressFinalize(this);
    }
    private bool disposed;
    private ImageWriterBase imageWriter;
    private dme decoder;
    private ColorSpace colorSpace;
    private bool isLoaded;
    private int width;
    private int height;
    private bool ownsStream = true;
}
