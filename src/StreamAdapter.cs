/*
 * Adapts a Stream by wrapping it in a new ByteStream kept as the adapter's bit source.
 */
using System.IO;

internal sealed class StreamAdapter : StreamWrapper2
{
    private BitSource source;

    internal StreamAdapter(Stream stream)
    {
        source = new ByteStream(stream);
    }
}
