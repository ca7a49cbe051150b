/*
 * Both constructors end in SetSource, and a raw Stream is first wrapped in a StreamBuffer.
 */
using System.IO;

internal sealed partial class StreamSource
{
    private ShapeBase source;
    public StreamSource(ShapeBase shape)
    {
        SetSource(shape);
    }
    public StreamSource(Stream stream)
    {
        SetSource(new StreamBuffer(stream));
    }

    /// <summary>
    /// Takes the source.
    /// </summary>
    private void SetSource(ShapeBase value)
    {
        source = value;
    }
}
