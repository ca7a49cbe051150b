/*
 * Image-backed shape that reads from a stream. Both constructors end in Initialize; the
 * two-argument one first passes its flag to SetOwnsStream. Dispose runs DisposeCore(true) and then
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
        this.SetOwnsStream(x);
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
    private Stream stream;
    /// <summary>
    /// Sets whether disposing the buffer also closes the stream it reads.
    /// </summary>
    private void SetOwnsStream(bool x)
    {
        this.ownsStream = x;
    }
    /// <summary>
    /// Keeps the stream and reads the image's pixel size from its header (SkiaSharp); the image
    /// counts as loaded when a size was found.
    /// </summary>
    private void Initialize(Stream c)
    {
        this.stream = c;
        long start = c.CanSeek ? c.Position : 0;
        SkiaSharp.SKImageInfo info = SkiaSharp.SKBitmap.DecodeBounds(c);
        if (c.CanSeek)
            c.Position = start;
        this.width = info.Width;
        this.height = info.Height;
        this.colorSpace = ColorSpace.RGB;
        this.isLoaded = info.Width > 0 && info.Height > 0;
    }
    private void DisposeCore(bool disposing)
    {
        if (this.disposed)
            return;
        if (disposing && this.ownsStream && this.stream != null)
            this.stream.Dispose();
        this.stream = null;
        this.disposed = true;
    }
}
