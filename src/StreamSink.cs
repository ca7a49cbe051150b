/*
 * Wraps a writable output Stream. The constructor rejects a null stream with ArgumentNullException
 * and a non-writable one with ArgumentException, and marks the sink as buffered when the stream
 * cannot both read and seek. Dispose hands off to ReleaseStream.
 */
using System;
using System.IO;

internal sealed class StreamSink : StreamBase, IDisposable
{
    internal Stream BaseStream;

    private PdfDocumentBase info;

    private bool isBuffered;

    private long position;

    private long length;

    internal bool IsSeekable;

    internal StreamSink(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(StringLookup.sfz(-1029609350));
        }
        if (!stream.CanWrite)
        {
            throw new ArgumentException(StringLookup.sfz(-1029609369), StringLookup.sfz(-1029597263));
        }
        BaseStream = stream;
        // Either missing ability is enough: a write-only stream, or one that reads but cannot
        // seek, turns isBuffered on, while a stream that can read and seek leaves it false.
        if (!stream.CanRead || !stream.CanSeek)
        {
            isBuffered = true;
        }
    }

    public void Dispose()
    {
        ReleaseStream();
    }

    /// <summary>
    /// Flushes what was written and lets go of the output stream; the stream itself stays open,
    /// as it belongs to the caller.
    /// </summary>
    private void ReleaseStream()
    {
        if (BaseStream != null)
        {
            BaseStream.Flush();
            BaseStream = null;
        }
    }
}
