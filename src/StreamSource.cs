/*
 * Both constructors end in SetSource, and a raw Stream is first wrapped in a StreamBuffer.
 */
using System.IO;

internal sealed partial class StreamSource
{
    private ShapeBase source;
    public StreamSource(ShapeBase value_26)
    {
        SetSource(value_26);
    }
    public StreamSource(Stream value_28)
    {
        SetSource(new StreamBuffer(value_28));
    }

    /// <summary>
    /// Takes the source.
    /// </summary>
    private void SetSource(ShapeBase value)
    {
        source = value;
    }
}
